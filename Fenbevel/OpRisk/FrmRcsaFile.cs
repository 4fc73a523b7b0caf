/*
 * Provides the window for adding, editing or viewing one report record of a given report type,
 * with its department, year, group number, title, remark, custom fields and attached files. The
 * constructor binds the department drop-down, then a caller runs SetParams(rptType, opType) to set
 * the title, build the custom-field page and lock controls in view mode. After that,
 * SetParams(iff) may fill every control from the selected grid row and take the report ID and
 * audit status from it. Saving sends eight positional strings to the service and keeps the
 * returned ID. Both audit buttons then open FrmReportCheck with that type, ID and status.
 */
using System;
using System.Windows.Forms;

namespace Fenbevel.OpRisk
{
    /// <summary>
    /// 自评报告文件界面
    /// </summary>
    public class FrmRcsaFile : System.Windows.Forms.Form
    {
        private Fenbevel.OpRisk.Controls.FileManage fmReport;
        private System.Windows.Forms.FlowLayoutPanel fpnlBottom;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.TextBox txtReportTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbDeptCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlRemark;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpReportYear;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabControl tabReport;
        private System.Windows.Forms.TabPage pagInfo;
        private System.Windows.Forms.TextBox txtGroupID;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button btnViewCheck;

        /// <summary>
        /// Created in the constructor; here only its user-department table is used, as the source
        /// of the department drop-down.
        /// </summary>
        private OpDataSet ods;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.fpnlBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.txtGroupID = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.dtpReportYear = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbDeptCode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtReportTitle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlRemark = new System.Windows.Forms.Panel();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.fmReport = new Fenbevel.OpRisk.Controls.FileManage();
            this.tabReport = new System.Windows.Forms.TabControl();
            this.pagInfo = new System.Windows.Forms.TabPage();
            this.btnViewCheck = new System.Windows.Forms.Button();
            this.fpnlBottom.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlRemark.SuspendLayout();
            this.tabReport.SuspendLayout();
            this.pagInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // fpnlBottom
            // 
            this.fpnlBottom.Controls.Add(this.btnClose);
            this.fpnlBottom.Controls.Add(this.btnSave);
            this.fpnlBottom.Controls.Add(this.btnCheck);
            this.fpnlBottom.Controls.Add(this.btnViewCheck);
            this.fpnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fpnlBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.fpnlBottom.Location = new System.Drawing.Point(0, 462);
            this.fpnlBottom.Name = "fpnlBottom";
            this.fpnlBottom.Size = new System.Drawing.Size(692, 29);
            this.fpnlBottom.TabIndex = 4;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(614, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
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
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(452, 3);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 0;
            this.btnCheck.Text = "指定审核";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.txtGroupID);
            this.pnlTitle.Controls.Add(this.label24);
            this.pnlTitle.Controls.Add(this.dtpReportYear);
            this.pnlTitle.Controls.Add(this.label10);
            this.pnlTitle.Controls.Add(this.cmbDeptCode);
            this.pnlTitle.Controls.Add(this.label2);
            this.pnlTitle.Controls.Add(this.txtReportTitle);
            this.pnlTitle.Controls.Add(this.label1);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(692, 58);
            this.pnlTitle.TabIndex = 5;
            // 
            // txtGroupID
            // 
            this.txtGroupID.Location = new System.Drawing.Point(421, 6);
            this.txtGroupID.Name = "txtGroupID";
            this.txtGroupID.Size = new System.Drawing.Size(32, 21);
            this.txtGroupID.TabIndex = 205;
            this.txtGroupID.Tag = "group_id";
            this.txtGroupID.Text = "1";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.Location = new System.Drawing.Point(371, 10);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(41, 12);
            this.label24.TabIndex = 204;
            this.label24.Text = "组号：";
            // 
            // dtpReportYear
            // 
            this.dtpReportYear.CustomFormat = "yyyy年";
            this.dtpReportYear.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReportYear.Location = new System.Drawing.Point(298, 6);
            this.dtpReportYear.Name = "dtpReportYear";
            this.dtpReportYear.ShowUpDown = true;
            this.dtpReportYear.Size = new System.Drawing.Size(67, 21);
            this.dtpReportYear.TabIndex = 203;
            this.dtpReportYear.Tag = "report_year";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(227, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 202;
            this.label10.Text = "报告年度：";
            // 
            // cmbDeptCode
            // 
            this.cmbDeptCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeptCode.FormattingEnabled = true;
            this.cmbDeptCode.Location = new System.Drawing.Point(71, 6);
            this.cmbDeptCode.Name = "cmbDeptCode";
            this.cmbDeptCode.Size = new System.Drawing.Size(150, 20);
            this.cmbDeptCode.TabIndex = 197;
            this.cmbDeptCode.Tag = "dept_code";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 196;
            this.label2.Text = "部门：";
            // 
            // txtReportTitle
            // 
            this.txtReportTitle.Location = new System.Drawing.Point(71, 32);
            this.txtReportTitle.Name = "txtReportTitle";
            this.txtReportTitle.Size = new System.Drawing.Size(382, 21);
            this.txtReportTitle.TabIndex = 1;
            this.txtReportTitle.Tag = "report_title";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "报告名：";
            // 
            // pnlRemark
            // 
            this.pnlRemark.Controls.Add(this.txtRemark);
            this.pnlRemark.Controls.Add(this.label4);
            this.pnlRemark.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlRemark.Location = new System.Drawing.Point(3, 342);
            this.pnlRemark.Name = "pnlRemark";
            this.pnlRemark.Size = new System.Drawing.Size(678, 34);
            this.pnlRemark.TabIndex = 6;
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(52, 6);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(537, 21);
            this.txtRemark.TabIndex = 1;
            this.txtRemark.Tag = "remark";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "备注：";
            // 
            // fmReport
            // 
            this.fmReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fmReport.Location = new System.Drawing.Point(3, 3);
            this.fmReport.Name = "fmReport";
            this.fmReport.Size = new System.Drawing.Size(678, 339);
            this.fmReport.TabIndex = 1;
            this.fmReport.ViewOnly = false;
            // 
            // tabReport
            // 
            this.tabReport.Controls.Add(this.pagInfo);
            this.tabReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabReport.Location = new System.Drawing.Point(0, 58);
            this.tabReport.Name = "tabReport";
            this.tabReport.SelectedIndex = 0;
            this.tabReport.Size = new System.Drawing.Size(692, 404);
            this.tabReport.TabIndex = 7;
            // 
            // pagInfo
            // 
            this.pagInfo.Controls.Add(this.fmReport);
            this.pagInfo.Controls.Add(this.pnlRemark);
            this.pagInfo.Location = new System.Drawing.Point(4, 21);
            this.pagInfo.Name = "pagInfo";
            this.pagInfo.Padding = new System.Windows.Forms.Padding(3);
            this.pagInfo.Size = new System.Drawing.Size(684, 379);
            this.pagInfo.TabIndex = 0;
            this.pagInfo.Text = "报告信息";
            this.pagInfo.UseVisualStyleBackColor = true;
            // 
            // btnViewCheck
            // 
            this.btnViewCheck.Location = new System.Drawing.Point(371, 3);
            this.btnViewCheck.Name = "btnViewCheck";
            this.btnViewCheck.Size = new System.Drawing.Size(75, 23);
            this.btnViewCheck.TabIndex = 6;
            this.btnViewCheck.Text = "审核信息";
            this.btnViewCheck.UseVisualStyleBackColor = true;
            this.btnViewCheck.Visible = false;
            this.btnViewCheck.Click += new System.EventHandler(this.btnViewCheck_Click);
            // 
            // FrmRcsaFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 491);
            this.Controls.Add(this.tabReport);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.fpnlBottom);
            this.Name = "FrmRcsaFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.fpnlBottom.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlRemark.ResumeLayout(false);
            this.pnlRemark.PerformLayout();
            this.tabReport.ResumeLayout(false);
            this.pagInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components = null;
        private string rptType = "";		//报告类型
        private string rptID = "";			//报告ID
        private string opType = "";			//操作类型
        /// <summary>
        /// Read from the loaded grid row and passed unchanged to the audit form; it stays empty
        /// when no row was loaded.
        /// </summary>
        private string checkStatus = "";	//审核状态
        /// <summary>
        /// Both stay null until SetParams(rptType, opType) runs, yet the save handler and the
        /// row-filling overload dereference uc, so that overload has to be called first.
        /// </summary>
        private Fenbevel.OpRisk.Controls.CustomCols cc = null;
        private Fenbevel.OpRisk.Controls.UCCustomCols uc = null;

