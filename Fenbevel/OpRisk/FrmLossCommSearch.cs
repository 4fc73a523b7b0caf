/*
 * Configures a docked search control for one function and, each time a page of results is bound,
 * restyles its total columns. SetParams must be called after construction so the page-bound
 * handler is attached. Each bound page then gets percentage formatting on total columns when the
 * function name ends with "占比", and cell colors from the alarm ranges fetched for that function.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace Fenbevel.OpRisk
{
    public partial class FrmLossCommSearch : Form
    {
        public FrmLossCommSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The function name is prefixed in place on the object GetCurFunc returns, so calling this
        /// twice prefixes it twice; id "F01" and name "Loss" give the title "F01-Loss".
        /// </summary>
        public void SetParams(string funcID)
        {
            commSearch1.SetParent(this);
            commSearch1.AddMenu();

            commSearch1.SetFunctionId(funcID);
            commSearch1.PageDataBinded += new Venture.CommSearch.PageDataBindedEventHandler(commSearch1_PageDataBinded);
            commSearch1.GetCurFunc().FunctionName = commSearch1.GetCurFunc().FunctionId + "-" + commSearch1.GetCurFunc().FunctionName;
            this.Text = commSearch1.GetCurFunc().FunctionName;
            commSearch1.ShowCancelButton();
        }

        private void commSearch1_PageDataBinded(Venture.CommSearch sender, Venture.InterFaceFunc infc)
        {
            // An empty page skips both formatting and the alarm service call.
            if (infc.datagrid.Rows.Count == 0) return;

            if (infc.FunctionName.EndsWith("占比"))
            {
                for (int j = 0; j < infc.output.Length; j++)
                {
                    if (infc.output[j].IsTotal)
                    {
                        // The "p" format multiplies by 100, so 0.25 shows as a percentage near 25.
                        infc.datagrid.Columns[j].DefaultCellStyle.Format = "p";
                    }
                }
            }

            DataTable alarms = Services.BaseService.service.OpGetAlarm(infc.FunctionId).Tables["tb_func_alarm"];
            if (alarms.Rows.Count > 0)
            {
                for (int j = 0; j < infc.output.Length; j++)
                {
                    if (infc.output[j].IsTotal)
                    {
                        for (int i = 0; i < infc.datagrid.Rows.Count; i++)
                        {
                            double val = 0;
                            // Cells whose text is not a double stay uncolored.
                            if (double.TryParse(infc.datagrid.Rows[i].Cells[j].Value.ToString(), out val))
                            {
                                foreach (DataRow dr in alarms.Rows)
                                {
                                    // Ranges are half-open [min, max), so 10 falls in [10,20), not
                                    // [0,10); when several rows match, the last one wins.
                                    if (val >= (double)dr["min_value"] && val < (double)dr["max_value"])
                                        infc.datagrid.Rows[i].Cells[j].Style.BackColor = Color.FromName(dr["alarm_color"].ToString());
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
