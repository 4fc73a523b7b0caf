namespace Fenbevel.OpRisk.Controls
{
    partial class TreeViewFull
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnShow = new System.Windows.Forms.Button();
            this.panelButton = new System.Windows.Forms.Panel();
            this.treeView = new System.Windows.Forms.TreeView();
            this.ksService1 = new Fenbevel.Services.KsService();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnShow
            // 
            this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnShow.Location = new System.Drawing.Point(0, 22);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(23, 23);
            this.btnShow.TabIndex = 1;
            this.btnShow.TabStop = false;
            this.btnShow.Text = "□";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.btnShow);
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButton.Location = new System.Drawing.Point(0, 0);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(29, 46);
            this.panelButton.TabIndex = 2;
            // 
            // treeView
            // 
            this.treeView.CheckBoxes = true;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(29, 0);
            this.treeView.Name = "treeView";
            this.treeView.Scrollable = false;
            this.treeView.Size = new System.Drawing.Size(148, 46);
            this.treeView.TabIndex = 3;
            // 
            // ksService1
            // 
            this.ksService1.Credentials = null;
            this.ksService1.Url = "http://127.0.0.1/ksdomain/services/Services";
            this.ksService1.UseDefaultCredentials = false;
            // 
            // TreeViewFull
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.panelButton);
            this.Name = "TreeViewFull";
            this.Size = new System.Drawing.Size(177, 46);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TreeViewFull_Paint);
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Fenbevel.Services.KsService ksService1;
        public System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Panel panelButton;
        public System.Windows.Forms.TreeView treeView;

    }
}
