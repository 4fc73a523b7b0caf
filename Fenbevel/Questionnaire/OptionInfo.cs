/*
 * Bundles one answer option's code, text and score, set once through the constructor and read-only
 * afterwards because the setters are private.
 */
namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// 答案选项：代码、文字、分数；ToString 为选项代码
    /// </summary>
    public class OptionInfo
    {
        public OptionInfo(string itemName, string text, int score)
        {
            ItemName = itemName;
            Text = text;
            Score = score;
        }

        public string ItemName { get; private set; }
        public string Text { get; private set; }
        public int Score { get; private set; }

        public override string ToString()
        {
            return ItemName;
        }
    }
}
