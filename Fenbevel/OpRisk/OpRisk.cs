/*
 * Maps a grid row onto a container's input controls and switches those controls between editable
 * and view-only. FillControlsData uses the same Tag convention as Controllable.InitRptTable: each
 * control's Tag names a grid column. Both methods visit only the container's direct children.
 */
using System;
using System.Windows.Forms;
using Fenbevel.OpRisk.Controls;
using Fenbevel.Client;
using Fenbevel.Common;

namespace Fenbevel.OpRisk {
    /// <summary>
    /// 操作风险管理模块相关转用处理
    /// </summary>
    public class OpRisk {
        /// <summary>
        /// A null row leaves every control unchanged, and a tagged control whose column is absent
        /// from the row's grid is skipped.
        /// </summary>
        public static void FillControlsData(Control Container, DataGridViewRow dgvr) {
            if (dgvr != null) {
                foreach (Control ctl in Container.Controls) {
                    if (ctl is TextBox) {
                        TextBox txt = (TextBox)ctl;
                        if (txt.Tag == null) continue;
                        string strValue = txt.Tag.ToString();
                        if (dgvr.DataGridView.Columns.Contains(strValue))
                            txt.Text = dgvr.Cells[strValue].Value.ToString();
                    } else if (ctl is ComboBox) {
                        ComboBox cb = (ComboBox)ctl;
                        if (cb.Tag == null) continue;
                        string strValue = cb.Tag.ToString();
                        if (dgvr.DataGridView.Columns.Contains(strValue)) {
                            // Selection is tried by value first. When that finds no item,
                            // SelectedValue reads null and the cell text goes to FindString, which
                            // selects the first item whose text starts with it, or index -1 when
                            // none does.
                            cb.SelectedValue = dgvr.Cells[strValue].Value;
                            if (cb.SelectedValue == null)
                                cb.SelectedIndex = cb.FindString(dgvr.Cells[strValue].Value.ToString());
                        }
                    } else if (ctl is DateTimePicker) {
                        DateTimePicker dtp = (DateTimePicker)ctl;
                        if (dtp.Tag == null) continue;
                        string strValue = dtp.Tag.ToString();
                        if (dgvr.DataGridView.Columns.Contains(strValue))
                            if (dgvr.Cells[strValue].Value.ToString().Length > 0) {
                                dtp.Checked = true;
                                dtp.Value = ClientInfo.StrToDateTime(dgvr.Cells[strValue].Value.ToString().PadRight(8,'1'));
                            }
                    } else if (ctl is CheckBox) {
                        CheckBox cb = (CheckBox)ctl;
                        if (cb.Tag == null) continue;
                        string strValue = cb.Tag.ToString();
                        if (dgvr.DataGridView.Columns.Contains(strValue))
                            cb.Checked = (dgvr.Cells[strValue].Value.ToString()=="1");
                    } else if (ctl is RadioButtonGroup) {
                        RadioButtonGroup rbg = (RadioButtonGroup)ctl;
                        if (rbg.Tag == null) continue;
                        string strValue = rbg.Tag.ToString();
                        if (dgvr.DataGridView.Columns.Contains(strValue))
                            rbg.Value = dgvr.Cells[strValue].Value.ToString();
                    } else if (ctl is TreeViewFull) {
                        TreeViewFull tvv = (TreeViewFull)ctl;
                        if (tvv.Tag == null) continue;
                        string strValue = tvv.Tag.ToString();
                        if (dgvr.DataGridView.Columns.Contains(strValue))
                            tvv.SetStatus(dgvr.Cells[strValue].Value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Applies to every direct child of the listed types, tagged or not. Text boxes become
        /// read-only instead of disabled, so their text stays selectable. FileManage receives the
        /// inverse flag as ViewOnly.
        /// </summary>
        public static void SetControlsEnable(Control Container, bool flag) {
            foreach (Control ctl in Container.Controls) {
                if (ctl is TextBox) {
                    TextBox txt = (TextBox)ctl;
                    txt.ReadOnly = !flag;
                } else if (ctl is ComboBox) {
                    ctl.Enabled = flag;
                } else if (ctl is DateTimePicker) {
                    ctl.Enabled = flag;
                } else if (ctl is CheckBox) {
                    ctl.Enabled = flag;
                } else if (ctl is RadioButtonGroup) {
                    ctl.Enabled = flag;
                } else if (ctl is TreeViewFull) {
                    TreeViewFull tvv = (TreeViewFull)ctl;
                    tvv.Enabled = flag;
                } else if (ctl is FileManage) {
                    FileManage fm = (FileManage)ctl;
                    fm.ViewOnly = !flag;
                }
            }
        }
    }
}
