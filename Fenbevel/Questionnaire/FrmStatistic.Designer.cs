using Fenbevel.Data;

using Fenbevel.Client;

namespace Fenbevel.Questionnaire
{
	partial class FrmStatistic
	{
        #region Windows 窗体设计器生成的代码
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.SaveFileDialog saveFileDialogAdvice;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTotal = new System.Windows.Forms.Label();
            this.saveFileDialogAdvice = new System.Windows.Forms.SaveFileDialog();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelTotal);
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Location = new System.Drawing.Point(6, 5);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(41, 12);
            this.labelTotal.TabIndex = 0;
            this.labelTotal.Text = "总计有";
            // 
            // FrmStatistic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(766, 571);
            this.Name = "FrmStatistic";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion
	}
}
