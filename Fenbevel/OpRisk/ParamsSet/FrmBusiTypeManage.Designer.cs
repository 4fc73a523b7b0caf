using System;

namespace Fenbevel.OpRisk.ParamsSet {
    partial class FrmBusiTypeManage {
        private System.Windows.Forms.TreeView tvBusiType;
        private System.Windows.Forms.FlowLayoutPanel pnlButton;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbxBusiType;
        private System.Windows.Forms.GroupBox gbxItem;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsiAdd;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiDel;
        private System.Windows.Forms.Panel pnlDeptCode;
        private System.Windows.Forms.ComboBox cmbDeptCode;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tvBusiType = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiDel = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlButton = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gbxBusiType = new System.Windows.Forms.GroupBox();
            this.gbxItem = new System.Windows.Forms.GroupBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlDeptCode = new System.Windows.Forms.Panel();
            this.cmbDeptCode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.gbxBusiType.SuspendLayout();
            this.gbxItem.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlDeptCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvBusiType
            // 
            this.tvBusiType.ContextMenuStrip = this.contextMenuStrip1;
            this.tvBusiType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvBusiType.Location = new System.Drawing.Point(3, 17);
            this.tvBusiType.Name = "tvBusiType";
            this.tvBusiType.Size = new System.Drawing.Size(377, 415);
            this.tvBusiType.TabIndex = 98;
            this.tvBusiType.EnabledChanged += new System.EventHandler(this.tvType_EnabledChanged);
            this.tvBusiType.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvType_AfterSelect);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiAdd,
            this.修改ToolStripMenuItem,
            this.tsiDel});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(95, 70);
            // 
            // tsiAdd
            // 
            this.tsiAdd.Name = "tsiAdd";
            this.tsiAdd.Size = new System.Drawing.Size(94, 22);
            this.tsiAdd.Text = "添加";
            this.tsiAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // tsiDel
            // 
            this.tsiDel.Name = "tsiDel";
            this.tsiDel.Size = new System.Drawing.Size(94, 22);
            this.tsiDel.Text = "删除";
            this.tsiDel.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnClose);
            this.pnlButton.Controls.Add(this.btnSave);
            this.pnlButton.Controls.Add(this.btnDelete);
            this.pnlButton.Controls.Add(this.btnModify);
            this.pnlButton.Controls.Add(this.btnAdd);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButton.Location = new System.Drawing.Point(0, 461);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(692, 30);
            this.pnlButton.TabIndex = 99;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(614, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(533, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(452, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(371, 3);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 3;
            this.btnModify.Text = "修改";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(290, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gbxBusiType
            // 
            this.gbxBusiType.Controls.Add(this.tvBusiType);
            this.gbxBusiType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxBusiType.Location = new System.Drawing.Point(0, 26);
            this.gbxBusiType.Name = "gbxBusiType";
            this.gbxBusiType.Size = new System.Drawing.Size(383, 435);
            this.gbxBusiType.TabIndex = 101;
            this.gbxBusiType.TabStop = false;
            this.gbxBusiType.Text = "类型列表";
            // 
            // gbxItem
            // 
            this.gbxItem.Controls.Add(this.txtValue);
            this.gbxItem.Controls.Add(this.label2);
            this.gbxItem.Controls.Add(this.txtText);
            this.gbxItem.Controls.Add(this.label1);
            this.gbxItem.Controls.Add(this.btnSubmit);
            this.gbxItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxItem.Location = new System.Drawing.Point(0, 0);
            this.gbxItem.Name = "gbxItem";
            this.gbxItem.Size = new System.Drawing.Size(305, 461);
            this.gbxItem.TabIndex = 102;
            this.gbxItem.TabStop = false;
            this.gbxItem.Text = "基本信息";
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Enabled = false;
            this.txtValue.Location = new System.Drawing.Point(53, 20);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(205, 21);
            this.txtValue.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "编号：";
            // 
            // txtText
            // 
            this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtText.Enabled = false;
            this.txtText.Location = new System.Drawing.Point(53, 47);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(205, 42);
            this.txtText.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称：";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(53, 95);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 5;
            this.btnSubmit.Text = "确定";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Visible = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gbxBusiType);
            this.splitContainer1.Panel1.Controls.Add(this.pnlDeptCode);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gbxItem);
            this.splitContainer1.Size = new System.Drawing.Size(692, 461);
            this.splitContainer1.SplitterDistance = 383;
            this.splitContainer1.TabIndex = 103;
            // 
            // pnlDeptCode
            // 
            this.pnlDeptCode.Controls.Add(this.cmbDeptCode);
            this.pnlDeptCode.Controls.Add(this.label3);
            this.pnlDeptCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDeptCode.Location = new System.Drawing.Point(0, 0);
            this.pnlDeptCode.Name = "pnlDeptCode";
            this.pnlDeptCode.Size = new System.Drawing.Size(383, 26);
            this.pnlDeptCode.TabIndex = 198;
            // 
            // cmbDeptCode
            // 
            this.cmbDeptCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeptCode.FormattingEnabled = true;
            this.cmbDeptCode.Location = new System.Drawing.Point(53, 3);
            this.cmbDeptCode.Name = "cmbDeptCode";
            this.cmbDeptCode.Size = new System.Drawing.Size(200, 20);
            this.cmbDeptCode.TabIndex = 197;
            this.cmbDeptCode.Tag = "dept_code";
            this.cmbDeptCode.SelectedIndexChanged += new System.EventHandler(this.cmbDeptCode_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 196;
            this.label3.Text = "部门：";
            // 
            // FrmBusiTypeManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 491);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlButton);
            this.Name = "FrmBusiTypeManage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "业务类别设置";
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.gbxBusiType.ResumeLayout(false);
            this.gbxItem.ResumeLayout(false);
            this.gbxItem.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlDeptCode.ResumeLayout(false);
            this.pnlDeptCode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
