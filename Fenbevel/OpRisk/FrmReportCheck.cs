/*
 * Review form for one report. SetParams with the report type and ID loads the reviewer and status
 * lists and the grid of past opinions. Save sends the current user, chosen reviewer, status and
 * opinion to the service, then reloads the grid. The report type and ID stay empty until that
 * SetParams runs, so it must come before Save or RefreshDgv. The one-argument SetParams with
 * "view" locks the inputs and hides Save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Fenbevel.Client;
using Fenbevel.OpRisk.Controls;
using Fenbevel.Services;

namespace Fenbevel.OpRisk
{
    /// <summary>
    /// 报告审核：指定审核人、审核状态并填写意见；意见的附件数可点开附件
    /// </summary>
    public class FrmReportCheck : Form, IDgvBind
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlTitle;
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox cmbCheckUser;
        private ComboBox cmbCheckStatus;
        private TextBox txtMemo;
        private FlowLayoutPanel flpnlButton;
        private Button btnClose;
        private Button btnSave;
        private DataGridView dgvCheckMemo;
        private DataGridViewTextBoxColumn memo_id;
        private DataGridViewTextBoxColumn user_code;
        private DataGridViewTextBoxColumn check_user_name;
        private DataGridViewTextBoxColumn status_text;
        private DataGridViewTextBoxColumn memo;
        private DataGridViewTextBoxColumn check_date;
        private DataGridViewLinkColumn file_counts;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Designer layout. The grid does not generate columns, so only the columns declared here
        /// show, each bound by DataPropertyName, with memo_id kept hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbCheckUser = new System.Windows.Forms.ComboBox();
            this.cmbCheckStatus = new System.Windows.Forms.ComboBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.flpnlButton = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.dgvCheckMemo = new System.Windows.Forms.DataGridView();
            this.memo_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.user_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.check_user_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status_text = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.check_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_counts = new System.Windows.Forms.DataGridViewLinkColumn();
            this.pnlTitle.SuspendLayout();
            this.flpnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheckMemo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.label1);
            this.pnlTitle.Controls.Add(this.cmbCheckUser);
            this.pnlTitle.Controls.Add(this.label2);
            this.pnlTitle.Controls.Add(this.cmbCheckStatus);
            this.pnlTitle.Controls.Add(this.label3);
            this.pnlTitle.Controls.Add(this.txtMemo);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(560, 110);
            this.pnlTitle.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "审核人：";
            // 
            // cmbCheckUser
            // 
            this.cmbCheckUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCheckUser.Location = new System.Drawing.Point(80, 8);
            this.cmbCheckUser.Name = "cmbCheckUser";
            this.cmbCheckUser.Size = new System.Drawing.Size(180, 20);
            this.cmbCheckUser.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(280, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "审核状态：";
            // 
            // cmbCheckStatus
            // 
            this.cmbCheckStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCheckStatus.Location = new System.Drawing.Point(350, 8);
            this.cmbCheckStatus.Name = "cmbCheckStatus";
            this.cmbCheckStatus.Size = new System.Drawing.Size(180, 20);
            this.cmbCheckStatus.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "意  见：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(80, 36);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(450, 66);
            this.txtMemo.TabIndex = 5;
            // 
            // flpnlButton
            // 
            this.flpnlButton.Controls.Add(this.btnClose);
            this.flpnlButton.Controls.Add(this.btnSave);
            this.flpnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpnlButton.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpnlButton.Location = new System.Drawing.Point(0, 331);
            this.flpnlButton.Name = "flpnlButton";
            this.flpnlButton.Size = new System.Drawing.Size(560, 30);
            this.flpnlButton.TabIndex = 2;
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
            // dgvCheckMemo
            // 
            this.dgvCheckMemo.AllowUserToAddRows = false;
            this.dgvCheckMemo.AllowUserToDeleteRows = false;
            this.dgvCheckMemo.AutoGenerateColumns = false;
            this.dgvCheckMemo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.memo_id,
            this.user_code,
            this.check_user_name,
            this.status_text,
            this.memo,
            this.check_date,
            this.file_counts});
            this.dgvCheckMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCheckMemo.Location = new System.Drawing.Point(0, 110);
            this.dgvCheckMemo.Name = "dgvCheckMemo";
            this.dgvCheckMemo.ReadOnly = true;
            this.dgvCheckMemo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCheckMemo.Size = new System.Drawing.Size(560, 221);
            this.dgvCheckMemo.TabIndex = 1;
            // 
            // memo_id
            // 
            this.memo_id.DataPropertyName = "memo_id";
            this.memo_id.Name = "memo_id";
            this.memo_id.Visible = false;
            // 
            // user_code
            // 
            this.user_code.DataPropertyName = "user_code";
            this.user_code.HeaderText = "填写人";
            this.user_code.Name = "user_code";
            // 
            // check_user_name
            // 
            this.check_user_name.DataPropertyName = "check_user_name";
            this.check_user_name.HeaderText = "审核人";
            this.check_user_name.Name = "check_user_name";
            // 
            // status_text
            // 
            this.status_text.DataPropertyName = "status_text";
            this.status_text.HeaderText = "审核状态";
            this.status_text.Name = "status_text";
            // 
            // memo
            // 
            this.memo.DataPropertyName = "memo";
            this.memo.HeaderText = "意见";
            this.memo.Name = "memo";
            this.memo.Width = 160;
            // 
            // check_date
            // 
            this.check_date.DataPropertyName = "check_date";
            this.check_date.HeaderText = "日期";
            this.check_date.Name = "check_date";
            // 
            // file_counts
            // 
            this.file_counts.DataPropertyName = "file_counts";
            this.file_counts.HeaderText = "附件数";
            this.file_counts.Name = "file_counts";
            // 
            // FrmReportCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 361);
            this.Controls.Add(this.dgvCheckMemo);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.flpnlButton);
            this.Name = "FrmReportCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "报告审核";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.flpnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheckMemo)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private string rptType = "";
        private string rptID = "";

        public FrmReportCheck()
        {
            InitializeComponent();
            // Done once in the constructor, so the grid is registered before any data is bound to
            // it.
            FileMan.Add_DgvHandle(dgvCheckMemo);
        }

        public void SetParams(string rptType, string rptID, string checkStatus, bool flag)
        {
            this.rptType = rptType;
            this.rptID = rptID;
            try
            {
                OpDataSet ods = new OpDataSet();
                // DisplayMember and ValueMember are set before DataSource so the binding uses them
                // when the list is filled.
                cmbCheckUser.DisplayMember = "Text";
                cmbCheckUser.ValueMember = "user_code";
                cmbCheckUser.DataSource = ods.GetCheckUsers(rptType);
                WSDataDictionary.ListDataBind(ods.GetCheckStatus(rptType).DefaultView, cmbCheckStatus);
                // An empty status keeps whatever the list selects by default.
                if (checkStatus.Length > 0) cmbCheckStatus.SelectedValue = checkStatus;
                RefreshDgv();
            }
            catch (Exception ex)
            {
                ClientInfo.ShowError(ex);
            }
        }

        /// <summary>
        /// 查看模式：只读
        /// </summary>
        public void SetParams(string opType)
        {
            if (opType == "view")
            {
                cmbCheckUser.Enabled = false;
                cmbCheckStatus.Enabled = false;
                txtMemo.ReadOnly = true;
                btnSave.Visible = false;
                dgvCheckMemo.Tag = "view";
            }
        }

        public void RefreshDgv()
        {
            // The service returns a DataSet, and only its tb_check_memo table is shown; this
            // form's FileType, "check", is passed along.
            dgvCheckMemo.DataSource = BaseService.service.OpGetCheckMemo(rptType, rptID, FileType).Tables["tb_check_memo"];
        }

        public string FileType
        {
            get { return "check"; }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when a list is empty or nothing is chosen, and this test also
            // guards the ToString calls below.
            if (cmbCheckUser.SelectedValue == null || cmbCheckStatus.SelectedValue == null)
            {
                ClientInfo.ShowInfo("请选择审核人及审核状态！");
                return;
            }
            try
            {
                BaseService.service.OpSaveCheck(rptType, rptID, ClientInfo.user_code, cmbCheckUser.SelectedValue.ToString(),
                    cmbCheckStatus.SelectedValue.ToString(), txtMemo.Text.Trim());
                ClientInfo.ShowInfo("保存成功！");
                // The opinion is cleared only after a successful save, so a failed call leaves the
                // text for another try.
                txtMemo.Text = "";
                RefreshDgv();
            }
            catch (Exception ex)
            {
                ClientInfo.ShowError(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
