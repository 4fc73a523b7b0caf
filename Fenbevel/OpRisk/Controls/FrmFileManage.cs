/*
 * Dialog that fills itself with a FileManage control and passes attachment parameters on to it.
 */
using System.Windows.Forms;

namespace Fenbevel.OpRisk.Controls
{
    /// <summary>
    /// 附件管理对话框
    /// </summary>
    public class FrmFileManage : Form
    {
        private System.ComponentModel.IContainer components = null;
        private FileManage fileManage;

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
            this.fileManage = new Fenbevel.OpRisk.Controls.FileManage();
            this.SuspendLayout();
            // 
            // fileManage
            // 
            this.fileManage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileManage.Location = new System.Drawing.Point(0, 0);
            this.fileManage.Name = "fileManage";
            this.fileManage.Size = new System.Drawing.Size(600, 260);
            this.fileManage.TabIndex = 0;
            // 
            // FrmFileManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 260);
            this.Controls.Add(this.fileManage);
            this.Name = "FrmFileManage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "附件";
            this.ResumeLayout(false);
        }

        public FrmFileManage()
        {
            InitializeComponent();
        }

        public void SetParams(string busiID, string busiType, bool viewOnly)
        {
            // Callers give the ID first, but FileManage.SetParams receives the type first; keep
            // this order when changing either side.
            fileManage.SetParams(busiType, busiID, viewOnly);
        }
    }
}
