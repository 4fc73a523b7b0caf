using System.Windows.Forms;

namespace Fenbevel.OpRisk.Controls {
    /// <summary>
    /// 该类主要用于绑定上传附件的DataGridView Cell的EventHandle
    /// </summary>
    public class FileMan : IDgvBind {
        public static void Add_DgvHandle(DataGridView dgv) {
            dgv.CellContentClick += new DataGridViewCellEventHandler(dgvCheckMemo_CellContentClick);
        }
        /// <summary>
        /// Only clicks on a row's cell in the "file_counts" column act; the header row is skipped.
        /// The grid's form must implement IDgvBind or the cast throws.
        /// </summary>
        private static void dgvCheckMemo_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            DataGridView dgv = (DataGridView)sender;

            IDgvBind f_own = (IDgvBind)dgv.FindForm();

            if (e.RowIndex >= 0 && dgv.Columns[e.ColumnIndex].Name == "file_counts") {
                FrmFileManage frm = new FrmFileManage();
                // Files open read-only when the row's user_code differs from the current user or
                // the grid Tag is "view".
                frm.SetParams(dgv.Rows[e.RowIndex].Cells["memo_id"].Value.ToString(), f_own.FileType,
                    dgv.Rows[e.RowIndex].Cells["user_code"].Value.ToString() != Fenbevel.Client.ClientInfo.user_code
                    || (dgv.Tag != null && dgv.Tag.ToString() == "view"));
                frm.ShowDialog();
                frm.Dispose();
                f_own.RefreshDgv();
            }
        }
        public void RefreshDgv() { }

        public string FileType { get { return ""; } set { } }
    }
}
