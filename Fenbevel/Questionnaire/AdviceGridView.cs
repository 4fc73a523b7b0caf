using System;
using System.Data;
using System.Windows.Forms;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// 风险建议表格：在 Mono 上补齐绑定表格的新行处理（Windows 上不改变任何行为）。
    /// Mono 在当前单元格所在的新行上移除新行、提交首个单元格后跳到下一新行、提交新项时再加一行，
    /// 离开行时既不提交也不引发 RowValidated，删除最后一项后光标仍留在已移除的行上。
    /// </summary>
    public class AdviceGridView : DataGridView
    {
        private static readonly bool mono = Type.GetType("Mono.Runtime") != null;
        private bool endingNewRow, cancelling;
        private int target = -1;

        /// <summary>
        /// 进入新行：先离开新行再建新项，新项随即进入编辑，光标回到所点的列
        /// </summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (!mono) { base.OnUserAddedRow(e); return; }
            int column = CurrentCell.ColumnIndex;
            CurrentCell = null;
            base.OnUserAddedRow(e);
            BeginEdit(false);
            EndEdit();
            CurrentCell = Rows[NewRowIndex - 1].Cells[column];
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            endingNewRow = mono && e.RowIndex == NewRowIndex;
            base.OnCellEndEdit(e);
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (!mono) return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            if (cancelling) return false;
            // 新项的首个单元格提交后，光标留在该行
            if (endingNewRow)
            {
                endingNewRow = false;
                if (rowIndex == NewRowIndex) return false;
            }
            // 删除最后一项时 Mono 把光标移到新行并新建一项：光标改到上一行
            if (rowIndex == NewRowIndex && RowBeyondList)
            {
                base.SetCurrentCellAddressCore(rowIndex < 2 ? -1 : columnIndex, rowIndex - 2, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                return false;
            }
            int outer = target;
            target = rowIndex;
            try
            {
                bool moved = base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                // 输入有误时 Mono 会提交当前项
                if (!moved) RemoveSecondRow();
                return moved;
            }
            finally { target = outer; }
        }

        /// <summary>
        /// 离开一行：未填写的新项撤销，其余提交并引发 RowValidated
        /// </summary>
        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            base.OnRowLeave(e);
            DataRowView view = mono && e.RowIndex != target && e.RowIndex < Rows.Count ? Rows[e.RowIndex].DataBoundItem as DataRowView : null;
            if (view == null) return;
            if (view.IsNew && Array.TrueForAll(view.Row.ItemArray, v => v.ToString() == ""))
            {
                cancelling = true;
                view.CancelEdit();
                cancelling = false;
                return;
            }
            bool added = view.IsNew;
            view.EndEdit();
            if (added) RemoveSecondRow();
            OnRowValidated(e);
        }

        /// <summary>
        /// 新项提交后 Mono 为它再加的一行
        /// </summary>
        private void RemoveSecondRow()
        {
            if (RowBeyondList) Rows.RemoveAt(Rows.Count - 2);
        }

        /// <summary>
        /// 表格的数据行多于绑定的列表（Mono 多加的一行，或正在移除的一行）
        /// </summary>
        private bool RowBeyondList
        {
            get { return DataSource != null && Rows.Count - 1 > BindingContext[DataSource, DataMember].Count; }
        }
    }
}
