/*
 * Builds the Windows Forms controls for a single-choice question: a title label, one control per
 * option (a plain label in query mode, otherwise a QuestionRadioButton), and bar and percentage
 * label pairs for showing results. Each option control is appended to the inherited items list.
 * Selection state lives in the inherited result and selectedItem fields. The Click handler toggles
 * a button, CheckedChanged records the choice and unchecks sibling radio buttons, and Clear resets
 * both fields. Label and button heights are recomputed on Resize from their width and text length.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// 单选题工厂
    /// </summary>
    public class QuestionRadioFactory:QuestionFactory
    {
        public QuestionRadioFactory()
        {

        }
        public override Label CreateLabel(string text)
        {
            Label label = new Label();
            label.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            label.Text = text;
            label.Name = "@fill";
            label.AutoSize = true;
            return label;
        }

        public override Control[] CreateItems(String[] itemName, String[] itemTexts, Boolean[] isChecked,
            Boolean isQuery, int maxLength)
        {
            // The arrays are indexed together, so itemTexts and isChecked must be at least as long
            // as itemName, or the loop throws IndexOutOfRangeException.
            Control[] controls = new Control[itemName.Length];
            for (int i = 0; i < itemName.Length; i++)
            {
                controls[i] = CreateItem(itemName[i], itemTexts[i], isChecked[i], isQuery, maxLength);
            }
            return controls;
        }

        public override Control[,] CreateShows(String[] itemName, String[] itemText, string[] itemPercents)
        {
            // Row i holds option i's colored bar in column 0 and its percentage text in column 1;
            // itemText and itemPercents must be at least as long as itemName.
            Control[,] controls = new Control[itemName.Length, 2];
            for (int i = 0; i < itemName.Length; i++)
            {
                // The percent string is passed as the bar's text argument, so CreateShow sizes the
                // bar from the percentage.
                controls[i, 0] = CreateShow(itemName[i], itemPercents[i], i);
                controls[i, 1] = CreateShowText(itemName[i], itemText[i], itemPercents[i]);
            }
            return controls;
        }
        public override Control CreateItem(String itemName, String itemText, Boolean isChecked,
            Boolean isQuery, int maxLength)
        {
            Control control = null;
            RadioButton radioButton = null;
            Label label = null;
            if (isQuery)
            {
                label = new Label();
                label.AutoSize = false;
                label.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
                label.Margin = new System.Windows.Forms.Padding(18, 3, 1, 3);
                label.Name = itemName;
                label.Text = itemText;
                label.Height = 14;
                // The width fits maxLength characters at 14 pixels each plus 7; label_Resize then
                // derives the height from this width.
                label.Width = maxLength * 14 + 7;
                label.Resize += new EventHandler(label_Resize);
                // This is called once directly because Width was set before the handler was
                // attached, so no Resize event has sized the label yet.
                label_Resize(label, null);
                items.Add(label);
                control = label;
            }
            else
            {
                radioButton = new QuestionRadioButton();
                radioButton.AutoSize = false;
                // With AutoCheck off, checking and unchecking happen only in radioButton_Click,
                // which lets a second click clear the choice.
                radioButton.AutoCheck = false;
                radioButton.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
                radioButton.CheckAlign = ContentAlignment.TopLeft;
                radioButton.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
                radioButton.Name = itemName + "@fill";

                // Options matching this pattern get an OptionInfo Tag with parsed text and score;
                // all others keep the bare item name as Tag.
                if (itemText.Contains("、") && itemText.Contains("(") && itemText.Contains(")") && itemText.Contains("分"))
                {
                    // The text starts after the first '、' and stops before the two characters
                    // preceding the last '('.
                    string text = itemText.Substring(itemText.IndexOf('、') + 1, itemText.LastIndexOf('(') - itemText.IndexOf('、') - 3);//文本
                    // The score is the slice after the last '(' that stops one character before
                    // ')', so "(5分)" yields "5"; int.Parse throws if that slice is not an integer.
                    int score = int.Parse(itemText.Substring(itemText.LastIndexOf('(') + 1, itemText.LastIndexOf(')') - itemText.LastIndexOf('(') - 2));//分数
                    radioButton.Tag = new OptionInfo(itemName, text, score);
                }
                else radioButton.Tag = itemName;

                if (isChecked)
                {
                    // The result is set here because the CheckedChanged handler is attached only
                    // below, so checking the button now does not record the choice.
                    result = radioButton.Tag.ToString() + ",";
                    radioButton.Checked = isChecked;
                }
                radioButton.Text = itemText;
                radioButton.TextAlign = ContentAlignment.TopLeft;
                radioButton.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
                radioButton.Click += new EventHandler(radioButton_Click);
                radioButton.Resize += new EventHandler(radioButton_Resize);

                items.Add(radioButton);
                control = radioButton;
            }

            return control;
        }
        private void label_Resize(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // Characters per line assume 12 pixels each after an 11-pixel allowance. For example,
            // Width 147 gives 11 per line, so 25 characters need 3 lines and a height of 40.
            int lineLength = (label.Width - 11) / 12;//行字数
            if (lineLength > 0)
            {
                int lineNumber = label.Text.Length / lineLength + ((label.Text.Length % lineLength) > 0 ? 1 : 0);//行数
                label.Height = lineNumber * 12 + 4;//高＝行数*一行字高＋4
            }
        }
        private Control CreateShow(String itemName, String itemText, int index)
        {
            Label label = new Label();
            label.Name = itemName;
            label.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            label.AutoSize = false;
            label.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            label.Height = 12;
            // Bar colors cycle through four colors by option index.
            if (index % 4 == 0) label.BackColor = Color.SaddleBrown;
            else if (index % 4 == 1) label.BackColor = Color.DarkOrange;
            else if (index % 4 == 2) label.BackColor = Color.OliveDrab;
            else if (index % 4 == 3) label.BackColor = Color.Gold;
            // Bar length is 2.5 pixels per percent plus 10, so "40" gives 110; double.Parse throws
            // on a non-numeric percent.
            label.Width = ((int)(double.Parse(itemText) * 2.5)) + 10;
            return label;
        }

        private Control CreateShowText(String itemName, String itemText, string itemPercent)
        {
            Label label = new Label();
            label.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            double percent = double.Parse(itemPercent);
            if (percent == 0.0)
            {
                label.Text = percent.ToString() + "% (" + itemText + ")";
            }
            else
            {
                label.Text = percent.ToString() + "% (" + itemText + ")";
            }
            label.Name = itemName;
            label.AutoSize = false;
            label.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            label.Height = 12;
            // The width allows 6 pixels per character plus 28, so "40% (A)", which has 7
            // characters, gives 70.
            label.Width = label.Text.Length * 6 + 28;
            return label;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            if (radioButton.Checked)
            {
                // The choice is stored as the Tag's string followed by a comma, and this button
                // becomes selectedItem.
                result = ((RadioButton)sender).Tag.ToString() + ",";
                selectedItem = (RadioButton)sender;
                if (radioButton.Parent != null)
                {
                    if (radioButton.Parent.Parent != null)
                    {
                        // Selecting an option resets the grandparent container's background to the
                        // system control color.
                        radioButton.Parent.Parent.BackColor =System.Drawing.SystemColors.Control;
                    }
                    // Because AutoCheck is off, only one option stays checked by unchecking every
                    // other RadioButton sharing this parent.
                    for (int i = 0; i < radioButton.Parent.Controls.Count; i++)
                    {
                        if (radioButton.Parent.Controls[i] is RadioButton && radioButton.Parent.Controls[i] != radioButton)
                            ((RadioButton)radioButton.Parent.Controls[i]).Checked = false;
                    }
                }
            }
        }
        private void radioButton_Click(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // Clicking a checked button clears the selection; clicking an unchecked one checks it,
            // which fires CheckedChanged to record it.
            if (rb.Checked)
            {
                result = "";
                selectedItem = null;
                rb.Checked = false;
            }
            else rb.Checked = true;
        }
        /// <summary>
        /// Only the selection is reset; the items list keeps its controls.
        /// </summary>
        public void Clear()
        {
            result = null;
            selectedItem = null;

        }
        /// <summary>
        /// Holds the button whose height radioButton_Resize is currently setting, and is null
        /// otherwise.
        /// </summary>
        Control control = null;
        /// <summary>
        /// 单选按钮宽度改变时，调整高度
        /// </summary>
        void radioButton_Resize(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            // Setting Height below raises Resize again for the same button; this return stops it
            // being measured twice. A later resize of that button is measured again.
            if (radioButton.Equals(control)) return;
            control = radioButton;
            SizeF sizeF;
            using (Graphics g = radioButton.CreateGraphics())
            using (Font font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)134))
                sizeF = g.MeasureString(radioButton.Text, font);
            int itemWidth = (int)sizeF.Width; 	//文本宽度
            // The line count is the measured text width divided by the width left after 43 pixels,
            // rounded up. For example, text 300 wide in a 143-wide button gives 3 lines and a
            // height of 46.
            int lineLength = itemWidth / (radioButton.Width - 43) +
                ((itemWidth % (radioButton.Width - 43)) > 0 ? 1 : 0); //行数
            radioButton.Height = lineLength * 14 + 4;       //高度 ＝ 行数*一行的高度＋4
            control = null;
        }
    }
}
