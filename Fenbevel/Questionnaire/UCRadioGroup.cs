/*
 * Wraps two radio buttons as one control whose Value reads and writes the choice as "0" for the
 * first button or "1" for the second.
 */
using System.Windows.Forms;

namespace Fenbevel.Questionnaire
{
    public partial class UCRadioGroup : UserControl
    {
        public UCRadioGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        ///值
        /// </summary>
        /// <returns>若未选中为空字符串</returns>
        public string Value
        {
            set
            {
                // Any other value leaves the current selection unchanged.
                if (value == "0") rbtnMale.Checked = true;
                else if (value == "1") rbtnFeMale.Checked = true;
            }
            get
            {
                string val = "";
                if (rbtnMale.Checked) val = "0";
                else if (rbtnFeMale.Checked) val = "1";
                return val;
            }
        }

        public bool Visable
        {
            set
            {
                this.Visible = value;
                // Hiding also unchecks both buttons, so Value then returns an empty string.
                if (!value)
                {
                    rbtnFeMale.Checked = false;
                    rbtnMale.Checked = false;
                }
            }
        }
    }
}
