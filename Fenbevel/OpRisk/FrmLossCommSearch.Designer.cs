namespace Fenbevel.OpRisk
{
    partial class FrmLossCommSearch
    {
        private System.ComponentModel.IContainer components = null;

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
            this.commSearch1 = new Fenbevel.Venture.CommSearch();
            this.SuspendLayout();
            // 
            // commSearch1
            // 
            this.commSearch1.AddAreaVisual = false;
            this.commSearch1.AssistantAreaVisual = false;
            this.commSearch1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commSearch1.InputAreaVisual = true;
            this.commSearch1.Location = new System.Drawing.Point(0, 0);
            this.commSearch1.Name = "commSearch1";
            this.commSearch1.PageCurIndex = 0;
            this.commSearch1.Size = new System.Drawing.Size(772, 473);
            this.commSearch1.TabIndex = 5;
            // 
            // FrmLossCommSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 473);
            this.Controls.Add(this.commSearch1);
            this.Name = "FrmLossCommSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmLossCommSearch";
            this.ResumeLayout(false);
        }

        private Fenbevel.Venture.CommSearch commSearch1;
    }
}
