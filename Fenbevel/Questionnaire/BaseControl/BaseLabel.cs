/*
 * Defines a small set of label styles and a Label subclass that applies one of them when it is
 * built. A caller passes the text and a LabelType, and the constructor sets font, padding,
 * alignment and colour to match. The text is fixed at construction; nothing restyles the label
 * afterwards.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Fenbevel.Questionnaire.BaseControl
{
    /// <summary>
    /// Numbering starts at 1. Default has no case in the BaseLabel switch, so a Default label keeps
    /// only AutoSize and its text.
    /// </summary>
    public enum LabelType
    {
        /// <summary>
        /// Default
        /// </summary>
        Default = 1,
        /// <summary>
        /// 小标题
        /// </summary>
        SubHeading = 2,
        /// <summary>
        /// 正文
        /// </summary>
        StraightMatter1 = 3,
        /// <summary>
        /// 正文_问题
        /// </summary>
        StraightMatter2 = 4,
        /// <summary>
        /// 正文_统计结果
        /// </summary>
        StraightMatter20 = 5,
        /// <summary>
        /// 建议
        /// </summary>
        Advice = 6,
        /// <summary>
        /// 注
        /// </summary>
        Notice = 7
    }
    public class BaseLabel : Label
    {
        /// <summary>
        /// AutoSize and Text are set before the switch so every style, including Default, gets
        /// them. The Notice case then rewrites Text.
        /// </summary>
        public BaseLabel(string text, LabelType type)
        {
            this.AutoSize = true;
            this.Text = text;
            switch (type)
            {
                case LabelType.SubHeading:                  
                    this.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                    this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 2);
                    this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    break;
                case LabelType.StraightMatter1:
                    this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    // The left padding indents body text by 28 pixels. StraightMatter2 uses 63, so
                    // question lines sit further in than plain body lines.
                    this.Padding = new System.Windows.Forms.Padding(28,2,0,2);
                    break;
                case LabelType.StraightMatter2:
                    this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    this.Padding = new System.Windows.Forms.Padding(63, 2, 0, 2);
                    this.ForeColor = Color.Blue;
                    break;
                case LabelType.StraightMatter20:
                    this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
                    this.ForeColor = Color.Blue;
                    break;
                case LabelType.Notice:
                    this.Font = new Font("宋体", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(134)));
                    this.Image = Fenbevel.Questionnaire.Properties.Resources.WarningHS;
                    this.ImageAlign = ContentAlignment.TopLeft;
                    // The three leading spaces push the text right, leaving room for the warning
                    // image drawn at the top-left corner.
                    this.Text = "   " + this.Text;
                    this.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    this.Padding = new System.Windows.Forms.Padding(0,5,0,2);
                    this.ForeColor = Color.Red;
                    break;
                case LabelType.Advice:
                    this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    // Advice is the only style that sets Margin as well as Padding. This adds 5
                    // pixels of space above and below the label.
                    this.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
                    this.Padding = new System.Windows.Forms.Padding(31, 5, 0, 2);
                    this.ForeColor = Color.Blue;
                    break;
            }
        }
    }
}
