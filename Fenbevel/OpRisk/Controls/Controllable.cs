/*
 * Static helpers for report forms: btnPrint_Click fills a copy of an Excel template with the
 * owning form's report table, and InitRptTable turns a panel's tagged input controls into columns
 * of a one-row table. Both take names from Tag. The export button's Tag is the template file name
 * without extension, and each input control's Tag is a column name.
 */
using System;
using System.Windows.Forms;
using Fenbevel.XLS;
using System.Data;

namespace Fenbevel.OpRisk.Controls {
    public static class Controllable {
        
        /// <summary>
        /// 导出报表控件事件处理程序
        /// </summary>
        public static void btnPrint_Click(object sender, System.EventArgs e) {
            
            // The button's form must implement ICryRptPrint, or this cast throws before any dialog
            // opens; its RptTable is the data that gets exported.
            ICryRptPrint frmPrint = (ICryRptPrint)((Button)sender).FindForm();

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "";
            sfd.DefaultExt = "xls";
            sfd.Filter = "Excel文件 (*.xls)|*.xls";
            string strTagFile = ((Button)sender).Tag.ToString();
            if (sfd.ShowDialog().Equals(DialogResult.OK)) {
                try {
                    string dirName;
                    string FullPath;

                    dirName = new System.IO.FileInfo(sfd.FileName).DirectoryName + "\\";

                    // The template is looked up first in the folder the user chose, then in
                    // IndiReport.ReportPath. For example, saving to C:\out\a.xls with Tag "risk"
                    // tries C:\out\risk.xls, then ReportPath + "risk.xls".
                    FullPath = dirName + strTagFile + ".xls";
                    if (!System.IO.File.Exists(FullPath))
                        FullPath = Fenbevel.Reports.IndiReport.ReportPath + strTagFile + ".xls";
                    if (!System.IO.File.Exists(FullPath)) {
                        Fenbevel.Client.ClientInfo.ShowInfo("未找到模板文件！");
                        return;
                    }

                    Fenbevel.XLS.ExportExcel ep = new ExportExcel(FullPath);
                    ep.SetDataSource(frmPrint.RptTable);
                    ep.BuildSheet(1, "", "");
                    ep.Save(sfd.FileName);
                    // Button2 makes No the default, so pressing Enter does not open the file.
                    if (System.Windows.Forms.MessageBox.Show("保存成功，是否打开文件？", "询问",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button2).
                        Equals(System.Windows.Forms.DialogResult.Yes)) {
                        System.Diagnostics.Process.Start(sfd.FileName);
                    }
                } catch (Exception ex) {
                    // A failure in building, saving or opening is shown to the user instead of
                    // escaping the click handler.
                    Fenbevel.Client.ClientInfo.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// Visits only pnl's direct children and writes into row 0, so tb must already hold at
        /// least one row. A column that already exists is skipped, so the first control with a
        /// given Tag wins and existing values are not overwritten.
        /// </summary>
        public static void InitRptTable(System.Data.DataTable tb, Control pnl) {
            foreach (Control ctl in pnl.Controls) {
                if (ctl is TextBox) {
                    TextBox txt = (TextBox)ctl;
                    if (txt.Tag == null) continue;
                    string strValue = txt.Tag.ToString();
                    if (!tb.Columns.Contains(strValue)) {
                        tb.Columns.Add(strValue);
                        tb.Rows[0][strValue] = txt.Text.Trim();
                    }
                } else if (ctl is ComboBox) {
                    ComboBox cb = (ComboBox)ctl;
                    if (cb.Tag == null) continue;
                    string strValue = cb.Tag.ToString();
                    if (!tb.Columns.Contains(strValue)) {
                        tb.Columns.Add(strValue);
                        // A data-bound item is read from its "Text" column when the source table
                        // has one, else from its second column. Any other item must be a
                        // DicElement or the cast throws.
                        if (cb.SelectedItem is DataRowView) {
                            DataRowView dr = (DataRowView)cb.SelectedItem;
                            if (dr.DataView.Table.Columns.Contains("Text")) 
                                tb.Rows[0][strValue] = dr["Text"].ToString();
                            else tb.Rows[0][strValue] = dr[1].ToString();
                        } else tb.Rows[0][strValue] = ((Fenbevel.Common.DicElement)cb.SelectedItem).Text;
                    }
                } else if (ctl is DateTimePicker) {
                    DateTimePicker dtp = (DateTimePicker)ctl;
                    if (dtp.Tag == null) continue;
                    string strValue = dtp.Tag.ToString();
                    if (!tb.Columns.Contains(strValue)) {
                        tb.Columns.Add(strValue);
                        // An unchecked picker gives an empty string; a checked one gives the year,
                        // two-digit month and two-digit day with the 年, 月 and 日 characters.
                        tb.Rows[0][strValue] = dtp.Checked ? dtp.Value.ToString("yyyy年MM月dd日") : "";
                    }
                } else if (ctl is RadioButtonGroup) {
                    RadioButtonGroup rbg = (RadioButtonGroup)ctl;
                    if (rbg.Tag == null) continue;
                    string strValue = rbg.Tag.ToString();
                    if (!tb.Columns.Contains(strValue)) {
                        tb.Columns.Add(strValue);
                        tb.Rows[0][strValue]=rbg.Text;
                    }
                } else if (ctl is TreeViewFull) {
                    TreeViewFull tvf = (TreeViewFull)ctl;
                    if (tvf.Tag == null) continue;
                    string strValue = tvf.Tag.ToString();
                    if (!tb.Columns.Contains(strValue)) {
                        tb.Columns.Add(strValue);
                        tb.Rows[0][strValue] = tvf.GetTexts();
                    }
                }
            }
        }
    }
}
