/*
 * User control that shows a checkbox tree inline, next to a side button, and remembers its binding
 * so the button can rebuild the same tree in a FrmTreeListDialog pop-up. Checked state is
 * exchanged as the string lists that TreeViewDataBind builds and reads with idCol. DataBind or
 * DataBindAll must therefore run before SetStatus, GetValues or the button. The display flags only
 * record a value and invalidate; the Paint handler applies them to the inner tree.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;

namespace Fenbevel.OpRisk.Controls {
    public partial class TreeViewFull : UserControl {
        private bool showButton = true;
        private bool showCheckBoxes = true;
        private bool scrollable = false;
        private bool enabled = true;

        
        /// <summary>
        /// Kept only so btnShow can replay the binding into the pop-up.
        /// </summary>
        private DataTable dtSource;
        private string idCol;
        private string txtCol;
        private string lvCol;
        private int lvStep;
        private string filterExp;

        public TreeViewFull() {
            InitializeComponent();
        }

        public void DataBind(DataTable dtSource, string idCol, string txtCol, string lvCol, int lvStep) {
            DataBind(dtSource, idCol, txtCol, lvCol, lvStep, "");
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

        /// <summary>
        /// Does not touch filterExp. The pop-up opened by btnShow binds with whatever filter was
        /// stored last, through DataBind rather than DataBindAll.
        /// </summary>
        public void DataBindAll(DataTable dtSource, string idCol, string txtCol, string lvCol, int lvStep, string textAll) {
            this.dtSource = dtSource;
            this.idCol = idCol;
            this.txtCol = txtCol;
            this.lvCol = lvCol;
            this.lvStep = lvStep;
            TreeViewDataBind.DataBindAll(this.treeView, dtSource, idCol, txtCol, lvCol, lvStep, textAll);
        }

        [DefaultValue(true)]
        public bool ShowButton {
            get { return showButton; }
            set {
                showButton = value;
                this.Invalidate();
            }
        }

        [DefaultValue(true)]
        public bool ShowCheckBoxes {
            get { return showCheckBoxes; }
            set {
                showCheckBoxes = value;
                this.Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool Scrollable {
            get { return scrollable; }
            set {
                scrollable = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Order matters. The pop-up is bound before SetStatus so its idCol is set, and it is
        /// pre-checked with this tree's current values. It receives TreeViewFull before Show so it
        /// knows whether to accept changes. The point (-2,-2) places it two pixels up and left of
        /// the tree's top-left corner on screen. Show is modeless, so this returns at once.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e) {
            treeView.Focus();
            FrmTreeListDialog dlg = new FrmTreeListDialog();
            dlg.Owner = this.ParentForm;
            dlg.DataBind(this.dtSource, idCol, txtCol, lvCol, lvStep, filterExp);
            dlg.SetStatus(this.GetValues());
            dlg.Location = treeView.PointToScreen(new Point(-2, -2));
            dlg.TreeViewFull = this;
            dlg.Show();
        }

        public void SetStatus(string valuesList) {
            TreeViewDataBind.SetStatus(this.treeView, valuesList, idCol);
        }

        public string GetValues() {
            return TreeViewDataBind.GetValues(this.treeView, idCol);
        }

        public string GetTexts() {
            return TreeViewDataBind.GetTexts(this.treeView, txtCol);
        }

        /// <summary>
        /// Runs on every repaint, so the tree is fully re-expanded each time.
        /// </summary>
        private void TreeViewFull_Paint(object sender, PaintEventArgs e) {
            panelButton.Visible = this.ShowButton;
            treeView.CheckBoxes = showCheckBoxes;
            treeView.Scrollable = scrollable;
            treeView.ExpandAll();
        }

        /// <summary>
        /// This property hides Control.Enabled rather than overriding it, so only code holding a
        /// TreeViewFull reference reaches it, as OpRisk.SetControlsEnable does by casting. It
        /// disables only the inner tree; btnShow still opens the pop-up, which then ignores
        /// changes.
        /// </summary>
        public bool Enabled {
            set {
                enabled = value;
                treeView.Enabled = enabled;
            }
            get { return enabled; }
        }
    }
}
