/*
 * Lets the user edit, per client type and questionnaire template, a table of advice rows that each
 * carry a name, a lower and upper limit and advice text, and then save them. SetParams has to be
 * called before any client type is picked, because it creates the Template object and fills the
 * client-type list. Picking a client type rebinds the template list from tm.ViewVersionFiltered,
 * and picking a template binds the grid to tm.TableAdvice. Leaving an edited row passes the change
 * to tm.UpdateTableAdvice, while the Save button calls tm.SaveAdvice. The two stored combo indexes
 * keep a repeated SelectedIndexChanged for the same item from reloading anything.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Fenbevel.Client;
using Fenbevel.Services;

using Fenbevel.Common;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// [模块]风险测评
    /// [文件]FrmQnaireAdvice.cs
    /// [版本]1.0.0.0
    /// [创建日期]2014-10-24
    /// [描述]风险建议设置
    /// </summary>
 public class FrmQnaireAdvice : Form
    {
        /// <summary>
        /// Declared as DataGridView but constructed as AdviceGridView in InitializeComponent, in
        /// VirtualMode and showing only the five designer columns.
        /// </summary>
        private DataGridView dgvAdvice;
        private Panel flpanelButton;
        private Button btnCancel;
        private Button btnSave;
        private Panel panelTop;
        /// <summary>
        /// Bound to advice_no but hidden, so the field stays on each row without being shown or
        /// typed into.
        /// </summary>
        private DataGridViewTextBoxColumn advice_no;
        private DataGridViewTextBoxColumn advice_name;
        /// <summary>
        /// lower_limit and upper_limit have ValueType long, and that is the type
        /// dgvAdvice_CellValidating checks before it demands a number.
        /// </summary>
        private DataGridViewTextBoxColumn lower_limit;
        private DataGridViewTextBoxColumn upper_limit;
        private DataGridViewTextBoxColumn advice_content;
        /// <summary>
        /// Filled in SetParams from Template.ViewClientType; its SelectedValue, as text, becomes
        /// tm.ClientType.
        /// </summary>
        private ComboBox cmbClientType;
        private Label label8;
        private Label label6;
        /// <summary>
        /// Filled from tm.ViewVersionFiltered each time the client type changes; its SelectedValue
        /// is parsed as an int into tm.TemplateNo.
        /// </summary>
        private ComboBox cmbTemplateNo;
        private Button btnDelete;
        /// <summary>
        /// Holds the chosen client type, template number and advice table that all handlers share;
        /// it stays null until SetParams runs.
        /// </summary>
        private Template tm;

        private System.ComponentModel.IContainer components = null;

     /// <summary>
     /// Starts at -1, which no real item index equals, so the first selection (index 0 or higher)
     /// always passes the guard in cmbClientType_SelectedIndexChanged.
     /// </summary>
     int idxCmbClientType = -1; //保存combox的索引值
     /// <summary>
     /// Set back to -1 on every client-type change, so the template list is treated as fresh after
     /// each rebind.
     /// </summary>
     int idxCmbTemplateNo = -1; //保存combox的索引值

        /// <summary>
        ///  【构造函数】风险建议设置
        /// </summary>
        public FrmQnaireAdvice()
        {
            // Must come before the next line, because dgvAdvice is only created inside
            // InitializeComponent.
            InitializeComponent();

            // Only the five designer columns are shown. Each one maps to a table field through its
            // DataPropertyName.
            this.dgvAdvice.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.dgvAdvice = new AdviceGridView();
            this.advice_no = new DataGridViewTextBoxColumn();
            this.advice_name = new DataGridViewTextBoxColumn();
            this.lower_limit = new DataGridViewTextBoxColumn();
            this.upper_limit = new DataGridViewTextBoxColumn();
            this.advice_content = new DataGridViewTextBoxColumn();
            this.flpanelButton = new Panel();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.panelTop = new Panel();
            this.cmbClientType = new ComboBox();
            this.label8 = new Label();
            this.label6 = new Label();
            this.cmbTemplateNo = new ComboBox();
            this.btnDelete = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvice)).BeginInit();
            this.flpanelButton.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            //
            // dgvAdvice
            //
            this.dgvAdvice.AllowUserToOrderColumns = true;
            this.dgvAdvice.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(244, 244, 244);
            this.dgvAdvice.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvAdvice.BackgroundColor = SystemColors.Window;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvAdvice.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvAdvice.ColumnHeadersHeight = 21;
            this.dgvAdvice.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAdvice.Columns.AddRange(new DataGridViewColumn[] {
            this.advice_no,
            this.advice_name,
            this.lower_limit,
            this.upper_limit,
            this.advice_content});
            this.dgvAdvice.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvAdvice.DefaultCellStyle = cellStyle;
            this.dgvAdvice.Dock = DockStyle.Fill;
            this.dgvAdvice.Location = new Point(0, 26);
            this.dgvAdvice.MultiSelect = false;
            this.dgvAdvice.Name = "dgvAdvice";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvAdvice.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvAdvice.RowHeadersWidth = 21;
            this.dgvAdvice.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvAdvice.RowTemplate.Height = 21;
            this.dgvAdvice.Size = new Size(592, 361);
            this.dgvAdvice.TabIndex = 9;
            this.dgvAdvice.VirtualMode = true;
            this.dgvAdvice.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvAdvice_CellValidating);
            this.dgvAdvice.RowValidated += new DataGridViewCellEventHandler(this.dgvAdvice_RowValidated);
            this.dgvAdvice.DataError += new DataGridViewDataErrorEventHandler(this.dgvAdvice_DataError);
            //
            // advice_no
            //
            this.advice_no.DataPropertyName = "advice_no";
            this.advice_no.HeaderText = "advice_no";
            this.advice_no.Name = "advice_no";
            this.advice_no.Visible = false;
            this.advice_no.Width = 84;
            //
            // advice_name
            //
            this.advice_name.DataPropertyName = "advice_name";
            this.advice_name.HeaderText = "评价简称";
            this.advice_name.Name = "advice_name";
            this.advice_name.Width = 78;
            //
            // lower_limit
            //
            this.lower_limit.DataPropertyName = "lower_limit";
            this.lower_limit.HeaderText = "下限";
            this.lower_limit.Name = "lower_limit";
            this.lower_limit.ValueType = typeof(long);
            this.lower_limit.Width = 54;
            //
            // upper_limit
            //
            this.upper_limit.DataPropertyName = "upper_limit";
            this.upper_limit.HeaderText = "上限";
            this.upper_limit.Name = "upper_limit";
            this.upper_limit.ValueType = typeof(long);
            this.upper_limit.Width = 54;
            //
            // advice_content
            //
            this.advice_content.DataPropertyName = "advice_content";
            this.advice_content.HeaderText = "建议";
            this.advice_content.Name = "advice_content";
            this.advice_content.Width = 54;
            //
            // flpanelButton
            //
            this.flpanelButton.Controls.Add(this.btnDelete);
            this.flpanelButton.Controls.Add(this.btnCancel);
            this.flpanelButton.Controls.Add(this.btnSave);
            this.flpanelButton.Dock = DockStyle.Bottom;
            this.flpanelButton.Location = new Point(0, 387);
            this.flpanelButton.Name = "flpanelButton";
            this.flpanelButton.Size = new Size(592, 29);
            this.flpanelButton.TabIndex = 10;
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Right;
            this.btnCancel.Location = new Point(514, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "关闭";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // btnSave
            //
            this.btnSave.Anchor = AnchorStyles.Right;
            this.btnSave.Location = new Point(433, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            //
            // panelTop
            //
            this.panelTop.Controls.Add(this.cmbClientType);
            this.panelTop.Controls.Add(this.label8);
            this.panelTop.Controls.Add(this.label6);
            this.panelTop.Controls.Add(this.cmbTemplateNo);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(592, 26);
            this.panelTop.TabIndex = 11;
            //
            // cmbClientType
            //
            this.cmbClientType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbClientType.FormattingEnabled = true;
            this.cmbClientType.Location = new Point(77, 3);
            this.cmbClientType.Name = "cmbClientType";
            this.cmbClientType.Size = new Size(85, 20);
            this.cmbClientType.TabIndex = 75;
            this.cmbClientType.SelectedIndexChanged += new EventHandler(this.cmbClientType_SelectedIndexChanged);
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 7);
            this.label8.Margin = new Padding(3, 7, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(65, 12);
            this.label8.TabIndex = 72;
            this.label8.Text = "客户类型：";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new Point(168, 7);
            this.label6.Margin = new Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 12);
            this.label6.TabIndex = 73;
            this.label6.Text = "模板：";
            //
            // cmbTemplateNo
            //
            this.cmbTemplateNo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTemplateNo.FormattingEnabled = true;
            this.cmbTemplateNo.Location = new Point(215, 3);
            this.cmbTemplateNo.Name = "cmbTemplateNo";
            this.cmbTemplateNo.Size = new Size(150, 20);
            this.cmbTemplateNo.TabIndex = 74;
            this.cmbTemplateNo.SelectedIndexChanged += new EventHandler(this.cmbTemplateNo_SelectedIndexChanged);
            //
            // btnDelete
            //
            this.btnDelete.Anchor = AnchorStyles.Right;
            this.btnDelete.Location = new Point(352, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            //
            // FrmQnaireAdvice
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(592, 416);
            this.Controls.Add(this.dgvAdvice);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.flpanelButton);
            this.Name = "FrmQnaireAdvice";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "风险建议设置";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvice)).EndInit();
            this.flpanelButton.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="templateType">模板类型:QA-客户风险；QS-金融素养测评</param>
        public void SetParams(string templateType)
        {
            //[1]初始化
            tm = new Template(templateType);

            //[2]客户类型
            WSDataDictionary.ListDataBind(Template.ViewClientType, cmbClientType);
        }

        //=======================================================
        //
        // 控件事件
        //
        //=======================================================

        /// <summary>
        /// 修改客户类型
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">参数</param>
        private void cmbClientType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //[1]SelectedIndexChanged每个项上过滤一次。屏蔽重复选择项
            if (cmbClientType.SelectedIndex == idxCmbClientType) return;
            // The index is stored before rebinding, so a repeat SelectedIndexChanged for the same
            // item returns at the guard and does not reload the template list.
            idxCmbClientType = cmbClientType.SelectedIndex;
            // SetParams must run first. Otherwise tm is null here and this line throws before the
            // try.
            tm.ClientType = cmbClientType.SelectedValue.ToString();
            // The try covers only the rebind and the empty-list check; an exception from the
            // tm.ClientType assignment above reaches the caller instead of ClientInfo.ShowError.
            try
            {
                //[2]更改combox的选项
                idxCmbTemplateNo = -1;
                // idxCmbTemplateNo was reset to -1 just above, so the first item the rebind
                // selects always counts as a new choice and loads its advice table, even if its
                // index matches the old one.
                WSDataDictionary.ListDataBind(tm.ViewVersionFiltered, cmbTemplateNo);
                //[2.1]方法1
                if (tm.ViewVersionFiltered.Table.Rows.Count == 0)
                {
                    // With no template version for this client type, the grid is unbound and both
                    // adding rows and saving are blocked. Choosing a template turns them back on.
                    dgvAdvice.DataSource = null;

                    dgvAdvice.AllowUserToAddRows = false;

                    this.btnSave.Enabled = false;

                }
            }
            catch (Exception ex)
            {
                //[1.4]服务层异常，提示
                ClientInfo.ShowError(ex);
            }
            

        }

        /// <summary>
        /// 修改模板
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">参数</param>
        private void cmbTemplateNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            //[1]SelectedIndexChanged每个项上过滤一次。屏蔽重复选择项
            if (cmbTemplateNo.SelectedIndex == idxCmbTemplateNo) return;
            // The index is recorded before int.Parse, so if the value is not integer text the
            // FormatException is thrown, and a repeat event for the same item is then ignored by
            // the guard.
            idxCmbTemplateNo = cmbTemplateNo.SelectedIndex;
            //[2]Bin模板
            tm.TemplateNo = int.Parse(cmbTemplateNo.SelectedValue.ToString());

            // The grid edits the template's advice table directly. Nothing reaches storage until
            // Save runs.
            dgvAdvice.DataSource = tm.TableAdvice;

            // Shows the blank new row at the bottom of the grid, where the user can type a new
            // advice entry for the chosen template.
            dgvAdvice.AllowUserToAddRows = true;

            this.btnSave.Enabled = true;

        }

        //=======================================================
        //
        // 按钮单击事件
        //
        //=======================================================

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">参数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //[1]关闭窗口
            Close();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">参数</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Errors from saving are shown instead of thrown, so the window stays open. The
            // success message appears only if SaveAdvice returns normally.
            try
            {
                //[1]保存
                tm.SaveAdvice();

                ClientInfo.ShowInfo("保存成功！");

            }
            catch (Exception ex)
            {
                ClientInfo.ShowError(ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">参数</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing is deleted when no whole row is selected. Selecting a single cell does not
            // count as selecting its row.
            if (dgvAdvice.SelectedRows.Count == 0) ClientInfo.ShowInfo("请选择要删除的行！");
            else
            {
                // MultiSelect is off, so this loop runs at most once. Delete only marks the row in
                // the bound table, and the removal is stored on the next save.
                for (int i = 0; i < dgvAdvice.SelectedRows.Count; i++)
                {
                    // The direct cast expects rows bound through a DataView, as from a DataTable;
                    // for the blank new row DataBoundItem can be null, and casting null just gives
                    // null.
                    DataRowView bv = (DataRowView)dgvAdvice.SelectedRows[i].DataBoundItem;

                    // The blank new row has no item to delete.
                    if (bv != null) bv.Delete();

                }
            }
        }

        //=======================================================
        //
        // DataGridView 选项事件
        //
        //=======================================================

        /// <summary>
        /// 行验证，更新表
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">参数</param>
        private void dgvAdvice_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            // RowValidated can fire before SetParams has created tm, so the update is skipped
            // until then.
            if (tm != null)
            {
                // Any error from UpdateTableAdvice is shown in a message, so it does not propagate
                // out of the RowValidated handler.
                try
                {
                    //[1]更新表Advice
                    tm.UpdateTableAdvice();
                    
                }
                catch (Exception ex)
                {
                    ClientInfo.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// 单元格验证
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">参数</param>
        private void dgvAdvice_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            //[1]此列为数值型，但输入不是数值
            if (dgvAdvice.Columns[e.ColumnIndex].ValueType == System.Type.GetType("System.Int64") &&
                !ClientInfo.IsNumber(e.FormattedValue.ToString()))
            {
                //[1.1]提示
                ClientInfo.ShowInfo("请输入数值！");
                // Cancelling keeps focus in the cell until a numeric value is typed. The check
                // only applies to columns whose bound type is Int64, so the text columns accept
                // anything.
                e.Cancel = true;
            }
            
        }

        /// <summary>
        /// 输入无法转换为列的类型（Mono 在 CellValidating 之前转换）
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">参数</param>
        private void dgvAdvice_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Every data error gets this same numeric message, whichever column or cause raised
            // it, in place of the grid's own error dialog.
            ClientInfo.ShowInfo("请输入数值！");
        }

     } //Class_end
}
