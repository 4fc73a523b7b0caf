/*
 * Yes/no radio pair whose state is read and written as "1", "0" or "" through Value; Text reports
 * the chosen button's caption.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Fenbevel.OpRisk.Controls
{
    /// <summary>
    /// 是/否 单选组：Value 为 "1"（是）或 "0"（否），Text 为选中项的文字
    /// </summary>
    public class RadioButtonGroup : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private RadioButton rbtnYes;
        private RadioButton rbtnNo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rbtnYes = new System.Windows.Forms.RadioButton();
            this.rbtnNo = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rbtnYes
            // 
            this.rbtnYes.AutoSize = true;
            this.rbtnYes.Location = new System.Drawing.Point(3, 3);
            this.rbtnYes.Name = "rbtnYes";
            this.rbtnYes.Size = new System.Drawing.Size(35, 16);
            this.rbtnYes.TabIndex = 0;
            this.rbtnYes.Text = "是";
            this.rbtnYes.UseVisualStyleBackColor = true;
            // 
            // rbtnNo
            // 
            this.rbtnNo.AutoSize = true;
            this.rbtnNo.Location = new System.Drawing.Point(39, 3);
            this.rbtnNo.Name = "rbtnNo";
            this.rbtnNo.Size = new System.Drawing.Size(35, 16);
            this.rbtnNo.TabIndex = 1;
            this.rbtnNo.Text = "否";
            this.rbtnNo.UseVisualStyleBackColor = true;
            // 
            // RadioButtonGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbtnYes);
            this.Controls.Add(this.rbtnNo);
            this.Name = "RadioButtonGroup";
            this.Size = new System.Drawing.Size(76, 21);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public RadioButtonGroup()
        {
            InitializeComponent();
        }

        public string Value
        {
            // With neither button checked, the value is "".
            get { return rbtnYes.Checked ? "1" : (rbtnNo.Checked ? "0" : ""); }
            set
            {
                // Any value other than "1" or "0", such as "", unchecks both buttons.
                rbtnYes.Checked = value == "1";
                rbtnNo.Checked = value == "0";
            }
        }

        /// <summary>
        /// Text is derived from the buttons, and assignments to it are ignored; hiding it from the
        /// designer keeps a caption from being written into designer code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get { return rbtnYes.Checked ? rbtnYes.Text : (rbtnNo.Checked ? rbtnNo.Text : ""); }
            set { }
        }
    }
}
