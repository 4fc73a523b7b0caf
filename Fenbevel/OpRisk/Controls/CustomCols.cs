/*
 * Loads the custom-column table from the service once and keeps it in a static field that every
 * instance shares. Callers get copies of it filtered by business type. GetCustomPage wraps a
 * UCCustomCols control filled with those rows in a new tab page. The TabPage overloads later take
 * that control back out of the page's first child slot.
 */
using Fenbevel.Services;
using System.Windows.Forms;
using System.Data;

namespace Fenbevel.OpRisk.Controls
{
    class CustomCols
    {
        /// <summary>
        /// Null until the first TbCustomCols read, then reused for the life of the process; nothing
        /// shown here reloads it.
        /// </summary>
        static DataTable tbCustomCols;

        DataTable TbCustomCols
        {
            get
            {
                if (tbCustomCols == null)
                {
                    tbCustomCols = BaseService.service.OpGetCustomCols().Tables["tb_custom_cols"];

                }
                return tbCustomCols;
            }
        }

        public DataTable GetCustomCols(string busiType)
        {
            // The filter stays on the cached table's DefaultView until the next call replaces it.
            // ToTable copies only the matching rows, so a returned table is unaffected by later
            // filters; "loss" keeps rows whose busi_type is exactly "loss".
            TbCustomCols.DefaultView.RowFilter = "busi_type = '" + busiType + "'";
            return TbCustomCols.DefaultView.ToTable();
        }

        public TabPage GetCustomPage(string busiType)
        {
            TabPage pag = new TabPage();
            pag.AutoScroll = true;
            pag.Location = new System.Drawing.Point(4, 21);
            pag.Name = "pagAddOns";
            pag.Padding = new System.Windows.Forms.Padding(3);
            pag.Size = new System.Drawing.Size(764, 398);
            pag.TabIndex = 3;
            pag.Text = "附加信息";
            pag.UseVisualStyleBackColor = true;
            pag.Controls.Add(GetUCCustomCols(busiType));
            return pag;
        }

        public UCCustomCols GetUCCustomCols(string busiType)
        {
            UCCustomCols uc = new UCCustomCols();
            uc.SetDataSource(GetCustomCols(busiType));           
            return uc;
        }

        public UCCustomCols GetUCCustomCols(TabPage pag) {
            UCCustomCols uc = null;
            // Only the first child is checked, which is where GetCustomPage puts the control; a
            // page with no controls makes the indexer throw.
            if (pag.Controls[0] is UCCustomCols)
                uc = (UCCustomCols)pag.Controls[0];
            return uc;
        }

        public Control GetContainer(TabPage pag) {
            UCCustomCols uc = GetUCCustomCols(pag);
            // Null when the page's first control is not a UCCustomCols.
            return uc != null ? uc.Tbpnl : null;
        }
    }
}
