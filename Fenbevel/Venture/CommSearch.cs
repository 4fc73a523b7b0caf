/*
 * Builds a query screen from a function definition that the service returns. SetFunctionId adds a
 * caption and text box for each input parameter, a grid column for each output field and, if
 * AddMenu ran first, a toolbar button for each operation. SetParent must come before AddMenu and
 * the close button, because both use the host form; it also hooks a first search to the form's
 * Shown event. Each search sends the box names and trimmed texts, rebuilds the columns from the
 * returned definition, binds the result table and raises PageDataBinded. The shared InterFaceFunc
 * is handed to event handlers and to operation forms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Fenbevel.Client;
using Fenbevel.Services;

namespace Fenbevel.Venture
{
    /// <summary>
    /// 通用查询：按服务端的功能定义显示查询条件、结果表格及操作菜单
    /// </summary>
    public class CommSearch : UserControl
    {
        #region Components
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel pnlInput;
        private Button btnSearch;
        private Button btnCancel;
        private DataGridView dgvResult;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlInput = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.pnlInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInput
            // 
            this.pnlInput.AutoSize = true;
            this.pnlInput.Controls.Add(this.btnSearch);
            this.pnlInput.Controls.Add(this.btnCancel);
            this.pnlInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInput.Location = new System.Drawing.Point(0, 0);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(600, 29);
            this.pnlInput.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "关闭";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.AutoGenerateColumns = false;
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.MultiSelect = false;
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.TabIndex = 1;
            // 
            // CommSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.pnlInput);
            this.Name = "CommSearch";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.pnlInput.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Handlers get the control and the current function, so after binding they can reach the
        /// grid and the output definitions through func.
        /// </summary>
        public delegate void PageDataBindedEventHandler(CommSearch sender, InterFaceFunc infc);

        /// <summary>
        /// 结果绑定到表格之后触发
        /// </summary>
        public event PageDataBindedEventHandler PageDataBinded;

        /// <summary>
        /// Host form, set by SetParent; AddMenu and btnCancel_Click dereference it, so both need
        /// SetParent to have run first.
        /// </summary>
        private Form parent;
        /// <summary>
        /// Stays null until AddMenu; SetFunctionId adds operation buttons only when it is set.
        /// </summary>
        private ToolStrip menu;
        /// <summary>
        /// Single instance for the control's lifetime: the constructor sets its grid, SetFunctionId
        /// sets id and name, and each SetOutput replaces its output array.
        /// </summary>
        private readonly InterFaceFunc func = new InterFaceFunc();
        /// <summary>
        /// One box per input row, in definition order; the Name of each box is the parameter name
        /// sent with a search. SetFunctionId only appends, so calling it twice sends every
        /// parameter twice.
        /// </summary>
        private readonly List<TextBox> inputs = new List<TextBox>();

        public CommSearch()
        {
            InitializeComponent();
            func.datagrid = dgvResult;
        }

        public bool AddAreaVisual { get; set; }
        public bool AssistantAreaVisual { get; set; }
        public bool InputAreaVisual
        {
            get { return pnlInput.Visible; }
            set { pnlInput.Visible = value; }
        }
        public int PageCurIndex { get; set; }

        /// <summary>
        /// 挂到宿主窗体，窗体显示时查询一次
        /// </summary>
        public void SetParent(Form parent)
        {
            this.parent = parent;
            // The first query runs when the form is first shown, using whatever function has been
            // set by then.
            parent.Shown += new EventHandler(this.btnSearch_Click);
        }

        /// <summary>
        /// 在宿主窗体上放操作菜单，SetFunctionId 时填入功能的操作
        /// </summary>
        public void AddMenu()
        {
            menu = new ToolStrip();
            menu.GripStyle = ToolStripGripStyle.Hidden;
            parent.Controls.Add(menu);
        }

        public void SetFunctionId(string functionId)
        {
            try
            {
                // One call returns all four definition tables, which are read by name. A missing
                // function row makes Rows[0] throw, and the catch below shows the error.
                DataSet ds = BaseService.service.GetInterFace(functionId);
                func.FunctionId = functionId;
                func.FunctionName = ds.Tables["tb_function"].Rows[0]["function_name"].ToString();
                // Columns are built before any search, so the empty grid already shows its
                // headers.
                SetOutput(ds.Tables["TB_RESULT_OUTPUT_CONTROL"]);
                foreach (DataRow dr in ds.Tables["tb_function_input"].Rows)
                {
                    Label label = new Label();
                    label.AutoSize = true;
                    label.Margin = new Padding(3, 8, 0, 0);
                    label.Text = dr["caption"].ToString() + "：";
                    TextBox txt = new TextBox();
                    // The box Name carries param_name; btnSearch_Click sends it as the parameter
                    // name.
                    txt.Name = dr["param_name"].ToString();
                    inputs.Add(txt);
                    pnlInput.Controls.Add(label);
                    pnlInput.Controls.Add(txt);
                }
                // Moves both buttons behind the new fields. With two inputs the order [search,
                // cancel, l1, t1, l2, t2] becomes [cancel, l1, t1, l2, t2, search] and then [l1,
                // t1, l2, t2, search, cancel].
                pnlInput.Controls.SetChildIndex(btnSearch, pnlInput.Controls.Count - 1);
                pnlInput.Controls.SetChildIndex(btnCancel, pnlInput.Controls.Count - 1);
                if (menu != null)
                {
                    foreach (DataRow dr in ds.Tables["tb_function_operation"].Rows)
                    {
                        ToolStripButton item = new ToolStripButton(dr["caption"].ToString());
                        // The whole definition row rides on the button, so operation_Click can
                        // read form_name, args and need_row from it.
                        item.Tag = dr;
                        item.Click += new EventHandler(this.operation_Click);
                        menu.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure partway through leaves whatever was already set, such as the name or
                // the first input boxes.
                ClientInfo.ShowError(ex);
            }
        }

        public InterFaceFunc GetCurFunc()
        {
            return func;
        }

        public void ShowCancelButton()
        {
            btnCancel.Visible = true;
        }

        /// <summary>
        /// 按输出列定义重建表格列，列序号与 output 一致
        /// </summary>
        private void SetOutput(DataTable outputControl)
        {
            // The array index of each output definition equals the index of its grid column.
            func.output = new OutputCol[outputControl.Rows.Count];
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            for (int i = 0; i < outputControl.Rows.Count; i++)
            {
                func.output[i] = new OutputCol(outputControl.Rows[i]);
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                // Name and DataPropertyName are both the field name, so binding fills the column,
                // and Cells[field] in operation_Click finds it. With AutoGenerateColumns off, only
                // defined fields appear.
                col.Name = func.output[i].FIELD_NAME;
                col.DataPropertyName = func.output[i].FIELD_NAME;
                col.HeaderText = func.output[i].CAPTION;
                // A hidden column is still bound, so its value can still be used in operation
                // arguments.
                col.Visible = func.output[i].Visible;
                dgvResult.Columns.Add(col);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Parallel arrays: names[i] belongs to values[i], in the order the boxes were
                // added.
                string[] names = new string[inputs.Count];
                string[] values = new string[inputs.Count];
                for (int i = 0; i < inputs.Count; i++)
                {
                    names[i] = inputs[i].Name;
                    values[i] = inputs[i].Text.Trim();
                }
                DataSet ds = BaseService.service.GetSearchResult(func.FunctionId, names, values);
                // The columns are rebuilt from the definition that comes back with the result,
                // which can differ from the one loaded by SetFunctionId.
                SetOutput(ds.Tables["TB_RESULT_OUTPUT_CONTROL"]);
                dgvResult.DataSource = ds.Tables["tb_result"].DefaultView;
                // Raised only after a successful bind; a failed search skips it.
                if (PageDataBinded != null)
                    PageDataBinded(this, func);
            }
            catch (Exception ex)
            {
                ClientInfo.ShowError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            parent.Close();
        }

        /// <summary>
        /// 操作：建立定义中的窗体，按参数调用 SetParams，需要选中行时再传入当前功能；确定后重新查询
        /// </summary>
        private void operation_Click(object sender, EventArgs e)
        {
            DataRow op = (DataRow)((ToolStripItem)sender).Tag;
            bool needRow = op["need_row"].ToString() == "1";
            // With full-row selection and MultiSelect off, this is the one selected row, or null
            // when nothing is selected.
            DataGridViewRow row = dgvResult.SelectedCells.Count > 0 ? dgvResult.Rows[dgvResult.SelectedCells[0].RowIndex] : null;
            if (needRow && row == null)
            {
                ClientInfo.ShowInfo("请选择一条记录！");
                return;
            }
            try
            {
                // Each {column} in args becomes that column's value in the selected row. For
                // example, "{report_id},edit" with report_id 42 gives "42,edit". A placeholder
                // with no row selected, or with a null cell value, throws and is shown by the
                // catch.
                string args = Regex.Replace(op["args"].ToString(), @"\{(\w+)\}", m => row.Cells[m.Groups[1].Value].Value.ToString());
                // Every value is a string; empty args still yields one element, "".
                object[] values = args.Split(',');
                // The form type is looked up by full name in this assembly only; an unknown name
                // throws.
                Type type = typeof(CommSearch).Assembly.GetType(op["form_name"].ToString(), true);
                Form frm = (Form)Activator.CreateInstance(type);
                foreach (MethodInfo mi in type.GetMethods())
                {
                    // Calls every public SetParams whose parameter count matches and whose first
                    // parameter is a string; if a later parameter has another type, Invoke throws.
                    if (mi.Name == "SetParams" && mi.GetParameters().Length == values.Length && mi.GetParameters()[0].ParameterType == typeof(string))
                        mi.Invoke(frm, values);
                }
                // Runs after the string overloads. If the form has no SetParams(InterFaceFunc),
                // GetMethod returns null and the call throws.
                if (needRow)
                    type.GetMethod("SetParams", new Type[] { typeof(InterFaceFunc) }).Invoke(frm, new object[] { func });
                // After OK, the search repeats with the same inputs so the grid reflects what the
                // form changed.
                if (frm.ShowDialog() == DialogResult.OK)
                    btnSearch_Click(null, null);
            }
            catch (Exception ex)
            {
                // Methods called through reflection, and constructors run by Activator, wrap their
                // exceptions in TargetInvocationException, so the inner exception is the one
                // shown.
                ClientInfo.ShowError(ex is TargetInvocationException ? ex.InnerException : ex);
            }
        }
    }
}