        //添加自定义字段页面
        private TabPage pagCustomCols = null;

        public FrmRcsaFile()
        {
            InitializeComponent();

            try
            {
                ods = new OpDataSet();
                // The drop-down is bound to the default view, and its SelectedValue is what the
                // save sends as the department code.
                Fenbevel.Services.WSDataDictionary.ListDataBind(ods.TbUserDept.DefaultView, cmbDeptCode);
            }
            catch (Exception ex)
            {
                Client.ClientInfo.ShowError(ex);
                // If loading the department list fails, the whole form is disabled.
                this.Enabled = false;
            }
        }

        public void SetParams(string rptType, string opType)
        {
            this.rptType = rptType;
            this.opType = opType;

            #region
            // Any other rptType leaves the title unchanged before the suffix is added, e.g.
            // "trace" with "view" ends as 风险跟踪报告查看.
            if (rptType == "trace") { this.Text = "风险跟踪报告"; }
            else if (rptType == "sumup") { this.Text = "风险总结报告"; }
            
            // Holds the suffix for the window title, added at the end; "add" keeps this default.
            string str = "添加";

            //添加自定义字段
            cc = new Fenbevel.OpRisk.Controls.CustomCols();
            // The custom-field page depends on rptType, so this overload must run before the
            // row-filling overload, which reads uc.
            pagCustomCols = cc.GetCustomPage(rptType);
            uc = cc.GetUCCustomCols(pagCustomCols);
            // The page is added only when the report type has custom fields; it is added before
            // the view-only loop so that loop disables it too.
            if (uc.RowCounts > 0)
                tabReport.TabPages.Add(pagCustomCols);

            // Any opType other than "add" and "view" is labelled as editing.
            if (this.opType != "add") 
            {
                str = "修改";
                if (this.opType == "view") 
                {
                    str = "查看"; 
                    OpRisk.SetControlsEnable(pnlTitle, false);

                    for (int i = 0; i < this.tabReport.TabPages.Count; i++)
                    {
                        OpRisk.SetControlsEnable(this.tabReport.TabPages[i], false);
                    }

                    // The custom-field panel is also disabled directly, whether or not its page
                    // was added to the tabs.
                    OpRisk.SetControlsEnable(uc.Tbpnl, false);
                    OpRisk.SetControlsEnable(pnlRemark, false);
                    
                    btnCheck.Visible = false;
                    btnSave.Visible = false;
                    // In view mode, saving and assigning audit are hidden and only viewing audit
                    // info remains.
                    btnViewCheck.Visible = true;
                }
            }
            #endregion

            this.Text += str;
        }

