namespace Fenbevel.Questionnaire
{
    partial class UCRadioGroup
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rbtnMale = new System.Windows.Forms.RadioButton();
            this.rbtnFeMale = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rbtnMale
            // 
            this.rbtnMale.AutoSize = true;
            this.rbtnMale.Checked = true;
            this.rbtnMale.Location = new System.Drawing.Point(0, 2);
            this.rbtnMale.Name = "rbtnMale";
            this.rbtnMale.Size = new System.Drawing.Size(35, 16);
            this.rbtnMale.TabIndex = 0;
            this.rbtnMale.TabStop = true;
            this.rbtnMale.Text = "男";
            this.rbtnMale.UseVisualStyleBackColor = true;
            // 
            // rbtnFeMale
            // 
            this.rbtnFeMale.AutoSize = true;
            this.rbtnFeMale.Location = new System.Drawing.Point(41, 2);
            this.rbtnFeMale.Name = "rbtnFeMale";
            this.rbtnFeMale.Size = new System.Drawing.Size(35, 16);
            this.rbtnFeMale.TabIndex = 1;
            this.rbtnFeMale.Text = "女";
            this.rbtnFeMale.UseVisualStyleBackColor = true;
            // 
            // UCRadioGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbtnFeMale);
            this.Controls.Add(this.rbtnMale);
            this.Name = "UCRadioGroup";
            this.Size = new System.Drawing.Size(76, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbtnMale;
        private System.Windows.Forms.RadioButton rbtnFeMale;
    }
}
