/*
 * Lists the files attached to one business record, identified by busiType and busiID, and lets the
 * user upload, open and delete them through BaseService.service. SetParams must run first: it
 * stores the two keys that upload, refresh and delete reuse, and uploading is refused while busiID
 * is empty. Uploads and downloads each run on their own BackgroundWorker, and both completion
 * handlers reload or open on the UI thread. ViewOnly turns both buttons off, and changing the
 * selection re-enables delete only for rows whose upload_user equals the current user code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;

using Fenbevel.Client;
using Fenbevel.Services;
using Fenbevel.OpRisk.ParamsSet;

namespace Fenbevel.OpRisk.Controls
{
    /// <summary>
    /// 参数文件管理
    /// </summary>
    public partial class FileManage : UserControl
    {
        #region 构造函数
        public FileManage()
        {
            InitializeComponent();
            // With column generation off, the bound table shows only the designer columns, matched
            // through DataPropertyName, so any other File_List columns stay hidden.
            this.dgvFile.AutoGenerateColumns = false;
        }
        #endregion

        #region 变量
        /// <summary>
        /// 文件类型
        /// </summary>
        private string busiID, busiType;

        /// <summary>
        /// 设置业务唯一标识
        /// </summary>
        public void SetParams(string busiType, string busiID)
        {
            this.busiID = busiID;
            this.busiType = busiType;
            // Unlike FillFileDgv, this call has no try block, so a service failure reaches the
            // caller of SetParams.
            DataTable dt = BaseService.service.OpGetFileList(busiID, busiType).Tables["File_List"];
            this.dgvFile.DataSource = dt;
        }
        /// <summary>
        /// 设置业务唯一标识
        /// </summary>
        public void SetParams(string busiType, string busiID, bool viewOnly)
        {
            // ViewOnly is set after binding, so its button state overwrites whatever the selection
            // handler wrote while the new list was bound.
            SetParams(busiType, busiID);
            this.ViewOnly = viewOnly;
        }
        
        /// <summary>
        /// 只读标志
        /// </summary>
        private bool viewOnly;
        public bool ViewOnly
        {
            get { return viewOnly; }
            set { viewOnly = value; btnPickFile.Enabled = !viewOnly; btnDelete.Enabled = !viewOnly; }
        }
        #endregion

        #region 选择文件及上传
        /// <summary>
        /// 选择文件
        /// </summary>
        private void btnPickFile_Click(object sender, EventArgs e)
        {
            // A null, empty or whitespace busiID means the record has no key yet, so no dialog
            // opens.
            if (busiID == null || busiID.Trim().Length <= 0) { ClientInfo.ShowInfo("请先保存该信息！"); return; }

            try
            {
                if (openFileDialogPick.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
                {
                    string[] fileNameArray = openFileDialogPick.FileNames;
                    // fileArray holds just the name at the same index as each full path, e.g.
                    // C:\docs\a.txt becomes a.txt, which is the name sent to the service.
                    string[] fileArray = new string[fileNameArray.Length];
                    for (int i = 0; i < fileNameArray.Length; i++)
                        fileArray[i] = Path.GetFileName(fileNameArray[i]);
                    // RunWorkerAsync throws while a previous upload is still running, and that
                    // lands in the catch below.
                    backgroundWorkerUpload.RunWorkerAsync(new object[2] { fileNameArray, fileArray });
                }    
            }
            catch (Exception ee) { ClientInfo.ShowError(ee); }
        }
       
        /// <summary>
        /// 上传选中的文件
        /// </summary>
        private void backgroundWorkerUpload_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] objs = (object[])e.Argument;
            string[] localFileArray = (string[])objs[0];
            string[] fileArray = (string[])objs[1];
            
            // Each file is read fully into memory and sent separately; a failure shows the error,
            // marks the run cancelled and carries on with the remaining files.
            for (int i = 0; i < localFileArray.Length; i++)
            {
                try
                {
                    byte[] fileByte = File.ReadAllBytes(localFileArray[i]);
                    BaseService.service.OpUploadFile(busiType, busiID, fileArray[i], fileByte);
                }
                catch (Exception ee) { ClientInfo.ShowError(ee); e.Cancel = true; }
            }
            // Only the last file name is returned, and the success message shows it.
            e.Result = fileArray[fileArray.Length - 1];
        }
        /// <summary>
        /// 上传完成，回显到文件表中
        /// </summary>
        private void backgroundWorkerUpload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Both workers post status under the upload worker's hash code, so this key must match
            // the one used elsewhere.
            StatusMessage.ShowStaticMessage(backgroundWorkerUpload.GetHashCode(), "就绪");

            // On a thrown error the list is not reloaded; on a partial failure it is reloaded
            // without a second message.
            if(e.Error != null)
                ClientInfo.ShowError(e.Error.Message);
            else if (e.Cancelled)
                FillFileDgv(busiID); // 有文件上传失败（已提示），列出已上传的文件
            else
            {
                //操作成功处理
                ClientInfo.ShowInfo("文件" + e.Result.ToString() + "上传成功！");
                FillFileDgv(busiID);
            }
        }
        #endregion

        #region 文件表处理
        /// <summary>
        /// 显示文件列表
        /// </summary>
        public void FillFileDgv(string busiID)
        {
            try
            {
                // The busiID argument is paired with the stored busiType.
                this.dgvFile.DataSource = BaseService.service.OpGetFileList(busiID, busiType).Tables["File_List"];
            }
            catch (Exception ee) { ClientInfo.ShowError(ee); }
        }
        /// <summary>
        /// 获取文件数据流
        /// </summary>
        private string DownloadFile(string fileID, string fileName, string localFilePath, bool isOpen)
        {
            // Nothing starts when both the name and the path are empty. The path is returned as
            // soon as the download starts, before the file exists.
            if (fileName != "" || localFilePath != "")
            {
                //本地文件名及路径
                if(localFilePath == "")
                    localFilePath = GetTempFilePath(fileName); //默认为临时目录

                StatusMessage.ShowDynamicMessage(backgroundWorkerUpload.GetHashCode(), "正在读取文件,请稍候...");
                // The open flag travels as a string and is parsed back by the completion handler;
                // a download failure replaces it with "False".
                backgroundWorkerDownload.RunWorkerAsync(new object[3] { fileID, localFilePath, isOpen.ToString() });
            }
            return localFilePath;
        }
        /// <summary>
        /// 取临时目录下的本地文件路径
        /// </summary>
        private static string GetTempFilePath(string fileName)
        {
            // A trailing separator is added so the prefix check below cannot match a sibling
            // folder such as Temp2 against Temp.
            string tempDir = Path.GetFullPath(Path.GetTempPath());
            if (!tempDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                tempDir += Path.DirectorySeparatorChar;
            // GetFileName drops any directory part, e.g. ..\x.doc becomes x.doc inside the temp
            // folder. The length check rejects a name that resolves to the temp folder itself.
            string localFilePath = Path.GetFullPath(Path.Combine(tempDir, Path.GetFileName(fileName)));
            if (localFilePath.Length <= tempDir.Length || !localFilePath.StartsWith(tempDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("文件名无效：" + fileName);
            return localFilePath;
        }
        /// <summary>
        /// 下载后台线程
        /// </summary>
        private void backgroundWorkerDownload_DoWork(object sender, DoWorkEventArgs e)
        {
            //准备参数
            object[] objs = (object[])e.Argument;
            string fileid = (string)objs[0];
            string localFilePath = (string)objs[1];
            // An existing copy is deleted first. If that delete throws, it happens outside the
            // try, so the exception reaches the completion handler as e.Error.
            if (File.Exists(localFilePath)) File.Delete(localFilePath);
            //下载并保存到本地
            try
            {
                // The whole file arrives as one byte array and is written in a single call.
                byte[] data = BaseService.service.OpGetFileData(fileid);
                File.WriteAllBytes(localFilePath, data);
            }
            catch (Exception ee) { ClientInfo.ShowError(ee); objs[2] = bool.FalseString; }
            // The whole argument array is passed back so the completed handler can read the path
            // and open flag; a failed download clears the open flag.
            e.Result = objs;
        }
        /// <summary>
        /// 下载完成后的操作
        /// </summary>
        private void backgroundWorkerDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This resets the dynamic message that DownloadFile set under the same key.
            StatusMessage.ShowStaticMessage(backgroundWorkerUpload.GetHashCode(), "就绪");

            //判断是否有后台异常
            if (e.Error != null) { ClientInfo.ShowError(e.Error.Message); return; }

            try
            {
                //下载完成，取返回的参数
                object[] o = (object[])e.Result;
                string localFilePath = (string)o[1];
                // The flag is false after a failed download, so nothing is opened.
                bool isOpen = bool.Parse((string)o[2]);

                if (isOpen) PublicMethods.StartFile(localFilePath);//直接打开文件
            }
            catch (Exception ee) { ClientInfo.ShowError(ee); }
        }

        /// <summary>
        /// 删除当前选中的文件
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The code continues only when a row is selected and the user confirms with OK; Cancel
            // or no selection does nothing.
            if (!(dgvFile.CurrentRow == null || !MessageBox.Show("确定要删除文件" + dgvFile.CurrentRow.Cells["file_name"].Value.ToString() + "吗？",
                                      "询问",
                                       MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk).Equals(System.Windows.Forms.DialogResult.OK)))
            {
                try
                {
                    // The list is reloaded only after the service delete returns without throwing.
                    BaseService.service.OpDeleteFile(dgvFile.CurrentRow.Cells["file_id"].Value.ToString());
                    ClientInfo.ShowInfo("删除成功！"); FillFileDgv(this.busiID);
                }
                catch (Exception ee) { ClientInfo.ShowError(ee); }
            }
        }
        /// <summary>
        /// 只有当前操作人上传的文件才允许删除
        /// </summary>
        private void dgvFile_CurrentCellChanged(object sender, EventArgs e)
        {
            // With no current row the button keeps its previous state.
            if (dgvFile.CurrentRow != null)
                btnDelete.Enabled = !ViewOnly && dgvFile.CurrentRow.Cells["upload_user"].Value.ToString().Equals(ClientInfo.user_code);
        }

        /// <summary>
        /// 单击文件列
        /// </summary>
        private void dgvFile_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on a row's cell in the file_name link column start a download.
            if (e.RowIndex >= 0 && e.ColumnIndex == dgvFile.Columns["file_name"].Index)
            {
                try
                {
                    // The file comes from the current row, which the click has already moved to
                    // the clicked row.
                    DataGridViewRow dr = dgvFile.CurrentRow;
                    if (dr == null) return;
                    string fileID = dr.Cells["file_id"].Value.ToString();
                    string fileName = dr.Cells["file_name"].Value.ToString();

                    if (fileName != null)
                    {
                        //本地文件名及路径
                        string localFilePath = GetTempFilePath(fileName); //默认为临时目录
                        // An explicit temp path is passed, so DownloadFile does not derive one,
                        // and true opens the file once it has been written.
                        DownloadFile(fileID, fileName, localFilePath, true);
                    }
                }
                catch (Exception ee) { ClientInfo.ShowError(ee); }
            }
        }
        #endregion
    }
}
