/*
 * Edits a department's business-type tree held in ParamsData's TbTempBusiType. Choosing a
 * department sets dm.DeptCode and Init rebuilds the tree. Add and Modify switch to edit mode and
 * record the pending operation in opType, and Submit applies it to the table and rebuilds the
 * tree. Delete removes a node's rows together with every row whose code starts with its code. Save
 * sends the table's pending changes for the selected department to the service and then asks
 * ParamsData to refresh.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Fenbevel.Services;
using Fenbevel.Client;
using Fenbevel.OpRisk.Controls;

namespace Fenbevel.OpRisk.ParamsSet
{
    public partial class FrmBusiTypeManage : Form
    {
        /// <summary>
        /// dm holds the in-memory table that is edited; ods supplies only the department list.
        /// </summary>
        ParamsData dm = null;
        private OpDataSet ods = null;

        public FrmBusiTypeManage()
        {
            InitializeComponent();

            dm = new ParamsData();
            ods = new OpDataSet();
            WSDataDictionary.ListDataBind(ods.TbUserDept.DefaultView, cmbDeptCode);
        }

        private void Init()
        {
            try
            {
                // Handlers below cast SelectedNode.Tag to a DataRow and read value and text, so
                // the binding must put rows in Tag. Selecting the first node fires AfterSelect,
                // which fills the text boxes.
                TreeViewDataBind.DataBindAll(tvBusiType, dm.TbTempBusiType, "value", "text", "value", 2, "所有类型");
                tvBusiType.ExpandAll();
                if (tvBusiType.Nodes.Count > 0)
                    tvBusiType.SelectedNode = tvBusiType.Nodes[0];
            }
            catch (Exception ex)
            {
                ClientInfo.ShowError(ex);
            }
        }

        /// <summary>
        /// true is browse mode and false is edit mode. Changing tvBusiType.Enabled fires
        /// tvType_EnabledChanged, which turns the add/modify/delete buttons and the context menu on
        /// or off with it.
        /// </summary>
        private void SetStatus(bool flag)
        {
            tvBusiType.Enabled = flag;
            btnSubmit.Visible = !flag;
            txtValue.Enabled = !flag;
            txtText.Enabled = !flag;
        }

        /// <summary>
        /// Empty until the first Add or Modify; Submit with any other value only rebuilds the tree.
        /// </summary>
        private string opType = "";
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (tvBusiType.SelectedNode == null)
                ClientInfo.ShowInfo("请选择父类型！");
            else
            {
                SetStatus(false);
                // The new child code is derived by ParamsData from the selected node's value.
                txtValue.Text = dm.GetNewBusiType(((DataRow)tvBusiType.SelectedNode.Tag)["value"].ToString());
                txtText.Text = "";
                opType = "add";
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            if (tvBusiType.SelectedNode == null)
                ClientInfo.ShowInfo("请选择要修改的类型！");
            else
            {
                SetStatus(false);
                // The value box is enabled in edit mode, and Submit looks the row up by whatever
                // it holds when Submit is clicked.
                txtValue.Text = ((DataRow)tvBusiType.SelectedNode.Tag)["value"].ToString();
                opType = "modify";
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Runs before the try block, so edit mode ends even when the row change throws.
            SetStatus(true);
            try
            {
                if (opType == "add")
                {
                    // Values are added by position, so they must follow the table's column order:
                    // department code, trimmed value, trimmed text.
                    dm.TbTempBusiType.Rows.Add(cmbDeptCode.SelectedValue.ToString(), txtValue.Text.Trim(), txtText.Text.Trim());
                }
                else if (opType == "modify")
                {
                    // Only the first row with an exactly matching value gets the new text.
                    DataRow[] drs = dm.TbTempBusiType.Select("value = '" + txtValue.Text + "'");
                    if (drs.Length > 0)
                        drs[0]["text"] = txtText.Text.Trim();
                }
                Init();
            }
            catch (Exception ex)
            {
                ClientInfo.ShowError(ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (tvBusiType.SelectedNode == null)
            {
                ClientInfo.ShowInfo("请选择要删除的类型！");
                return;
            }
            DialogResult dr = MessageBox.Show("确定要删除所选类别及子类吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (dr.Equals(DialogResult.OK))
            {
                string value = ((DataRow)tvBusiType.SelectedNode.Tag)["value"].ToString();
                // A prefix match removes the node and its descendants: value "0102" also matches
                // "010201" and "01020103". Delete marks existing rows as deleted, so GetChanges
                // still reports them for Save.
                DataRow[] drs = dm.TbTempBusiType.Select("value like '" + value + "%'");
                for (int i = 0; i < drs.Length; i++)
                {
                    drs[i].Delete();
                }
                Init();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // GetChanges returns null when no row has been added, modified or deleted since
                // the last accept.
                if (dm.TbTempBusiType.GetChanges() == null)
                {
                    ClientInfo.ShowInfo("未做任何修改！");
                    return;
                }
                // The service call takes a DataSet, so a table without one is placed into a new
                // DataSet first.
                if (dm.TbTempBusiType.DataSet == null)
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dm.TbTempBusiType);
                }

                BaseService.service.OpSaveBusiType(cmbDeptCode.SelectedValue.ToString(), dm.TbTempBusiType.DataSet);
                ClientInfo.ShowInfo("保存成功！");
                dm.RefreshBusiType();
            }
            catch (Exception ex)
            {
                ClientInfo.ShowError(ex);
            }
        }

        private void tvType_EnabledChanged(object sender, EventArgs e)
        {
            contextMenuStrip1.Enabled = tvBusiType.Enabled;
            btnAdd.Enabled = tvBusiType.Enabled;
            btnModify.Enabled = tvBusiType.Enabled;
            btnDelete.Enabled = tvBusiType.Enabled;
        }

        private void tvType_AfterSelect(object sender, TreeViewEventArgs e)
        {
            txtValue.Text = ((DataRow)tvBusiType.SelectedNode.Tag)["value"].ToString();
            txtText.Text = ((DataRow)tvBusiType.SelectedNode.Tag)["text"].ToString();
            // An eight-character code is treated as the deepest level, so adding children is
            // disabled for it.
            if (txtValue.Text.Length == 8)
            {
                btnAdd.Enabled = false;
                tsiAdd.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = true;
                tsiAdd.Enabled = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        int idxDeptCode = -1;
        private void cmbDeptCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // idxDeptCode starts at -1, so the first real selection always loads; picking the same
            // index again does nothing.
            if (cmbDeptCode.SelectedIndex == idxDeptCode)
                return;
            idxDeptCode = cmbDeptCode.SelectedIndex;
            dm.DeptCode = cmbDeptCode.SelectedValue.ToString();
            Init();
        }
    }
}
