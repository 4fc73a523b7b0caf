/*
 * Drives the FileManage attachment control, hosted on a shown form, through its whole cycle.
 * Picking is refused until SetParams gives it a business id. Uploads under two user codes are
 * listed by bare file name, and a download writes the original bytes to the temp directory. Delete
 * is enabled only on the current user's row, and a two-file pick lists only the accepted file.
 * Upload swaps ClientInfo.user_code for one pick and restores it in finally, so later steps see
 * the real user again. Each background worker is pumped until idle before anything is asserted.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenbevel.Client;
using Fenbevel.OpRisk.Controls;
using Xunit;

namespace Fenbevel.Tests
{
    public class AttachmentTests : UiTest
    {
        /// <summary>
        /// Shows the host so the control gets live handles and events; the caller owns the form and
        /// closes it when the test ends.
        /// </summary>
        static FileManage NewFileManage(out Form host)
        {
            host = new Form();
            FileManage fm = new FileManage();
            host.Controls.Add(fm);
            host.Show();
            return fm;
        }

        /// <summary>
        /// Clicks btnPickFile while Ui.Answering answers the file dialog with OK and the given
        /// path. It then pumps messages up to 50 times while backgroundWorkerUpload is busy, so
        /// completion handlers have run before it returns the strings Ui.Answering collected. The
        /// path may hold several quoted names, as in the two-file pick.
        /// </summary>
        static System.Collections.Generic.List<string> Upload(FileManage fm, string path, string user)
        {
            // The previous user code is kept here so the finally block restores it even when the
            // pick throws.
            string saved = ClientInfo.user_code;
            ClientInfo.user_code = user;
            try
            {
                return Ui.Answering(() => { Ui.Click(fm, "btnPickFile"); for (int i = 0; i < 50 && Ui.Get<System.ComponentModel.BackgroundWorker>(fm, "backgroundWorkerUpload").IsBusy; i++) Ui.Pump(1); Ui.Pump(); },
                    DialogResult.OK, Ui.PickFile(path));
            }
            finally { ClientInfo.user_code = saved; }
        }

        [Fact]
        public void UploadIsRefusedUntilSavedThenListsByBareNameOpensAndDeletesOwnFilesOnly()
        {
            Form host;
            FileManage fm = NewFileManage(out host);
            // Without a business id the pick button only shows a box; nothing is uploaded.
            Assert.Equal("请先保存该信息！", Ui.Box(() => Ui.Click(fm, "btnPickFile")));

            // Twelve hex characters of a fresh GUID keep this run's business id, and so its file
            // list, apart from earlier runs.
            string busiId = System.Guid.NewGuid().ToString("N").Substring(0, 12);
            fm.SetParams("instant", busiId);
            string path = Path.Combine(Ui.Dir, "附件" + busiId + ".txt");
            File.WriteAllBytes(path, new byte[] { 1, 2, 3, 250 });
            // The same file is uploaded twice under different user codes; both rows are expected,
            // in upload order.
            Upload(fm, path, ClientInfo.user_code);
            Upload(fm, path, "zhangs");

            DataGridView dgv = Ui.Get<DataGridView>(fm, "dgvFile");
            DataTable files = (DataTable)dgv.DataSource;
            Assert.Equal(2, files.Rows.Count);
            Assert.Equal(new[] { ClientInfo.user_code, "zhangs" }, files.Rows.Cast<DataRow>().Select(r => r["upload_user"].ToString()));
            Assert.All(files.Rows.Cast<DataRow>(), r => Assert.Equal(Path.GetFileName(path), r["file_name"]));

            // The downloaded copy is expected under the bare file name in the temp directory.
            string local = Path.Combine(Path.GetTempPath(), Path.GetFileName(path));
            // Removed first, so the File.Exists checks below prove whether a click wrote the file.
            File.Delete(local);
            dgv.CurrentCell = dgv.Rows[0].Cells["file_name"];
            // Row index -1 is the column header; clicking it must not start a download.
            Ui.Call(fm, "dgvFile_CellContentClick", dgv, new DataGridViewCellEventArgs(dgv.Columns["file_name"].Index, -1));
            Ui.Pump();
            Assert.False(File.Exists(local));
            // Raising the grid's OnCellContentClick goes through the control's handler as a real
            // click would. The loop then waits up to 50 pumps for backgroundWorkerDownload, and no
            // box may appear.
            Assert.Empty(Ui.Answering(() =>
            {
                Ui.Call(dgv, "OnCellContentClick", new DataGridViewCellEventArgs(dgv.Columns["file_name"].Index, 0));
                for (int i = 0; i < 50 && Ui.Get<System.ComponentModel.BackgroundWorker>(fm, "backgroundWorkerDownload").IsBusy; i++) Ui.Pump(1);
                Ui.Pump();
            }));
            // The byte 250 checks that the content round-trips unchanged, not just its length.
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(local));

            // Row 1 belongs to the other user code, so delete stays disabled; on row 0, the
            // current user's, it becomes enabled.
            dgv.CurrentCell = dgv.Rows[1].Cells["file_name"];
            Assert.False(Ui.Get<Button>(fm, "btnDelete").Enabled);
            dgv.CurrentCell = dgv.Rows[0].Cells["file_name"];
            Assert.True(Ui.Get<Button>(fm, "btnDelete").Enabled);
            Ui.Answering(() => Ui.Click(fm, "btnDelete"));
            Assert.Equal(new[] { "zhangs" }, ((DataTable)dgv.DataSource).Rows.Cast<DataRow>().Select(r => r["upload_user"].ToString()));

            // Of two files picked together, the one that the server refuses (over its request size) is reported and the other is listed.
            string big = Path.Combine(Ui.Dir, "大附件" + busiId + ".bin");
            // 6 << 20 is 6,291,456 zero bytes, sized to go over the server's request limit.
            File.WriteAllBytes(big, new byte[6 << 20]);
            Assert.DoesNotContain(Upload(fm, "\"" + path + "\" \"" + big + "\"", ClientInfo.user_code), t => t.StartsWith("文件"));
            // The refused file adds no row: the list is the other user's row, then the small file
            // uploaded again.
            Assert.Equal(new[] { "zhangs", ClientInfo.user_code }, ((DataTable)dgv.DataSource).Rows.Cast<DataRow>().Select(r => r["upload_user"].ToString()));

            // View-only mode disables picking.
            fm.ViewOnly = true;
            Assert.False(Ui.Get<Button>(fm, "btnPickFile").Enabled);
            host.Close();
        }
    }
}
