/*
 * Puts a CommSearch query control inside a dialog and, after each page of results is bound,
 * reformats the grid for certain function ids. SetParams must run after construction. It links the
 * control to the form, selects the function, subscribes to PageDataBinded and titles the window.
 * The handler gives long text columns a fixed width with wrapping, and colors three rating columns
 * for one group of ids. For a second group it appends a totals row and a share row. For a single
 * id it rewrites the limitation column from numbered pieces of required.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Fenbevel.Common;
using Fenbevel.Venture;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Fenbevel.OpRisk
{
    public class FrmRcsaCommSearch : Form
    {
        /// <summary>
        /// Created in InitializeComponent and filled to the whole client area; every later call
        /// goes through this instance.
        /// </summary>
        CommSearch commSearch1;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.commSearch1 = new Fenbevel.Venture.CommSearch();
            this.SuspendLayout();
           
            this.commSearch1.AddAreaVisual = false;
            this.commSearch1.AssistantAreaVisual = false;
            this.commSearch1.Dock = DockStyle.Fill;
            this.commSearch1.InputAreaVisual = true;
            this.commSearch1.Location = new System.Drawing.Point(0, 0);
            this.commSearch1.Name = "commSearch1";
            this.commSearch1.PageCurIndex = 0;
            this.commSearch1.Size = new System.Drawing.Size(772, 473);
            this.commSearch1.TabIndex = 5;
            // 
            // FrmRcsaCommSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 473);
            this.Controls.Add(this.commSearch1);
            this.Name = "FrmRcsaCommSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmRiskCommSearch";
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        public FrmRcsaCommSearch()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Call once after construction. Each call adds another PageDataBinded subscription and
        /// puts the id in front of the function name again.
        /// </summary>
        public void SetParams( string funcID)
        {
            this.commSearch1.SetParent(this);
            this.commSearch1.AddMenu();

            this.commSearch1.SetFunctionId(funcID);

            this.commSearch1.PageDataBinded += new CommSearch.PageDataBindedEventHandler(commSearch1_PageDataBinded);
            // The function name is written back as "id-name", for example id 52000610 with name N
            // becomes "52000610-N", and the window title then shows that value.
            this.commSearch1.GetCurFunc().FunctionName= this.commSearch1.GetCurFunc().FunctionId + "-" + this.commSearch1.GetCurFunc().FunctionName;
            this.Text = this.commSearch1.GetCurFunc().FunctionName;
            this.commSearch1.ShowCancelButton();
        }

        private void commSearch1_PageDataBinded(CommSearch sender, InterFaceFunc iff)
        {
            // An empty grid skips all formatting, which also keeps the last-row index at the end
            // of the totals branch from going below zero.
            if (iff.datagrid.Rows.Count == 0) return;

            #region 设定超长文本显示属性

            // Wrapping plus row height sized to all cells lets long text grow downward while the
            // matched columns keep a fixed width.
            iff.datagrid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            iff.datagrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            iff.datagrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            string[] fields = { "operation_aim", "risk_desc", "required", "limitation", "further_measure", "required_resource" };
            // Any column whose name equals one of the six long-text fields gets width 300 and no
            // autosizing; other columns are left as they are.
            for (int col = 0; col < iff.datagrid.Columns.Count; col++)
            {
                for (int col2 = 0; col2 < fields.Length; col2++)
                {
                    if (iff.datagrid.Columns[col].Name == fields[col2])
                    {
                        iff.datagrid.Columns[col].Width = 300;
                        iff.datagrid.Columns[col].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    }
                }
            }
            #endregion

            #region 对于特定查询，对显示的文字根据实际情况显示颜色、汇总等
            
            string funcIDs;
            funcIDs = "52000610,52000630,52000650,52000700,52000970";
            // The match is a substring test on the comma-joined list, so an id matches wherever it
            // appears in the string.
            if (funcIDs.Contains(iff.FunctionId))
            {
                string[] fieldNames = { "risk_probability", "risk_effect", "risk_import" };
                for (int row = 0; row < iff.datagrid.Rows.Count; row++)
                {
                    int[] fieldValues = new int[3];
                    for (int col = 0; col < fieldNames.Length; col++)
                    {
                        // The three level texts map to 0, 1 and 2 and to green, orange and red.
                        // Any other text keeps the default color and a value of 0.
                        switch (iff.datagrid.Rows[row].Cells[fieldNames[col]].Value.ToString())
                        {
                            case "低":
                                iff.datagrid.Rows[row].Cells[fieldNames[col]].Style.ForeColor = Color.Green;
                                fieldValues[col] = 0;
                                break;
                            case "中":
                                iff.datagrid.Rows[row].Cells[fieldNames[col]].Style.ForeColor = Color.Orange;
                                fieldValues[col] = 1;
                                break;
                            case "高":
                                iff.datagrid.Rows[row].Cells[fieldNames[col]].Style.ForeColor = Color.Red;
                                fieldValues[col] = 2;
                                break;
                        }
                    }
                }
            }
            funcIDs = "52000710,52000720,52000980";
            // 合计数量和比重
            if (funcIDs.Contains(iff.FunctionId))
            {
                // ToTable copies the bound view, so the extra rows go into the copy, which is
                // rebound further down.
                DataTable inTable = ((DataView)iff.datagrid.DataSource).ToTable();

                object[] columnTotal = null;
                object[] columnShare = null;

                int firstPos = -1;
                // This relies on output[i], grid column i and table column i describing the same
                // field, because all three are read at the same index.
                for (int i = 0; i < iff.output.Length; i++)
                {
                    if (iff.output[i].FIELD_NAME.StartsWith("cn") && iff.datagrid.Rows.Count > 0)
                    {
                        if (columnTotal == null) columnTotal = new object[iff.output.Length];
                        if (columnShare == null) columnShare = new object[iff.output.Length];
                        // The filter "True" selects every row. The share is this column's sum
                        // divided by the sum of column cn, for example 6 / 20 = 0.3.
                        columnTotal[i] = inTable.Compute("SUM(" + inTable.Columns[i].ColumnName + ")", "True");
                        columnShare[i] = inTable.Compute("SUM(" + inTable.Columns[i].ColumnName + ")/SUM(cn)", "True");
                    }
                    // The label column is the first visible column. If a visible column has
                    // GROUP_FLAG "1", the last such column is used instead.
                    if (firstPos == -1 && iff.datagrid.Columns[i].Visible) firstPos = i;
                    if (iff.datagrid.Columns[i].Visible && iff.output[i].GROUP_FLAG == "1") firstPos = i;
                }

                if (columnTotal != null && firstPos != -1)
                {
                    columnTotal[firstPos] = "风险数量合计：";
                    // Rows.Add with an object array fills the row by column position; positions
                    // left unset stay null.
                    DataRow newRow = inTable.Rows.Add(columnTotal);
                    // On the first pass a hidden int marker column is added with default 0, so
                    // data rows read 0 and the totals row reads 1. Later passes reuse the column
                    // and leave the new row's marker at 0.
                    if (!inTable.Columns.Contains("column_total"))
                    {
                        DataColumn newCol = inTable.Columns.Add("column_total", typeof(int));
                        newCol.DefaultValue = 0;
                        newRow["column_total"] = 1;

                        if (!iff.datagrid.Columns.Contains("column_total"))
                        {
                            iff.datagrid.Columns.Add("column_total", "column_total");
                            iff.datagrid.Columns["column_total"].DataPropertyName = "column_total";
                            iff.datagrid.Columns["column_total"].ReadOnly = true;
                            iff.datagrid.Columns["column_total"].Visible = false;
                        }
                    }
                }

                if (columnShare != null)
                {
                    columnShare[firstPos] = "风险所占比重：";
                    // The share row goes last, after the totals row, so it is the row that gets
                    // the percent format below.
                    DataRow newRow = inTable.Rows.Add(columnShare);
                    if (!inTable.Columns.Contains("column_total1"))
                    {
                        DataColumn newCol = inTable.Columns.Add("column_total1", typeof(int));
                        newCol.DefaultValue = 0;
                        newRow["column_total1"] = 1;

                        if (!iff.datagrid.Columns.Contains("column_total1"))
                        {
                            iff.datagrid.Columns.Add("column_total1", "column_total1");
                            iff.datagrid.Columns["column_total1"].DataPropertyName = "column_total1";
                            iff.datagrid.Columns["column_total1"].ReadOnly = true;
                            iff.datagrid.Columns["column_total1"].Visible = false;
                        }
                    }
                }

                // Rebinding to the copy's view shows the appended rows in the grid.
                iff.datagrid.DataSource = inTable.DefaultView;

                // Every row but the last uses general format. The last row uses percent format, so
                // a share of 0.3 displays as a percentage rather than as 0.3.
                for (int row = 0; row < iff.datagrid.Rows.Count - 1; row++)
                {
                    iff.datagrid.Rows[row].DefaultCellStyle.Format = "g";
                }

                iff.datagrid.Rows[iff.datagrid.Rows.Count - 1].DefaultCellStyle.Format = "p";
            }


            if (iff.FunctionId == "52000970")
            {
                // The rewrite runs only when both source columns exist and limitation is shown.
                if (iff.datagrid.Columns.Contains("limitation") && iff.datagrid.Columns.Contains("required") && iff.datagrid.Columns["limitation"].Visible)
                {
                    for (int row = 0; row < iff.datagrid.Rows.Count; row++)
                    {
                        char splitchar = '、';
                        // Inserts '@' before each "number + 、 , or ：" marker, so "1、A2、B" splits
                        // into "1、A" and "2、B". Each piece keeps its own number prefix, and the
                        // pieces are in the order they appear in the text.
                        string input = Regex.Replace(iff.datagrid["required", row].Value.ToString().Trim(), @"(?<num>\d+[、,：])", @"@${num}");
                        string[] arrRequired = input.Split(new[] { '@' }, StringSplitOptions.RemoveEmptyEntries);

                        string strLimit = iff.datagrid["limitation", row].Value.ToString();
                        // limitation holds item numbers separated by the enumeration comma, such
                        // as "3、1".
                        string[] arrLimit = strLimit.Split(splitchar);

                        // For example, required "1、A2、B3、C" with limitation "3、1" becomes
                        // "3、C1、A". The pieces are joined with no separator, in the order
                        // limitation lists them.
                        strLimit = "";
                        for (int j = 0; j < arrLimit.Length; j++)
                        {
                            int num = 0;
                            // A limitation item n picks the n-th piece of required. Items that are
                            // not numbers, numbers below 1 and numbers larger than the piece count
                            // are dropped.
                            if (int.TryParse(arrLimit[j], out num) && num > 0 && arrRequired.Length >= num)
                                strLimit += arrRequired[num - 1];
                        }

                        // Only the grid cell is changed; the rewritten text is written back to the
                        // same row.
                        iff.datagrid["limitation", row].Value = strLimit;
                    }
                }
            }
            #endregion
        }
        
    }
}
