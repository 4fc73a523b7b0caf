/*
 * Exercises the parameter screens against their stored data. FrmDeptManage moves departments
 * between the list and the tree and saves their levels. FrmBusiTypeManage adds, renames and
 * deletes business types per department. TreeViewFull pops up FrmTreeListDialog to check
 * departments, and the cached report class creates its report. Find and Pick locate entries by
 * displayed text, so the tests rely on the department and type names already in the data. Each
 * data-changing test ends by saving the affected rows back to the state it checks at the end.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Fenbevel.OpRisk;
using Fenbevel.OpRisk.Controls;
using Fenbevel.OpRisk.ParamsSet;
using Fenbevel.OpRisk.Reports;
using Xunit;

namespace Fenbevel.Tests
{
    /// <summary>
    /// Department levels, business types, the department tree picker and the report classes.
    /// </summary>
    public class ParamsTests : UiTest
    {
        /// <summary>
        /// Depth-first search that returns the first node in tree order whose text matches, or null
        /// when none does.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text) return n;
                TreeNode found = Find(n.Nodes, text);
                if (found != null) return found;
            }
            return null;
        }

        static void Pick(ListBox list, string text)
        {
            // Single throws unless exactly one list row shows that text, so a duplicate or missing
            // name fails the test here.
            list.SelectedItem = list.Items.Cast<DataRowView>().Single(r => r["text"].ToString() == text);
        }

        [Fact]
        public void DepartmentMovesIntoTheTreeAndOutWithItsSubtreeAndLevelsAreSaved()
        {
            FrmDeptManage f = new FrmDeptManage();
            f.Show();
            TreeView tv = Ui.Get<TreeView>(f, "tv");
            ListBox list = Ui.Get<ListBox>(f, "lstDept");
            Assert.Equal("所有部门", tv.Nodes[0].Text);

            tv.SelectedNode = Find(tv.Nodes, "总行");
            Pick(list, "营业部");
            // btnLeft moves the picked list department under the selected tree node.
            Ui.Click(f, "btnLeft");
            tv.SelectedNode = Find(tv.Nodes, "营业部");
            Pick(list, "计划财务部");
            // The keypress handler is called directly with the digit 2. It is expected to place
            // the picked department under the selected node with level 010301 and to drop it from
            // the list.
            Ui.Call(f, "lstDept_KeyPress", list, new KeyPressEventArgs('2'));
            Assert.Equal("010301", ((DataRow)Find(tv.Nodes, "计划财务部").Tag)["dept_level"]);
            Assert.DoesNotContain("营业部", list.Items.Cast<DataRowView>().Select(r => r["text"].ToString()));

            // Reset discards the unsaved moves, so the department is no longer anywhere in the
            // tree.
            Ui.Click(f, "btnReset");
            Assert.Null(Find(Ui.Get<TreeView>(f, "tv").Nodes, "营业部"));

            tv.SelectedNode = Find(tv.Nodes, "总行");
            Pick(list, "营业部");
            Ui.Click(f, "btnLeft");
            tv.SelectedNode = Find(tv.Nodes, "营业部");
            Pick(list, "计划财务部");
            Ui.Click(f, "btnLeft");
            // Here the moves are made by button only; saving stores both levels.
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));
            f.Close();

            // A fresh form reloads from the database, so the parent relation here proves the save.
            f = new FrmDeptManage();
            f.Show();
            tv = Ui.Get<TreeView>(f, "tv");
            Assert.Equal("营业部", Find(tv.Nodes, "计划财务部").Parent.Text);
            tv.SelectedNode = Find(tv.Nodes, "营业部");
            // btnRight takes the selected node out together with its subtree, so the child leaves
            // the tree too.
            Ui.Click(f, "btnRight");
            Assert.Null(Find(tv.Nodes, "计划财务部"));
            Ui.Answering(() => Ui.Click(f, "btnSave"));
            f.Close();
            DataTable depts = new ParamsData().TbDeptTemp;
            // After saving, both departments have an empty level, the same as when they sat in the
            // list.
            Assert.Equal("", depts.Select("dept_name = '营业部'")[0]["dept_level"]);
            Assert.Equal("", depts.Select("dept_name = '计划财务部'")[0]["dept_level"]);
        }

        [Fact]
        public void BusinessTypesAreAddedRenamedDeletedWithChildrenAndSaved()
        {
            FrmBusiTypeManage f = new FrmBusiTypeManage();
            f.Show();
            ComboBox dept = Ui.Get<ComboBox>(f, "cmbDeptCode");
            dept.SelectedValue = "02";
            TreeView tv = Ui.Get<TreeView>(f, "tvBusiType");
            Assert.Equal("所有类型", tv.Nodes[0].Text);
            // Saving with no edits only reports that nothing changed.
            Assert.Equal("未做任何修改！", Ui.Box(() => Ui.Click(f, "btnSave")));

            string name = "类型" + Guid.NewGuid().ToString("N").Substring(0, 6);
            tv.SelectedNode = tv.Nodes[0];
            Ui.Click(f, "btnAdd");
            // Under the root, where 01 already exists, the proposed value is the next code, 02.
            // Under that new node it is the parent value plus 01, giving 0201, so codes grow two
            // digits per level.
            Assert.Equal("02", Ui.Get<TextBox>(f, "txtValue").Text);
            Ui.Get<TextBox>(f, "txtText").Text = name;
            Ui.Click(f, "btnSubmit");
            tv.SelectedNode = Find(tv.Nodes, name);
            Ui.Click(f, "btnAdd");
            Assert.Equal("0201", Ui.Get<TextBox>(f, "txtValue").Text);
            Ui.Get<TextBox>(f, "txtText").Text = name + "子";
            Ui.Click(f, "btnSubmit");
            tv.SelectedNode = Find(tv.Nodes, "风险监测");
            Ui.Click(f, "btnModify");
            Ui.Get<TextBox>(f, "txtText").Text = "风险监测与报告";
            Ui.Click(f, "btnSubmit");
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));

            // Reads department 02's saved types ordered by value, each as value followed by text,
            // for example 0201 plus the child's name.
            Func<string[]> saved = () => new ParamsData().TbBusiTypeBase.Select("dept_code = '02'", "value").Select(r => r["value"] + r["text"].ToString()).ToArray();
            Assert.Equal(new[] { "01风险监测与报告", "02" + name, "0201" + name + "子" }, saved());

            tv.SelectedNode = Find(tv.Nodes, name);
            // Deleting a type removes its children from the tree as well.
            Ui.Answering(() => Ui.Click(f, "btnDelete"));
            Assert.Null(Find(tv.Nodes, name + "子"));
            Ui.Answering(() => Ui.Click(f, "btnSave"));
            Assert.Equal(new[] { "01风险监测与报告" }, saved());
            // The rename is undone and saved, so the next run starts from the original name.
            tv.SelectedNode = Find(tv.Nodes, "风险监测与报告");
            Ui.Click(f, "btnModify");
            Ui.Get<TextBox>(f, "txtText").Text = "风险监测";
            Ui.Click(f, "btnSubmit");
            Ui.Answering(() => Ui.Click(f, "btnSave"));
            f.Close();
        }

        [Fact]
        public void TreePickerPopsUpChecksNodesAndWritesBackOnOkOnlyWhenEnabled()
        {
            Form host = new Form();
            TreeViewFull tvf = new TreeViewFull();
            host.Controls.Add(tvf);
            host.Show();
            OpDataSet ods = new OpDataSet();
            // SetStatus checks the node with code 02, and GetValues and GetTexts read the checked
            // codes and names back.
            tvf.DataBind(ods.TbDept, "dept_code", "dept_name", "dept_level", 2, ods.filterHappenUnit);
            tvf.SetStatus("02");
            Assert.Equal("02", tvf.GetValues());
            Assert.Equal("风险管理部", tvf.GetTexts());

            Ui.Click(tvf, "btnShow");
            // Single fails if a dialog from an earlier step is still open, which is why each one
            // is closed before the next is shown.
            FrmTreeListDialog dlg = Application.OpenForms.OfType<FrmTreeListDialog>().Single();
            Assert.True(Ui.Get<ToolStripButton>(dlg, "toolStripButtonOk").Visible);
            Find(Ui.Get<TreeView>(dlg, "treeView").Nodes, "信贷部").Checked = true;
            Ui.Get<ToolStripButton>(dlg, "toolStripButtonOk").PerformClick();
            // Checking a second node and pressing OK writes the codes back joined by a comma.
            Assert.Equal("02,03", tvf.GetValues());

            // While the picker is disabled the dialog hides OK. Enter is then sent through
            // ProcessDialogKey, and the unchecked node must not reach the value, which stays
            // 02,03.
            tvf.Enabled = false;
            Ui.Click(tvf, "btnShow");
            dlg = Application.OpenForms.OfType<FrmTreeListDialog>().Single();
            Assert.False(Ui.Get<ToolStripButton>(dlg, "toolStripButtonOk").Visible);
            Find(Ui.Get<TreeView>(dlg, "treeView").Nodes, "信贷部").Checked = false;
            dlg.ActiveControl = Ui.Get<TreeView>(dlg, "treeView");
            Ui.Call(dlg, "ProcessDialogKey", Keys.Enter);
            Assert.Equal("02,03", tvf.GetValues());
            dlg.Close();
            host.Close();
        }

        [Fact]
        public void CachedReportCreatesASitedInstantReport()
        {
            // The cached wrapper's CreateReport must return the concrete report class. That report
            // shares the wrapper's Site, has its detail section, and carries the embedded .rpt
            // resource name.
            CachedCryRptInstantReport cached = new CachedCryRptInstantReport();
            CryRptInstantReport rpt = Assert.IsType<CryRptInstantReport>(cached.CreateReport());
            Assert.Same(cached.Site, rpt.Site);
            Assert.NotNull(rpt.DetailSection1);
            Assert.Equal("Fenbevel.OpRisk.Reports.CryRptInstantReport.rpt", rpt.FullResourceName);
        }
    }
}
