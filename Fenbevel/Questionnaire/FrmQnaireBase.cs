using System;
using System.Windows.Forms;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// 问卷窗体基类：顶部面板、按问题组分页的问题区、底部按钮（保存及问题组按钮）
    /// </summary>
    public class FrmQnaireBase : Form
    {
        private System.ComponentModel.IContainer components = null;
        protected Panel panelTop;
        protected TabControl tabCtrlQuestions;
        protected FlowLayoutPanel flpanelButton;
        protected FlowLayoutPanel flpanelGroup;
        protected Button btnClose;
        protected Button btnSave;
        protected Button btnAddGroup;
        protected Button btnModifyGroup;
        protected Button btnDeleteGroup;

        protected QuestionGroup[] questionGroups;
        protected Control[] groupContainers;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.tabCtrlQuestions = new System.Windows.Forms.TabControl();
            this.flpanelButton = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.flpanelGroup = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDeleteGroup = new System.Windows.Forms.Button();
            this.btnModifyGroup = new System.Windows.Forms.Button();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.flpanelButton.SuspendLayout();
            this.flpanelGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(766, 30);
            this.panelTop.TabIndex = 0;
            // 
            // tabCtrlQuestions
            // 
            this.tabCtrlQuestions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlQuestions.Location = new System.Drawing.Point(0, 30);
            this.tabCtrlQuestions.Name = "tabCtrlQuestions";
            this.tabCtrlQuestions.SelectedIndex = 0;
            this.tabCtrlQuestions.Size = new System.Drawing.Size(766, 506);
            this.tabCtrlQuestions.TabIndex = 1;
            // 
            // flpanelButton
            // 
            this.flpanelButton.Controls.Add(this.btnClose);
            this.flpanelButton.Controls.Add(this.btnSave);
            this.flpanelButton.Controls.Add(this.flpanelGroup);
            this.flpanelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpanelButton.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpanelButton.Location = new System.Drawing.Point(0, 536);
            this.flpanelButton.Name = "flpanelButton";
            this.flpanelButton.Size = new System.Drawing.Size(766, 35);
            this.flpanelButton.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // flpanelGroup
            // 
            this.flpanelGroup.AutoSize = true;
            this.flpanelGroup.Controls.Add(this.btnDeleteGroup);
            this.flpanelGroup.Controls.Add(this.btnModifyGroup);
            this.flpanelGroup.Controls.Add(this.btnAddGroup);
            this.flpanelGroup.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpanelGroup.Name = "flpanelGroup";
            this.flpanelGroup.TabIndex = 2;
            // 
            // btnDeleteGroup
            // 
            this.btnDeleteGroup.Name = "btnDeleteGroup";
            this.btnDeleteGroup.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteGroup.TabIndex = 0;
            this.btnDeleteGroup.Text = "删除问题组";
            this.btnDeleteGroup.UseVisualStyleBackColor = true;
            // 
            // btnModifyGroup
            // 
            this.btnModifyGroup.Name = "btnModifyGroup";
            this.btnModifyGroup.Size = new System.Drawing.Size(75, 23);
            this.btnModifyGroup.TabIndex = 1;
            this.btnModifyGroup.Text = "修改问题组";
            this.btnModifyGroup.UseVisualStyleBackColor = true;
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(75, 23);
            this.btnAddGroup.TabIndex = 2;
            this.btnAddGroup.Text = "添加问题组";
            this.btnAddGroup.UseVisualStyleBackColor = true;
            // 
            // FrmQnaireBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 571);
            this.Controls.Add(this.tabCtrlQuestions);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.flpanelButton);
            this.Name = "FrmQnaireBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.flpanelGroup.ResumeLayout(false);
            this.flpanelButton.ResumeLayout(false);
            this.flpanelButton.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        public FrmQnaireBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 为真时容器为分页（模板编辑）
        /// </summary>
        protected bool IsMulti { get; set; }

        protected virtual void InitGroups()
        {
        }

        /// <summary>
        /// 显示 groupContainers，第 i 页为第 i 组
        /// </summary>
        protected void InitQnire()
        {
            ClearPanelMain();
            foreach (Control container in groupContainers)
                AddGroupContainer(container);
        }

        protected void ClearPanelMain()
        {
            tabCtrlQuestions.TabPages.Clear();
        }

        protected void AddGroupContainer(Control container)
        {
            TabPage page = container as TabPage;
            if (page == null)
            {
                page = new TabPage("第" + (tabCtrlQuestions.TabPages.Count + 1) + "部分");
                page.AutoScroll = true;
                page.Controls.Add(container);
            }
            tabCtrlQuestions.TabPages.Add(page);
        }

        protected virtual void btnSave_Click(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
