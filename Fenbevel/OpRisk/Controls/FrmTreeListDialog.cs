/*
 * Borderless, top-most pop-up that shows a checkbox tree for a TreeViewFull and writes the checked
 * ids back into it. The owner calls DataBind, then SetStatus, then sets TreeViewFull before Show.
 * DataBind stores idCol, which SetStatus and GetValues need. OK pushes GetValues into the owner's
 * SetStatus and closes; the close buttons and loss of activation just close.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Fenbevel.OpRisk.Controls {
    public partial class FrmTreeListDialog : Form {
        private TreeViewFull tvf;
        private DataTable dtSource;
        private string idCol;
        private string txtCol;
        private string lvCol;
        private int lvStep;
        private string filterExp;
        /// <summary>
        /// Captured once when TreeViewFull is assigned, so later changes to the owner's Enabled are
        /// not seen here.
        /// </summary>
        private bool canChecked;

        public FrmTreeListDialog() {
            InitializeComponent();
        }

        public TreeViewFull TreeViewFull {
            set { 
                tvf = value;
                canChecked = tvf.Enabled;
                // The node-click handler is attached only for a disabled owner, whose OK tool
                // button is also hidden.
                if(!canChecked) treeView.NodeMouseClick+=new TreeNodeMouseClickEventHandler(treeView_NodeMouseClick);
                toolStripButtonOk.Visible = tvf.Enabled;
            }
            get { return tvf; }
        }

        public void DataBind(DataTable dtSource, string idCol, string txtCol, string lvCol, int lvStep, string filterExp) {
            this.dtSource = dtSource;
            this.idCol = idCol;
            this.txtCol = txtCol;
            this.lvCol = lvCol;
            this.lvStep = lvStep;
            this.filterExp = filterExp;
            TreeViewDataBind.DataBind(this.treeView, dtSource, idCol, txtCol, lvCol, lvStep, filterExp);
        }

        public void SetStatus(string valuesList) {
            TreeViewDataBind.SetStatus(this.treeView, valuesList, idCol);
        }

        public string GetValues() {
            return TreeViewDataBind.GetValues(this.treeView, idCol);
        }

        /// <summary>
        /// Both tool buttons route into the form buttons' handlers, so each action has a single
        /// code path.
        /// </summary>
        private void toolStripButtonClose_Click(object sender, EventArgs e) {
            btnClose_Click(this.btnClose, e);
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void toolStripButtonOk_Click(object sender, EventArgs e) {
            btnOk_Click(this.btnOk, e);
        }

        /// <summary>
        /// Requires TreeViewFull to be set, because the checked ids are pushed to the owner before
        /// the pop-up closes; a disabled owner gets nothing back, also when Enter presses OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            if (canChecked) this.tvf.SetStatus(this.GetValues());
            this.Close();
        }

        /// <summary>
        /// Switching to any other window closes the pop-up without pushing values back.
        /// </summary>
        private void FrmTreeListDialog_Deactivate(object sender, EventArgs e) {
            btnClose_Click(this.btnClose, e);
        }

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            e.Node.Checked = !e.Node.Checked;
        }
    }
}
