/*
 * Drives the add, modify and view dialog for an outer-loss report. The constructor loads the cause
 * and first-level type lists. SetParams(string) must run first, because it creates the
 * custom-column page `uc` that every later step reads. SetParams(InterFaceFunc) then fills the
 * controls from the selected grid row. The four amount boxes share `sumValue`: txtSum_TextChanged
 * parses each box and enables or disables Save, and CalcLossSum_TextChanged derives the total.
 * Saving sends a 29-element string array to the service, keeps the returned id, and passes that id
 * to the attachment and check dialogs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Fenbevel.Client;
using Fenbevel.OpRisk.Controls;
using Fenbevel.Reports;
using Fenbevel.Services;
using Fenbevel.Venture;

namespace Fenbevel.OpRisk
{
    public partial class FrmOuterReport : Form, ICryRptPrint
    {        
        private OpDataSet ods;
        /// <summary>
        /// Last index each type combo handled, so repeated SelectedIndexChanged events with the
        /// same index are ignored; -1 means nothing handled yet.
        /// </summary>
        private int idxType1 = -1, idxType2 = -1;
        private string rptType = "outer";
        /// <summary>
        /// Stays empty until a row is loaded or a save returns an id; btnCheck refuses to open
        /// while it is blank.
        /// </summary>
        private string rptID = "", opType = "";
        private string checkStatus = "";
        //四个求和项的Tag以及相应数值、是否含非数值标识
        private double[,] sumValue = new double[4, 2];
        private string[] sumName = new string[] { "begin_loss_sum", "other_loss_sum", "retrieve_sum", "loss_sum" };

        Fenbevel.OpRisk.Controls.CustomCols cc = null;
        Fenbevel.OpRisk.Controls.UCCustomCols uc = null;
        System.Windows.Forms.TabPage pagCustomCols = null;

        public FrmOuterReport()
        {
            InitializeComponent();
            // Moves the two cascading combos to the front of pagInfo's Controls collection, so
            // code walking that collection in order meets cmbType1 and then cmbType2 before
            // cmbType3, whose list each of them filters.
            this.pagInfo.Controls.SetChildIndex(cmbType1, 0);
            this.pagInfo.Controls.SetChildIndex(cmbType2, 1);            
            this.btnPrint.Click += new EventHandler(Controllable.btnPrint_Click);
            try
            {
                ods = new OpDataSet();
                DataDictionaryBuilder.Build().DataBind("9061", cmbCauseType);
                WSDataDictionary.ListDataBind(ods.TbType1.DefaultView, cmbType1);
            }
            catch (Exception ex)
            {
                // Any failure loading the lists leaves the whole form disabled rather than
                // half-initialised.
                ClientInfo.ShowError(ex);
                this.Enabled = false;
            }
        }

        public void SetParams(string opType)
        {
            // The lowered copy is kept for save and for the checks below.
            this.opType = opType.ToLower();
            string figTitle = "添加";
            cc = new CustomCols();
            pagCustomCols = cc.GetCustomPage(rptType);
            uc = cc.GetUCCustomCols(pagCustomCols);
            // The custom-column tab is only shown when it has rows; when it is shown, RptTable and
            // the view-mode disabling also cover it through tabReport.
            if (uc.RowCounts > 0) this.tabReport.TabPages.Add(pagCustomCols);

            // Add mode registers the total calculation here; other modes get it from
            // SetParams(InterFaceFunc), after the stored values are loaded.
            if (this.opType == "add") { AddSumControlEvent(); }//add
            else { figTitle = "修改"; }//modify
            // "view" first falls through to "修改" above and is overwritten here; it also swaps Save
            // and Check for the read-only check viewer.
            if (this.opType == "view") 
            { 
                figTitle = "查看";
                OpRisk.SetControlsEnable(this.pnlTitle, false);
                for (int i = 0; i < tabReport.TabPages.Count; i++)
                { OpRisk.SetControlsEnable(tabReport.TabPages[i], false); }
                OpRisk.SetControlsEnable(uc.Tbpnl, false);
                OpRisk.SetControlsEnable(this.pnlFooter, false);
                btnCheck.Visible = false;
                btnSave.Visible = false;
                btnViewCheck.Visible = true;
            }//view

            this.Text += figTitle;
        }

        public void SetParams(InterFaceFunc iff)
        {
            DataGridView dgv = iff.datagrid;
            // Uses the row of the first selected cell, so the grid needs at least one selected
            // cell.
            DataGridViewRow dgvRow = dgv.Rows[dgv.SelectedCells[0].RowIndex];
            OpRisk.FillControlsData(this.pnlTitle, dgvRow);
            for(int i=0;i<tabReport.TabPages.Count;i++)
                OpRisk.FillControlsData(tabReport.TabPages[i], dgvRow);
            OpRisk.FillControlsData(uc.Tbpnl, dgvRow);
            OpRisk.FillControlsData(this.pnlFooter, dgvRow);
            rptID = dgvRow.Cells["report_id"].Value.ToString();
            checkStatus = dgvRow.Cells["check_status"].Value.ToString();
            fmAss.SetParams(rptType, rptID);
            // Registered only after filling, so loading the stored amounts runs validation without
            // recalculating and overwriting the stored total.
            AddSumControlEvent();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (rptID.Trim().Length <= 0)
            { ClientInfo.ShowInfo("请先保存该报告！"); return; }
            FrmReportCheck frmCheck = new FrmReportCheck();
            frmCheck.SetParams(rptType, rptID, checkStatus, false);
            frmCheck.ShowDialog();
            frmCheck.Dispose();
        }

        private void AddSumControlEvent()
        {
            // These handlers are added after the designer has wired txtSum_TextChanged to the
            // same boxes. Handlers run in the order they were added, so sumValue is parsed before
            // the total reads it. Registering this earlier would make the total use stale values.
            this.txtBeginLossSum.TextChanged += new EventHandler(this.CalcLossSum_TextChanged);
            this.txtRetrieveSum.TextChanged += new EventHandler(this.CalcLossSum_TextChanged);
            this.txtOtherLossSum.TextChanged += new EventHandler(this.CalcLossSum_TextChanged);
            this.txtLossSum.TextChanged += new EventHandler(this.CalcLossSum_TextChanged);
        }

        private void txtSum_TextChanged(object sender, EventArgs e)
        {
            TextBox tbx = (TextBox)sender;
            string strSum = tbx.Text.Trim();
            for (int i = 0; i < sumName.Length; i++)
            {
                if (tbx.Tag.ToString() == sumName[i])
                {
                    // Blank text counts as 0, which is valid and clears the error flag.
                    if (Double.TryParse(strSum, out this.sumValue[i, 0]) || strSum.Length == 0)
                    {
                        this.sumValue[i, 1] = 0;
                        this.errProNumber.SetError(tbx, null);
                    }
                    else
                    {
                        this.sumValue[i, 1] = 1;
                        this.errProNumber.SetError(tbx, tbx.Text.Trim() + "不是数值类型！");
                    }
                }
            }
            this.btnSave.Enabled = true;
            // sumValue.Length / sumValue.Rank is 8 / 2 = 4, one pass per amount row; any flagged
            // row keeps Save disabled.
            for (int i = 0; i < this.sumValue.Length / this.sumValue.Rank; i++)
            {
                if (this.sumValue[i, 1] == 1)
                {
                    this.btnSave.Enabled = false;
                }
            }
        }

        private void CalcLossSum_TextChanged(object sender, EventArgs e)
        {
            TextBox tbx = (TextBox)sender;
            double dblSum = 0;
            // Skipping the total's own box stops the assignment below from re-entering this
            // handler. Only the total's own parse check still runs for it.
            if (tbx.Tag.ToString() != "loss_sum")
            {
                // The bound is 4 - 2 = 2, so only begin_loss_sum and other_loss_sum are added
                // before retrieve_sum is taken off. For example, 1000 + 200 - 300 gives 900. An
                // unparsable box counts as 0, because TryParse writes 0 on failure.
                for (int i = 0; i < this.sumValue.Length / this.sumValue.Rank - 2; i++)
                {//2为：总金额，损失收回金额
                    dblSum += sumValue[i, 0];
                }
                dblSum -= sumValue[2, 0];
                this.txtLossSum.Text = dblSum.ToString();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            String[] info = new String[29];
            // Only "modify" sends the existing id; add sends an empty id, which the service
            // answers with the new one.
            info[0] = opType == "modify" ? rptID : "";
            info[1] = txtTitle.Text.Trim();
            info[2] = txtCorp.Text.Trim();
            // Unchecked date pickers are sent as empty strings, not as their displayed value.
            info[3] = dtpBeginDate.Checked ? ClientInfo.DateFormat(dtpBeginDate.Value) : "";
            info[4] = dtpFindDate.Checked ? ClientInfo.DateFormat(dtpFindDate.Value) : "";
            info[5] = dtpEndDate.Checked ? ClientInfo.DateFormat(dtpEndDate.Value) : "";
            // With no selection, SelectedValue is null and Convert.ToString yields an empty
            // string.
            info[6] = Convert.ToString(cmbCauseType.SelectedValue);
            info[7] = Convert.ToString(cmbType1.SelectedValue);
            info[8] = Convert.ToString(cmbType2.SelectedValue);
            info[9] = Convert.ToString(cmbType3.SelectedValue);
            info[10] = txtDetailDesc.Text.Trim();
            info[11] = txtCauseDesc.Text.Trim();
            info[12] = rbnIsCreditRisk.Value;
            info[13] = txtCreditRisk.Text.Trim();
            info[14] = rbnIsMarketRisk.Value;
            info[15] = txtMarketRisk.Text.Trim();
            info[16] = txtBeginLossSum.Text.Trim();
            info[17] = txtOtherLossSum.Text.Trim();
            info[18] = txtRetrieveSum.Text.Trim();
            info[19] = dtpRetrieveDate.Checked ? ClientInfo.DateFormat(dtpRetrieveDate.Value) : "";
            info[20] = txtRetrieveSource.Text.Trim();
            info[21] = txtLossSum.Text.Trim();
            info[22] = this.txtOtherAffect.Text.Trim();
            info[23] = this.txtEnlighten.Text.Trim();
            info[24] = this.txtReportMan.Text.Trim();
            info[25] = this.txtTel.Text.Trim();
            info[26] = dtpFillDate.Checked ? ClientInfo.DateFormat(dtpFillDate.Value) : "";
            info[27] = uc.Fields;
            info[28] = uc.Values;
            try
            {
                // The returned id replaces rptID so that check and attachments target the saved
                // report.
                rptID = BaseService.service.OpSaveReport(rptType, info);
                ClientInfo.ShowInfo("保存成功！");
                // If the form was shown with ShowDialog, setting DialogResult also closes it.
                DialogResult = DialogResult.OK;
                fmAss.SetParams(rptType, rptID);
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

        private void cmbType1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cmbType1.SelectedIndex < 0 || cmbType1.SelectedIndex == idxType1))
            {
                // Clearing Type2 and resetting idxType2 makes its first selection from the new
                // list count as a change, so Type3 is refiltered.
                this.cmbType2.DataSource = null;
                idxType2 = -1;
                // A prefix match: a Type1 value "A" keeps Type2 rows whose value starts with "A",
                // such as "A1" and "A2".
                ods.TbType2.DefaultView.RowFilter = "value like '" + cmbType1.SelectedValue.ToString() + "%'";
                WSDataDictionary.ListDataBind(ods.TbType2.DefaultView, cmbType2);
            }
            idxType1 = cmbType1.SelectedIndex;
        }

        private void cmbType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cmbType2.SelectedIndex < 0 || cmbType2.SelectedIndex == idxType2))
            {
                ods.TbType3.DefaultView.RowFilter = "value like '" + cmbType2.SelectedValue.ToString() + "%'";
                WSDataDictionary.ListDataBind(ods.TbType3.DefaultView, this.cmbType3);
            }
            idxType2 = cmbType2.SelectedIndex;
        }

        #region ICryRptPrint 成员

        string ICryRptPrint.RptTemplate
        {
            get { return "CryRptOuterReport"; }
        }

        DataTable ICryRptPrint.RptTable
        {
            get
            {
                // A single row is added first, so each control's value can be written into that
                // row as the columns are built.
                DataTable dt = new DataTable("OuterReport");
                dt.Rows.Add();
                Controllable.InitRptTable(dt, this.pnlTitle);
                Controllable.InitRptTable(dt, this.pnlFooter);
                for (int i = 0; i < this.tabReport.TabPages.Count; i++)
                    Controllable.InitRptTable(dt, this.tabReport.TabPages[i]);
                return dt;
            }
        }

        #endregion

        private void btnViewCheck_Click(object sender, EventArgs e)
        {
            // Unlike btnCheck, this does not test rptID; it opens the check dialog in "view" mode.
            FrmReportCheck frmCheck = new FrmReportCheck();
            frmCheck.SetParams(rptType, rptID, checkStatus, false);
            frmCheck.SetParams("view");
            frmCheck.ShowDialog();
            frmCheck.Dispose();
        }
        
    }
}
