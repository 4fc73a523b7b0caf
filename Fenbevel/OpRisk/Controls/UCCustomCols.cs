/*
 * Builds a form of custom fields at run time from a table of field definitions, and reads their
 * contents back as two parallel strings. SetDataSource creates one label and one input per
 * definition row, tags each input with the row's col_name and keeps it in inputs. Fields and
 * Values then walk that list in the same order, so the n-th name matches the n-th value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Fenbevel.Client;
using Fenbevel.Services;

namespace Fenbevel.OpRisk.Controls
{
    /// <summary>
    /// 自定义字段：每个字段一个标题和一个以列名为 Tag 的输入控件。
    /// col_type：text 文本、dic 字典下拉、date 日期、check 复选、radio 是否、dept 部门树
    /// </summary>
    public class UCCustomCols : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tbpnl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbpnl = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tbpnl
            // 
            this.tbpnl.AutoSize = true;
            this.tbpnl.ColumnCount = 2;
            this.tbpnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tbpnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tbpnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbpnl.Location = new System.Drawing.Point(0, 0);
            this.tbpnl.Name = "tbpnl";
            this.tbpnl.Size = new System.Drawing.Size(540, 10);
            this.tbpnl.TabIndex = 0;
            // 
            // UCCustomCols
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbpnl);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "UCCustomCols";
            this.Size = new System.Drawing.Size(540, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Inputs in creation order; Fields, Values and RowCounts all read from it.
        /// </summary>
        private readonly List<Control> inputs = new List<Control>();

        public UCCustomCols()
        {
            InitializeComponent();
        }

        public Control Tbpnl
        {
            get { return tbpnl; }
        }

        public int RowCounts
        {
            get { return inputs.Count; }
        }

        /// <summary>
        /// Expects columns col_type, col_name and col_text, plus dic_code for 'dic' rows.
        /// </summary>
        public void SetDataSource(DataTable cols)
        {
            tbpnl.RowCount = cols.Rows.Count;
            foreach (DataRow dr in cols.Rows)
            {
                Control ctl;
                switch (dr["col_type"].ToString())
                {
                    case "dic":
                        ComboBox cmb = new ComboBox();
                        cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                        // 未显示的分页上也立即绑定，以便设置和读取 SelectedValue
                        cmb.BindingContext = new BindingContext();
                        DataDictionaryBuilder.Build().DataBind(dr["dic_code"].ToString(), cmb);
                        ctl = cmb;
                        break;
                    case "date":
                        DateTimePicker dtp = new DateTimePicker();
                        // The check box stands for "no date": when it is unchecked, Values gives
                        // '' instead of the shown date.
                        dtp.ShowCheckBox = true;
                        dtp.Checked = false;
                        ctl = dtp;
                        break;
                    case "check":
                        ctl = new CheckBox();
                        break;
                    case "radio":
                        RadioButtonGroup rbg = new RadioButtonGroup();
                        // Starts at "no", so an untouched field reads "0" rather than "".
                        rbg.Value = "0";
                        ctl = rbg;
                        break;
                    case "dept":
                        OpDataSet ods = new OpDataSet();
                        TreeViewFull tvf = new TreeViewFull();
                        tvf.Height = 80;
                        // Departments nest by 2-character steps of dept_level.
                        tvf.DataBind(ods.TbDept, "dept_code", "dept_name", "dept_level", 2, ods.filterHappenUnit);
                        ctl = tvf;
                        break;
                    default:
                        // Covers 'text' and any unrecognised col_type.
                        ctl = new TextBox();
                        break;
                }
                // The column name travels in Tag, and Fields reads it back.
                ctl.Tag = dr["col_name"].ToString();
                ctl.Width = 380;
                Label label = new Label();
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Right;
                label.Text = dr["col_text"].ToString() + "：";
                // The two columns fill left to right, so adding the label and then the input puts
                // each field on its own row, label on the left.
                tbpnl.Controls.Add(label);
                tbpnl.Controls.Add(ctl);
                inputs.Add(ctl);
            }
        }

        /// <summary>
        /// 字段名，逗号分隔
        /// </summary>
        public string Fields
        {
            get
            {
                List<string> list = new List<string>();
                foreach (Control ctl in inputs) list.Add(ctl.Tag.ToString());
                return string.Join(",", list.ToArray());
            }
        }

        /// <summary>
        /// 字段值，与 Fields 同序，以制表符分隔
        /// </summary>
        public string Values
        {
            get
            {
                List<string> list = new List<string>();
                foreach (Control ctl in inputs)
                {
                    // A combo with no selection yields '', since Convert.ToString of null is
                    // empty.
                    if (ctl is ComboBox)
                        list.Add(Convert.ToString(((ComboBox)ctl).SelectedValue));
                    else if (ctl is DateTimePicker)
                        list.Add(((DateTimePicker)ctl).Checked ? ClientInfo.DateFormat(((DateTimePicker)ctl).Value) : "");
                    else if (ctl is CheckBox)
                        list.Add(((CheckBox)ctl).Checked ? "1" : "0");
                    else if (ctl is RadioButtonGroup)
                        list.Add(((RadioButtonGroup)ctl).Value);
                    else if (ctl is TreeViewFull)
                        list.Add(((TreeViewFull)ctl).GetValues());
                    else
                        list.Add(ctl.Text.Trim());
                }
                // Tabs separate the values because a dept field's value is already comma-joined:
                // fields "dept,flag" give values like "01,0102" + tab + "1".
                return string.Join("\t", list.ToArray());
            }
        }
    }
}
