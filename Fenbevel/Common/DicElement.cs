/*
 * A fixed value/text pair for filling drop-downs by hand; ToString returns Text, so a list without
 * DisplayMember shows the text.
 */
namespace Fenbevel.Common
{
    /// <summary>
    /// 非数据绑定的下拉项
    /// </summary>
    public class DicElement
    {
        public DicElement(string value, string text)
        {
            Value = value;
            Text = text;
        }

        public string Value { get; private set; }
        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
