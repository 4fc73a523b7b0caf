/*
 * Lets a user arrange departments into levels, with a tree of departments that have a dept_level
 * on the left and a list of those without one on the right. Both controls are bound to the same
 * table in dm, and each tree node's Tag holds its DataRow. The arrow buttons and keys move a
 * department by writing or clearing dept_level in that row, so the list's row filter adds or drops
 * it. Nothing reaches the server until Save, which sends the whole DataSet and then reloads
 * through the same path as Reset.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Fenbevel.OpRisk.ParamsSet
{
    /// <summary>
    /// 部门级别管理窗口类;
    /// </summary>
    public class FrmDeptManage : System.Windows.Forms.Form
    {
        #region Designer Code

        #region Auto Generated

        /// <summary>
        /// Owns TbDeptTemp, the table shared by the tree and the list; every move edits its rows in
        /// memory only.
        /// </summary>
        private ParamsData dm;
        /// <summary>
        /// The inner TreeView of tvfDept, whose selected node is the parent or the node for every
        /// arrow action.
        /// </summary>
        private TreeView tv;
        private System.Windows.Forms.FlowLayoutPanel panelButton;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn type_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn display_order;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_title;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn upload_date;
        private System.Windows.Forms.Button btnReset;

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// 添加层级关系的自定义控件;
        /// </summary>
        private Controls.TreeViewFull tvfDept;
        /// <summary>
        /// 未层级控件
        /// </summary>
        private ListBox lstDept;
        private Panel panelMain;
        private SplitContainer splMain;
        private GroupBox gbxClassified;
        private GroupBox gbxUnClassified;
        private Panel pnlButtonMB;
        private Button btnLeft;
        private Button btnRight;
        #endregion

        #region 初始化;

        /// <summary>
        /// 主窗口构造函数
        /// </summary>
        public FrmDeptManage()
		{
			InitializeComponent();
            // This must follow InitializeComponent, because tvfDept is created there.
            this.tv = this.tvfDept.treeView;

			try
			{
                this.dm = new ParamsData();

                //控件参数;
                SetParams();
			}
			catch (Exception ex)
			{
                Client.ClientInfo.ShowError(ex);
                this.Enabled = false;
			}
		}

        private void SetParams()
        {
            // The row filter keeps only rows with an empty dept_level and leaves out the row named
            // 所有部门.
            try
            {
                // The tree is built from the same table the list reads, so moving a department
                // only rewrites its dept_level in that shared table.
                this.tvfDept.DataBind(this.dm.TbDeptTemp, "dept_code", "text", "dept_level", 2, dm.filterHappenUnit);
                /*需要过滤的部门*/
                dm.TbDeptTemp.DefaultView.RowFilter = "len(dept_level) = 0 and dept_name <> '所有部门'";
                    
                // The list binds to the filtered view, so rows with a level set elsewhere drop out
                // of it without being removed by hand.
                Services.WSDataDictionary.ListDataBind(this.dm.TbDeptTemp.DefaultView, this.lstDept);
            }
            catch (Exception ex)
            {
                Client.ClientInfo.ShowError(ex);
            }
        }

        #endregion

        #region 用户控件;

        private void btnReset_Click(object sender, System.EventArgs e)
        {
            //还原;
            this.dm.RefreshData();
            // RefreshData reloads the table, and SetParams then rebinds both the tree and the list
            // to it.
            SetParams();
        }

        /// <summary>
        /// 保存按钮的处理按钮
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The whole DataSet behind the shared table is sent to the server.
                Services.BaseService.service.OpSaveDeptList(this.dm.TbDeptTemp.DataSet);

                Client.ClientInfo.ShowInfo("保存成功！");
                // After saving, the data is reloaded and rebound through the reset path, so the
                // form shows the server's state.
                this.btnReset_Click(null, null);
            }
            catch (Exception ex)
            {
                Client.ClientInfo.ShowError(ex);
            }
        }
        
        private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
        #endregion 

        #region 级别调整处理

        private void splMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // This keeps the arrow panel inside the splitter gap and centred vertically, e.g. a
            // 337-high panel and a 58-high button panel give a top of 139.
            this.pnlButtonMB.Location = new System.Drawing.Point(e.SplitX + 1, (this.panelMain.Height - this.pnlButtonMB.Height) / 2);
            
            this.panelButton.Focus();
        }
        /// <summary>
        /// 右箭头操作
        /// </summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            // Works on the tree's selected node, not on the list's selection.
            TreeNode tn = this.tv.SelectedNode;
            // Nodes at level 0 are never removed.
            if (tn == null || tn.Level <= 0) return;
            nodeRight(this.tv.SelectedNode);
        }

        /// <summary>
        /// Children are handled first, so a whole subtree loses its levels and returns to the list
        /// together.
        /// </summary>
        private void nodeRight(TreeNode node)
        {
            // The children are copied into an array first because removing nodes while looping
            // over node.Nodes would change that collection mid-loop.
            TreeNode[] children = new TreeNode[node.Nodes.Count];
            // CopyTo fills the array from index 0, so its length must equal the child count.
            node.Nodes.CopyTo(children, 0);
            foreach (TreeNode tn in children)
            {
                nodeRight(tn);
            }
            ((DataRow)node.Tag)["dept_level"] = "";
            // Removing the node only changes the tree; the row stays in the table with an empty
            // level, and the filter shows it in the list again.
            node.Remove();
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            // A move needs both a target parent in the tree and a department chosen in the list.
            if (this.tv.SelectedNode == null || this.lstDept.SelectedItem == null) return;
            TreeNode parent = this.tv.SelectedNode;
            //获取新的节点
            TreeNode node = new TreeNode(((DataRowView)lstDept.SelectedItem).Row["text"].ToString());
            node.Tag = ((DataRowView)lstDept.SelectedItem).Row;
            //将数据换成新的级别
            ((DataRowView)lstDept.SelectedItem).Row["dept_level"] = dm.GetNewLevel(((DataRow)tv.SelectedNode.Tag)["dept_level"].ToString());
            //加入节点
            parent.Nodes.Add(node);
            //展开
            this.tv.ExpandAll();
        }
        /// <summary>
        /// Only the characters '2' and '3' do anything; every other key is left to the list's
        /// normal handling.
        /// </summary>
        private void lstDept_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing '2' in the list does the same as the left arrow, and '3' the same as the
            // right arrow.
            if (e.KeyChar == '2')
                btnLeft_Click(null, null);
            else if (e.KeyChar == '3')
                btnRight_Click(null, null);
        }

        #endregion 

        #region Designer Code

        /// <summary>
        /// The splitter gap runs from 277 to 308 (distance 277, width 31), and pnlButtonMB at x 279
        /// with width 29 fills it up to 308.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelButton = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.file_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.display_order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.upload_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lstDept = new System.Windows.Forms.ListBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.pnlButtonMB = new System.Windows.Forms.Panel();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.splMain = new System.Windows.Forms.SplitContainer();
            this.gbxClassified = new System.Windows.Forms.GroupBox();
            this.tvfDept = new Fenbevel.OpRisk.Controls.TreeViewFull();
            this.gbxUnClassified = new System.Windows.Forms.GroupBox();
            this.panelButton.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.pnlButtonMB.SuspendLayout();
            this.splMain.Panel1.SuspendLayout();
            this.splMain.Panel2.SuspendLayout();
            this.splMain.SuspendLayout();
            this.gbxClassified.SuspendLayout();
            this.gbxUnClassified.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.btnClose);
            this.panelButton.Controls.Add(this.btnSave);
            this.panelButton.Controls.Add(this.btnReset);
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButton.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButton.Location = new System.Drawing.Point(0, 337);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(592, 29);
            this.panelButton.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(514, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(433, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(352, 3);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // file_id
            // 
            this.file_id.DataPropertyName = "file_id";
            this.file_id.HeaderText = "file_id";
            this.file_id.Name = "file_id";
            this.file_id.ReadOnly = true;
            this.file_id.Visible = false;
            this.file_id.Width = 72;
            // 
            // type_name
            // 
            this.type_name.DataPropertyName = "type_name";
            this.type_name.HeaderText = "文件类型";
            this.type_name.Name = "type_name";
            this.type_name.ReadOnly = true;
            this.type_name.Width = 78;
            // 
            // display_order
            // 
            this.display_order.DataPropertyName = "display_order";
            this.display_order.HeaderText = "文件号";
            this.display_order.Name = "display_order";
            this.display_order.ReadOnly = true;
            this.display_order.Width = 66;
            // 
            // file_title
            // 
            this.file_title.DataPropertyName = "file_title";
            this.file_title.HeaderText = "文件标题";
            this.file_title.Name = "file_title";
            this.file_title.ReadOnly = true;
            this.file_title.Width = 78;
            // 
            // file_name
            // 
            this.file_name.DataPropertyName = "file_name";
            this.file_name.HeaderText = "文件名称";
            this.file_name.Name = "file_name";
            this.file_name.ReadOnly = true;
            this.file_name.Width = 78;
            // 
            // upload_date
            // 
            this.upload_date.DataPropertyName = "upload_date";
            this.upload_date.HeaderText = "上传日期";
            this.upload_date.Name = "upload_date";
            this.upload_date.ReadOnly = true;
            this.upload_date.Width = 78;
            // 
            // lstDept
            // 
            this.lstDept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDept.FormattingEnabled = true;
            this.lstDept.ItemHeight = 12;
            this.lstDept.Location = new System.Drawing.Point(3, 17);
            this.lstDept.Name = "lstDept";
            this.lstDept.Size = new System.Drawing.Size(278, 316);
            this.lstDept.TabIndex = 4;
            this.lstDept.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstDept_KeyPress);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.pnlButtonMB);
            this.panelMain.Controls.Add(this.splMain);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(592, 337);
            this.panelMain.TabIndex = 8;
            // 
            // pnlButtonMB
            // 
            this.pnlButtonMB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlButtonMB.Controls.Add(this.btnLeft);
            this.pnlButtonMB.Controls.Add(this.btnRight);
            this.pnlButtonMB.Location = new System.Drawing.Point(279, 139);
            this.pnlButtonMB.Name = "pnlButtonMB";
            this.pnlButtonMB.Size = new System.Drawing.Size(29, 58);
            this.pnlButtonMB.TabIndex = 10;
            // 
            // btnLeft
            // 
            this.btnLeft.Location = new System.Drawing.Point(3, 3);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(23, 23);
            this.btnLeft.TabIndex = 9;
            this.btnLeft.Text = "←";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.Location = new System.Drawing.Point(3, 32);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(23, 23);
            this.btnRight.TabIndex = 8;
            this.btnRight.Text = "→";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // splMain
            // 
            this.splMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splMain.IsSplitterFixed = true;
            this.splMain.Location = new System.Drawing.Point(0, 0);
            this.splMain.Name = "splMain";
            // 
            // splMain.Panel1
            // 
            this.splMain.Panel1.Controls.Add(this.gbxClassified);
            // 
            // splMain.Panel2
            // 
            this.splMain.Panel2.Controls.Add(this.gbxUnClassified);
            this.splMain.Size = new System.Drawing.Size(592, 337);
            this.splMain.SplitterDistance = 277;
            this.splMain.SplitterWidth = 31;
            this.splMain.TabIndex = 8;
            this.splMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splMain_SplitterMoved);
            // 
            // gbxClassified
            // 
            this.gbxClassified.Controls.Add(this.tvfDept);
            this.gbxClassified.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxClassified.Location = new System.Drawing.Point(0, 0);
            this.gbxClassified.Name = "gbxClassified";
            this.gbxClassified.Size = new System.Drawing.Size(277, 337);
            this.gbxClassified.TabIndex = 3;
            this.gbxClassified.TabStop = false;
            this.gbxClassified.Text = "已分级部门";
            // 
            // tvfDept
            // 
            this.tvfDept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvfDept.Location = new System.Drawing.Point(3, 17);
            this.tvfDept.Name = "tvfDept";
            this.tvfDept.Scrollable = true;
            this.tvfDept.ShowButton = false;
            this.tvfDept.ShowCheckBoxes = false;
            this.tvfDept.Size = new System.Drawing.Size(271, 317);
            this.tvfDept.TabIndex = 2;
            // 
            // gbxUnClassified
            // 
            this.gbxUnClassified.Controls.Add(this.lstDept);
            this.gbxUnClassified.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxUnClassified.Location = new System.Drawing.Point(0, 0);
            this.gbxUnClassified.Name = "gbxUnClassified";
            this.gbxUnClassified.Size = new System.Drawing.Size(284, 337);
            this.gbxUnClassified.TabIndex = 5;
            this.gbxUnClassified.TabStop = false;
            this.gbxUnClassified.Text = "未分级部门";
            // 
            // FrmDeptManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 366);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelButton);
            this.Name = "FrmDeptManage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "部门级别设置";
            this.panelButton.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.pnlButtonMB.ResumeLayout(false);
            this.splMain.Panel1.ResumeLayout(false);
            this.splMain.Panel2.ResumeLayout(false);
            this.splMain.ResumeLayout(false);
            this.gbxClassified.ResumeLayout(false);
            this.gbxUnClassified.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