        public void SetParams(Venture.InterFaceFunc iff)
        {
            // The grid comes from the caller's interface object, and its selected row is the
            // record being edited or viewed.
            DataGridView dgv = iff.datagrid;
            // The row is taken from the first selected cell, so at least one cell must be selected
            // or this indexing throws.
            DataGridViewRow dgvr = dgv.Rows[dgv.SelectedCells[0].RowIndex];
            
            //自动显示ID
            OpRisk.FillControlsData(pnlTitle, dgvr);
            OpRisk.FillControlsData(pnlRemark, dgvr);
            for (int i = 0; i < tabReport.TabPages.Count; i++)
                OpRisk.FillControlsData(tabReport.TabPages[i], dgvr);
            // The custom-field panel is filled from the same row, so its controls take their
            // values from that row's columns.
            OpRisk.FillControlsData(uc.Tbpnl, dgvr);

            // The grid row must have report_id and check_status columns; the ID then drives
            // saving, the audit buttons and the file panel.
            rptID = dgvr.Cells["report_id"].Value.ToString();
            checkStatus = dgvr.Cells["check_status"].Value.ToString();

            // Binds the file panel to the loaded report so it works on that report's files.
            this.fmReport.SetParams(this.rptType, this.rptID);
        }

        /// <summary>
        /// 保存片段
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // A blank or whitespace-only title stops the save before anything is sent.
            if (this.txtReportTitle.Text.Trim().Length == 0)
            {
                Client.ClientInfo.ShowInfo("请填入报告名称！");
                return;
            }

