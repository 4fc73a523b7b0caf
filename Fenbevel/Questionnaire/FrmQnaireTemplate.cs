/*
 * Lets the user edit questionnaire templates. SetParams creates the Template and fills the client
 * type list. Picking a client type reloads the template list. Picking a template first offers to
 * save or drop pending edits, then rebuilds one tab page per title. Buttons add, delete and save
 * templates, rename, add and remove title groups, and upload a file for a saved template. The two
 * index fields stop the selection handlers from reloading the same choice twice.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Fenbevel.Client;
using Fenbevel.Services;

namespace Fenbevel.Questionnaire
{
	/// <summary>
	/// 基本模板
	/// </summary>
	public class FrmQnaireTemplate : FrmQnaireBase
	{
        private Button btnUpload;
        private Button btnDeleteTemplate;
        private Button btnAddTemplate;
        private ComboBox cmbClientType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private ComboBox cmbTemplateNo;
        private System.Windows.Forms.OpenFileDialog openFileDialogUpload;
        private Template tm;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnDeleteTemplate = new System.Windows.Forms.Button();
            this.btnAddTemplate = new System.Windows.Forms.Button();
            this.cmbClientType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbTemplateNo = new System.Windows.Forms.ComboBox();
            this.openFileDialogUpload = new System.Windows.Forms.OpenFileDialog();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.cmbClientType);
            this.panelTop.Controls.Add(this.label8);
            this.panelTop.Controls.Add(this.label6);
            this.panelTop.Controls.Add(this.cmbTemplateNo);
            this.panelTop.Controls.Add(this.btnUpload);
            this.panelTop.Controls.Add(this.btnDeleteTemplate);
            this.panelTop.Controls.Add(this.btnAddTemplate);
            this.panelTop.Size = new System.Drawing.Size(766, 29);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(371, 3);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(86, 23);
            this.btnUpload.TabIndex = 13;
            this.btnUpload.Text = "上传模板文件";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnDeleteTemplate
            // 
            this.btnDeleteTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteTemplate.Location = new System.Drawing.Point(688, 3);
            this.btnDeleteTemplate.Name = "btnDeleteTemplate";
            this.btnDeleteTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteTemplate.TabIndex = 11;
            this.btnDeleteTemplate.Text = "删除模板";
            this.btnDeleteTemplate.UseVisualStyleBackColor = true;
            this.btnDeleteTemplate.Click += new System.EventHandler(this.btnDeleteTemplate_Click);
            // 
            // btnAddTemplate
            // 
            this.btnAddTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddTemplate.Location = new System.Drawing.Point(607, 3);
            this.btnAddTemplate.Name = "btnAddTemplate";
            this.btnAddTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnAddTemplate.TabIndex = 10;
            this.btnAddTemplate.Text = "添加模板";
            this.btnAddTemplate.UseVisualStyleBackColor = true;
            this.btnAddTemplate.Click += new System.EventHandler(this.btnAddTemplate_Click);
            // 
            // cmbClientType
            // 
            this.cmbClientType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClientType.FormattingEnabled = true;
            this.cmbClientType.Location = new System.Drawing.Point(77, 4);
            this.cmbClientType.Name = "cmbClientType";
            this.cmbClientType.Size = new System.Drawing.Size(85, 20);
            this.cmbClientType.TabIndex = 71;
            this.cmbClientType.SelectedIndexChanged += new System.EventHandler(this.cmbClientType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 8);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 68;
            this.label8.Text = "客户类型：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(168, 8);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 69;
            this.label6.Text = "模板：";
            // 
            // cmbTemplateNo
            // 
            this.cmbTemplateNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplateNo.FormattingEnabled = true;
            this.cmbTemplateNo.Location = new System.Drawing.Point(215, 4);
            this.cmbTemplateNo.Name = "cmbTemplateNo";
            this.cmbTemplateNo.Size = new System.Drawing.Size(150, 20);
            this.cmbTemplateNo.TabIndex = 70;
            this.cmbTemplateNo.SelectedIndexChanged += new System.EventHandler(this.cmbTemplateNo_SelectedIndexChanged);
            // 
            // openFileDialogUpload
            // 
            this.openFileDialogUpload.FileName = "openFileDialog1";
            // 
            // FrmQnaireTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(766, 571);
            this.Name = "FrmQnaireTemplate";
            this.Text = "模板设置";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Last selection index each handler acted on; -1 means none has been handled, so the next
        /// selection always gets through the guard.
        /// </summary>
        int idxCmbClientType = -1;
        int idxCmbTemplateNo = -1;

        /// <summary>
        /// 模板设置，包括设置模板信息，添加，删除
        /// </summary>
        public FrmQnaireTemplate()
        {
            InitializeComponent();

            // The group buttons belong to the base form; these handlers make them change the
            // titles of the current template.
            btnAddGroup.Click += new EventHandler(btnAddGroup_Click);
            btnModifyGroup.Click += new EventHandler(btnModifyGroup_Click);
            btnDeleteGroup.Click += new EventHandler(btnDeleteGroup_Click);

            // Set before any InitGroups call, so CreateQuestionGroup wraps each group in its own
            // TabPage.
            IsMulti = true;
        }

        /// <summary>
        /// 窗体内模板对象初始化
        /// </summary>
        public void SetParams(string templateType)
        {
            // 模板
            tm = new Template(templateType);

            // 客户类型列表 - 绑定
            WSDataDictionary.ListDataBind(Template.ViewClientType, cmbClientType);
        }

        #region 模板内容
        // 客户类型更改 - 读取相应模板列表
        private void cmbClientType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbClientType.SelectedIndex == idxCmbClientType) return;

            idxCmbClientType = cmbClientType.SelectedIndex;
            // Set before rebinding, since the template list is read from tm.ViewVersionFiltered.
            tm.ClientType = cmbClientType.SelectedValue.ToString();
            try
            {
                // Cleared so that any template chosen by the rebind is treated as a new choice and
                // loaded.
                idxCmbTemplateNo = -1;
                WSDataDictionary.ListDataBind(tm.ViewVersionFiltered, cmbTemplateNo);

                // No template for this client type, so the groups of the previous template are
                // removed.
                if (cmbTemplateNo.SelectedIndex == -1) ClearPanelMain();
            }
            catch (Exception error)
            {
                ClientInfo.ShowError(error);
            }
        }

        // 模板选择更改 - 读取相应模板内容
        private void cmbTemplateNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 重新进入本方法
            if (cmbTemplateNo.SelectedIndex == idxCmbTemplateNo) return;

            idxCmbTemplateNo = cmbTemplateNo.SelectedIndex;
            // Runs while tm still holds the previous template, so any save or discard applies to
            // that template and not the new one.
            CheckChanged();
            tm.TemplateNo = int.Parse(cmbTemplateNo.SelectedValue.ToString());
            InitGroups();
        }

        /// <summary>
        /// 显示测试模板
        /// </summary>
        protected override void InitGroups()
        {
            // 问卷标题数组
            System.Data.DataRowCollection drc = tm.TableTitle.Rows;

            // 以问卷标题数构造问卷组动态管理容器
            groupContainers = new System.Windows.Forms.Control[drc.Count];
            // Sized to the title count but not filled here; the groups are reached through the tab
            // pages in groupContainers.
            questionGroups = new QuestionGroup[drc.Count];

            // 以问卷标题动态创建问卷组
            for (int i = 0; i < drc.Count; i++)
            {
                groupContainers[i] = CreateQuestionGroup(drc[i]);
            }

            InitQnire();
        }

        // 上传模板文件
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // A file can only be attached to a template that already exists in storage; an
                // unsaved one gets a prompt instead.
                if (tm.CheckExist(cmbTemplateNo.SelectedValue.ToString()))
                {
                    if(this.openFileDialogUpload.ShowDialog().Equals(DialogResult.OK))
                    {
                        string name = this.openFileDialogUpload.FileName;
                        FileInfo info = new FileInfo(name);

                        // The service receives the bare file name and the whole file content, and
                        // returns a guid. The guid is then linked to the selected template.
                        string guid = BaseService.service.UploadTemplateFile(info.Name, File.ReadAllBytes(name));

                        tm.UploadTemplate(cmbTemplateNo.SelectedValue.ToString(), guid);

                        ClientInfo.ShowInfo("上传成功！");
                    }
                }
                else
                    ClientInfo.ShowInfo("请先保存该模板！");
            }
            catch (Exception error)
            {
                ClientInfo.ShowError(error);
            }
        }
        #endregion

        #region 工具条按钮
        /// <summary>
        /// 添加模板
        /// </summary>
        private void btnAddTemplate_Click(object sender, System.EventArgs e)
        {
            FrmAddTemplate frm = new FrmAddTemplate();
            if (frm.ShowDialog().Equals(DialogResult.OK))
            {
                // AddTemplate returns the new template number; after the rebind, selecting it by
                // value makes it the current choice.
                int no = tm.AddTemplate(frm.templateName, frm.templateContent);
                WSDataDictionary.ListDataBind(tm.ViewVersionFiltered, cmbTemplateNo);
                cmbTemplateNo.SelectedValue = no;
            }
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        private void btnDeleteTemplate_Click(object sender, System.EventArgs e)
        {
            // Nothing to delete when no template is selected, for example when the list is empty.
            if (cmbTemplateNo.SelectedValue == null) return;

            if (MessageBox.Show("确定删除该模板以及与模板相关的数据吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question).Equals(DialogResult.OK))
            {
                try
                {
                    // Deletes the template currently held in tm, then rebinds the list. The reset
                    // makes the rebind load the template it selects; an empty list clears the groups.
                    tm.DeleteTemplate();
                    idxCmbTemplateNo = -1;
                    WSDataDictionary.ListDataBind(tm.ViewVersionFiltered, cmbTemplateNo);
                    if (cmbTemplateNo.SelectedIndex == -1) ClearPanelMain();

                    ClientInfo.ShowInfo("删除成功！");
                }
                catch (Exception error)
                {
                    ClientInfo.ShowError(error.Message);
                }
            }
        }

        /// <summary>
        /// 增加标签组，即问题组，参考template中的template_index的group_id
        /// </summary>
        protected void btnAddGroup_Click(object sender, System.EventArgs e)
        {
            FrmInputName frm = new FrmInputName();
            if (frm.ShowDialog().Equals(DialogResult.OK))
            {
                // The new title row supplies both the tab caption and the title number stored in
                // the tab's Tag.
                System.Data.DataRow dr = tm.AddTitle(frm.ResultName);
                AddGroupContainer(CreateQuestionGroup(dr));
            }
        }

        /// <summary>
        /// 修改问题组名称
        /// </summary>
        protected void btnModifyGroup_Click(object sender, System.EventArgs e)
        {
            TabPage tp = this.tabCtrlQuestions.SelectedTab;
            if (tp == null) return;

            FrmInputName frm = new FrmInputName();
            frm.SetParams(this.tabCtrlQuestions.SelectedTab.Text);

            if(frm.ShowDialog().Equals(DialogResult.OK))
            {
                // Tag holds the title number as an int, set in CreateQuestionGroup; the cast
                // depends on that.
                tm.ModifyTitle((int)tp.Tag, frm.ResultName);
                tp.Text = frm.ResultName;
            }
        }

        /// <summary>
        /// 删除标签组
        /// </summary>
        protected void btnDeleteGroup_Click(object sender, System.EventArgs e)
        {
            if (tabCtrlQuestions.SelectedTab != null)
            {
                // The title is removed from the template first, then its tab is removed from the
                // screen.
                tm.DeleteTitle((int)tabCtrlQuestions.SelectedTab.Tag);
                tabCtrlQuestions.TabPages.Remove(tabCtrlQuestions.SelectedTab);
            }
        }

        /// <summary>
        /// 创建问题组到容器
        /// </summary>
        /// <param name="dr">标题行</param>
        private System.Windows.Forms.Control CreateQuestionGroup(System.Data.DataRow dr)
        {
            QuestionGroup questionGroup = new QuestionGroup();
            questionGroup.SetParams(tm, int.Parse(dr["title_no"].ToString()));

            System.Windows.Forms.Control con = null;
            // Each tab page carries the title name as its caption and the title number in Tag; the
            // rename and delete handlers read that number back.
            if (IsMulti)
            {
                con = new TabPage(dr["title_name"].ToString());
                ((TabPage)con).AutoScroll = true;
                con.Tag = int.Parse(dr["title_no"].ToString());
                con.Controls.Add(questionGroup);
            }
            else
                con = questionGroup;

            return con;
        }

        /// <summary>
        /// 问卷保存按钮方法
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // 保存问卷
                tm.Save();

                ClientInfo.ShowInfo("保存成功！");
            }
            catch (Exception error)
            {
                ClientInfo.ShowError(error);
            }
        }

        /// <summary>
        /// 检查模板是否改变，改变则询问
        /// </summary>
        private void CheckChanged()
        {
            // Yes saves through btnSave_Click, which shows its own errors and does not stop the
            // switch. No drops the pending edits. With only Yes and No buttons, one of the two
            // always runs.
            if (tm.IsChanged())
            {
                DialogResult dr = MessageBox.Show("模板已更改，是否保存?", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr.Equals(DialogResult.Yes))
                    btnSave_Click(null, null);
                else if (dr.Equals(DialogResult.No))
                    tm.DropChanged();
            }
        }
        #endregion
	}
}
