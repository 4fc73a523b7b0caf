namespace Fenbevel.OpRisk.Controls
{
    partial class FileManage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbxAssFiles = new System.Windows.Forms.GroupBox();
            this.dgvFile = new System.Windows.Forms.DataGridView();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnPickFile = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.backgroundWorkerUpload = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerDownload = new System.ComponentModel.BackgroundWorker();
            this.openFileDialogPick = new System.Windows.Forms.OpenFileDialog();
            this.file_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ordinal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_name = new System.Windows.Forms.DataGridViewLinkColumn();
            this.upload_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.upload_user = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbxAssFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFile)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxAssFiles
            // 
            this.gbxAssFiles.Controls.Add(this.dgvFile);
            this.gbxAssFiles.Controls.Add(this.pnlButton);
            this.gbxAssFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAssFiles.Location = new System.Drawing.Point(0, 0);
            this.gbxAssFiles.Name = "gbxAssFiles";
            this.gbxAssFiles.Size = new System.Drawing.Size(465, 213);
            this.gbxAssFiles.TabIndex = 119;
            this.gbxAssFiles.TabStop = false;
            this.gbxAssFiles.Text = "附件";
            // 
            // dgvFile
            // 
            this.dgvFile.AllowUserToAddRows = false;
            this.dgvFile.AllowUserToDeleteRows = false;
            this.dgvFile.AllowUserToOrderColumns = true;
            this.dgvFile.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.dgvFile.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFile.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvFile.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFile.ColumnHeadersHeight = 21;
            this.dgvFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.file_id,
            this.ordinal,
            this.file_name,
            this.upload_date,
            this.upload_user});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFile.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFile.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvFile.Location = new System.Drawing.Point(3, 17);
            this.dgvFile.Name = "dgvFile";
            this.dgvFile.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFile.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvFile.RowHeadersWidth = 21;
            this.dgvFile.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvFile.RowTemplate.Height = 21;
            this.dgvFile.Size = new System.Drawing.Size(459, 164);
            this.dgvFile.TabIndex = 124;
            this.dgvFile.CurrentCellChanged += new System.EventHandler(this.dgvFile_CurrentCellChanged);
            this.dgvFile.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFile_CellContentClick);
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnPickFile);
            this.pnlButton.Controls.Add(this.btnDelete);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(3, 181);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(459, 29);
            this.pnlButton.TabIndex = 131;
            // 
            // btnPickFile
            // 
            this.btnPickFile.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnPickFile.Location = new System.Drawing.Point(330, 3);
            this.btnPickFile.Name = "btnPickFile";
            this.btnPickFile.Size = new System.Drawing.Size(60, 23);
            this.btnPickFile.TabIndex = 128;
            this.btnPickFile.Text = "上传...";
            this.btnPickFile.UseVisualStyleBackColor = true;
            this.btnPickFile.Click += new System.EventHandler(this.btnPickFile_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete.Location = new System.Drawing.Point(396, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 23);
            this.btnDelete.TabIndex = 125;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // backgroundWorkerUpload
            // 
            this.backgroundWorkerUpload.WorkerReportsProgress = true;
            this.backgroundWorkerUpload.WorkerSupportsCancellation = true;
            this.backgroundWorkerUpload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUpload_DoWork);
            this.backgroundWorkerUpload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerUpload_RunWorkerCompleted);
            // 
            // backgroundWorkerDownload
            // 
            this.backgroundWorkerDownload.WorkerReportsProgress = true;
            this.backgroundWorkerDownload.WorkerSupportsCancellation = true;
            this.backgroundWorkerDownload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDownload_DoWork);
            this.backgroundWorkerDownload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDownload_RunWorkerCompleted);
            // 
            // openFileDialogPick
            // 
            this.openFileDialogPick.FileName = "openFileDialog1";
            this.openFileDialogPick.Multiselect = true;
            // 
            // file_id
            // 
            this.file_id.DataPropertyName = "file_id";
            this.file_id.HeaderText = "file_id";
            this.file_id.Name = "file_id";
            this.file_id.ReadOnly = true;
            this.file_id.Visible = false;
            this.file_id.Width = 72;
            // 
            // ordinal
            // 
            this.ordinal.DataPropertyName = "ordinal";
            this.ordinal.HeaderText = "序号";
            this.ordinal.Name = "ordinal";
            this.ordinal.ReadOnly = true;
            this.ordinal.Width = 54;
            // 
            // file_name
            // 
            this.file_name.DataPropertyName = "file_name";
            this.file_name.HeaderText = "文件名称";
            this.file_name.Name = "file_name";
            this.file_name.ReadOnly = true;
            this.file_name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.file_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.file_name.Width = 78;
            // 
            // upload_date
            // 
            this.upload_date.DataPropertyName = "upload_date";
            this.upload_date.HeaderText = "上传时间";
            this.upload_date.Name = "upload_date";
            this.upload_date.ReadOnly = true;
            this.upload_date.Width = 78;
            // 
            // upload_user
            // 
            this.upload_user.DataPropertyName = "upload_user";
            this.upload_user.HeaderText = "上传人";
            this.upload_user.Name = "upload_user";
            this.upload_user.ReadOnly = true;
            this.upload_user.Width = 66;
            // 
            // FileManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxAssFiles);
            this.Name = "FileManage";
            this.Size = new System.Drawing.Size(465, 213);
            this.gbxAssFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFile)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbxAssFiles;
        private System.Windows.Forms.Button btnPickFile;
        private System.Windows.Forms.Button btnDelete;
        public System.Windows.Forms.DataGridView dgvFile;
        private System.Windows.Forms.Panel pnlButton;
        private System.ComponentModel.BackgroundWorker backgroundWorkerUpload;
        private System.ComponentModel.BackgroundWorker backgroundWorkerDownload;
        private System.Windows.Forms.OpenFileDialog openFileDialogPick;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ordinal;
        private System.Windows.Forms.DataGridViewLinkColumn file_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn upload_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn upload_user;
    }
}