            // The text box starts at "1"; " 12 " trims to "12" and is accepted, while "1a" is
            // rejected.
            int groupid = 0;
            // Only the parse result is used; the trimmed text itself is what gets sent.
            if (!int.TryParse(this.txtGroupID.Text.Trim(), out groupid))
            {
                Client.ClientInfo.ShowInfo("组号为数字！");
                return;
            }

            // The service reads these by position: ID, department, year, group, title, remark,
            // custom field names, custom field values.
            string[] arrPara = new string[8];
            // Only "modify" sends the existing report ID; any other opType sends an empty ID, so
            // the save is a new report rather than an update.
            arrPara[0] = this.opType == "modify" ? this.rptID : "";
            arrPara[1] = this.cmbDeptCode.SelectedValue.ToString();
            // The picker's custom format puts the four-digit year first, so the first four
            // characters are the year alone, e.g. "2023年" gives "2023".
            arrPara[2] = this.dtpReportYear.Text.Substring(0, 4);
            arrPara[3] = this.txtGroupID.Text.Trim();
            arrPara[4] = this.txtReportTitle.Text.Trim();
            arrPara[5] = this.txtRemark.Text.Trim();
            arrPara[6] = uc.Fields;
            arrPara[7] = uc.Values;

            try
            {
                // The returned ID replaces rptID, so after a first save the audit button passes
                // its empty-ID check and later saves in "modify" mode target this report.
                rptID = Services.BaseService.service.OpSaveReport(this.rptType, arrPara);
                Client.ClientInfo.ShowInfo("保存成功！");
                // When the form was opened with ShowDialog, setting DialogResult also closes it
                // and gives OK to the caller.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // The file panel is rebound with the new ID so files attach to the saved report.
                fmReport.SetParams(rptType, rptID);
            }
            catch (Exception ex)
            {
                Client.ClientInfo.ShowError(ex);
            }
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            // The audit step needs a server-side report ID, which exists only after loading a row
            // or saving.
            if (rptID.Trim().Length <= 0)
            {
                Client.ClientInfo.ShowInfo("请先保存该报告！");
                return;
            }

            // A modal form is not disposed when it closes, so it is disposed explicitly once
            // ShowDialog returns.
            FrmReportCheck frmReportCheck = new FrmReportCheck();
            frmReportCheck.SetParams(rptType, rptID, checkStatus,false);
            frmReportCheck.ShowDialog();
            frmReportCheck.Dispose();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // The close button also carries DialogResult.Cancel, which is the result a modal
            // caller sees.
            this.Close();
        }


        private void btnViewCheck_Click(object sender, EventArgs e)
        {
            FrmReportCheck frmReportCheck = new FrmReportCheck();
            frmReportCheck.SetParams(rptType, rptID, checkStatus, false);
            // The extra "view" call is the only difference from the audit button's handler, and it
            // has no empty-ID check.
            frmReportCheck.SetParams("view");
            frmReportCheck.ShowDialog();
            frmReportCheck.Dispose();
        }
    }
}
