/*
 * Drives the report registers and the entry forms they open: listing and searching, opening a form
 * in add, modify and view modes, computing loss totals, saving custom fields, printing to an .xls
 * file and recording audit memos. OpenRegister, Func, Search and Operate work a register through
 * its commSearch1 control and its toolstrip, and Ui answers the message boxes and dialogs each
 * step raises. The saving tests use Unique titles so a search finds only their own record. They
 * then reopen that record from a register to confirm the saved fields come back.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenbevel.OpRisk;
using Fenbevel.OpRisk.Controls;
using Fenbevel.Venture;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Fenbevel.Tests
{
    /// <summary>
    /// The report registers and the report forms they open.
    /// </summary>
    public class ReportTests : UiTest
    {
        /// <summary>
        /// SetParams must run before Show, because showing the form binds the register. Ui.Call
        /// picks the method by name and argument count. The assertion fails if any message box
        /// appears while the form is shown and events are pumped.
        /// </summary>
        internal static Form OpenRegister(Form frm, string functionId)
        {
            Ui.Call(frm, "SetParams", functionId);
            Assert.Empty(Ui.Answering(() => { frm.Show(); Ui.Pump(); }));
            return frm;
        }

        /// <summary>
        /// The grid and its column definitions belong to the current InterFaceFunc of the form's
        /// commSearch1 control, not to the form.
        /// </summary>
        internal static InterFaceFunc Func(Form frm)
        {
            return Ui.Get<CommSearch>(frm, "commSearch1").GetCurFunc();
        }

        /// <summary>
        /// input is the Name of a control in the search panel. The grid is read right after
        /// btnSearch is clicked, so callers rely on the search finishing within the click.
        /// </summary>
        internal static void Search(Form frm, string input, string value)
        {
            CommSearch cs = Ui.Get<CommSearch>(frm, "commSearch1");
            Ui.Get<FlowLayoutPanel>(cs, "pnlInput").Controls[input].Text = value;
            Ui.Click(cs, "btnSearch");
        }

        /// <summary>
        /// Runs an operation of the register on its selected row; the form it opens goes to onForm.
        /// </summary>
        internal static void Operate(Form frm, string caption, Action<Form> onForm, DialogResult answer = DialogResult.Cancel)
        {
            // The form must have exactly one ToolStrip and exactly one item with this caption, or
            // Single throws. The modal form that opens goes to onForm and is then closed with
            // answer, which is Cancel unless given.
            ToolStrip menu = frm.Controls.OfType<ToolStrip>().Single();
            Ui.Answering(() => menu.Items.Cast<ToolStripItem>().Single(i => i.Text == caption).PerformClick(), answer, onForm);
        }

        static string Unique(string prefix)
        {
            // Eight hex digits of a new Guid keep titles apart across runs, so a title search
            // finds a single record.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        static T Tagged<T>(Control container, string tag) where T : Control
        {
            // Custom field editors carry their field name in Tag. Tag must be a string or null,
            // and exactly one control of type T may match.
            return container.Controls.OfType<T>().Single(c => (string)c.Tag == tag);
        }

        [Fact]
        public void RegisterListsNarrowsByInputAndOpensItsFormInEachModeThenSearchesAgain()
        {
            Form frm = OpenRegister(new FrmLossCommSearch(), "52000100");
            InterFaceFunc iff = Func(frm);
            Assert.Equal("52000100-即时风险报告", frm.Text);
            // Each output definition of the function becomes one grid column.
            Assert.Equal(iff.output.Length, iff.datagrid.Columns.Count);
            Assert.Contains(iff.datagrid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["title"].Value == "柜面现金差错");

            // A title that no record has empties the grid, and a part of a title narrows the grid
            // to rows whose title contains it.
            Search(frm, "i_title", "不存在的标题");
            Assert.Equal(0, iff.datagrid.Rows.Count);
            Search(frm, "i_title", "柜面现金");
            Assert.All(iff.datagrid.Rows.Cast<DataGridViewRow>(), r => Assert.Contains("柜面现金", (string)r.Cells["title"].Value));

            string text = null, title = null;
            // Operate acts on the selected row, which after the search is a matching record, so
            // the modify form must load that record's title.
            Operate(frm, "修改", f => { text = f.Text; title = Ui.Get<TextBox>(f, "txtTitle").Text; });
            Assert.Equal("即时风险报告 - 修改", text);
            Assert.Equal("柜面现金差错", title);
            Operate(frm, "查看", f => { text = f.Text; Assert.False(Ui.Get<Button>(f, "btnSave").Visible); });
            Assert.Equal("即时风险报告 - 查看", text);

            // binds counts PageDataBinded events. Exactly one after an add answered OK shows that
            // the register searched again once.
            int binds = 0;
            Ui.Get<CommSearch>(frm, "commSearch1").PageDataBinded += (s, f) => binds++;
            Operate(frm, "添加", f => { text = f.Text; title = Ui.Get<TextBox>(f, "txtTitle").Text; }, DialogResult.OK);
            Assert.Equal("即时风险报告 - 添加", text);
            Assert.Equal("", title);
            Assert.Equal(1, binds);
            frm.Close();
        }

        [Fact]
        public void InstantReportComputesTheLossTotalSavesWithCustomFieldsReopensAndPrints()
        {
            FrmInstantReport f = new FrmInstantReport();
            f.SetParams("add");
            f.Show();
            string title = Unique("即时");
            Ui.Get<TextBox>(f, "txtTitle").Text = title;
            Ui.Get<TextBox>(f, "txtLossBeginSum").Text = "1000";
            Ui.Get<TextBox>(f, "txtLossOtherSum").Text = "200";
            Ui.Get<TextBox>(f, "txtReOtherSum").Text = "300";
            // Loss total = begin + other − recovered: 1000 + 200 − 300 = 900, recomputed whenever
            // one of the boxes changes.
            Assert.Equal("900", Ui.Get<TextBox>(f, "txtLossSum").Text);
            // A value that is not a number disables saving. An empty box counts as zero, so the
            // total becomes 1000 + 0 − 300 = 700 and saving is enabled again.
            Ui.Get<TextBox>(f, "txtLossOtherSum").Text = "abc";
            Assert.False(Ui.Get<Button>(f, "btnSave").Enabled);
            Ui.Get<TextBox>(f, "txtLossOtherSum").Text = "";
            Assert.True(Ui.Get<Button>(f, "btnSave").Enabled);
            Assert.Equal("700", Ui.Get<TextBox>(f, "txtLossSum").Text);

            Control custom = Ui.Get<UCCustomCols>(f, "uc").Tbpnl;
            Tagged<TextBox>(custom, "fund_source").Text = "同业拆借";
            TreeViewFull depts = Tagged<TreeViewFull>(custom, "involve_dept");
            // Selecting department "03" in the tree must come back from GetValues as the same
            // string after the record is reopened.
            depts.SetStatus("03");
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));
            Assert.NotEqual("", Ui.Get<string>(f, "rptID"));
            string check = null;
            // After the save, btnCheck opens a modal form. Its caption is kept, and the form is
            // closed with Cancel.
            Ui.Answering(() => Ui.Click(f, "btnCheck"), DialogResult.Cancel, g => check = g.Text);
            Assert.Equal("报告审核", check);

            string xls = Path.Combine(Ui.Dir, Unique("instant") + ".xls");
            // Printing shows a file dialog that PickFile answers with a path in Ui.Dir, then asks
            // whether to open the file; answering No keeps the file from being opened.
            Assert.Equal("保存成功，是否打开文件？", Ui.Box(() => Ui.Click(f, "btnPrint"), DialogResult.No, Ui.PickFile(xls)));
            HSSFWorkbook wb;
            using (FileStream fs = File.OpenRead(xls)) wb = new HSSFWorkbook(fs);
            // Reads the last cell of each sheet row as text; the title and the total 700 must be
            // among them. A row with no cells, or one whose last cell is numeric, would throw
            // here.
            string[] cells = Enumerable.Range(0, wb.GetSheetAt(0).LastRowNum + 1).Select(i => wb.GetSheetAt(0).GetRow(i).GetCell(wb.GetSheetAt(0).GetRow(i).LastCellNum - 1).StringCellValue).ToArray();
            Assert.Contains(title, cells);
            Assert.Contains("700", cells);
            f.Close();

            Form register = OpenRegister(new FrmLossCommSearch(), "52000100");
            Search(register, "i_title", title);
            Assert.Equal(1, Func(register).datagrid.Rows.Count);
            Operate(register, "修改", g =>
            {
                Control c = Ui.Get<UCCustomCols>(g, "uc").Tbpnl;
                Assert.Equal(title, Ui.Get<TextBox>(g, "txtTitle").Text);
                Assert.Equal("700", Ui.Get<TextBox>(g, "txtLossSum").Text);
                Assert.Equal("同业拆借", Tagged<TextBox>(c, "fund_source").Text);
                Assert.Equal("03", Tagged<TreeViewFull>(c, "involve_dept").GetValues());
            });
            register.Close();
        }

        [Fact]
        public void OuterReportCascadesItsTypeCombosAndKeepsItsCustomFields()
        {
            FrmOuterReport f = new FrmOuterReport();
            f.SetParams("add");
            f.Show();
            ComboBox type1 = Ui.Get<ComboBox>(f, "cmbType1"), type2 = Ui.Get<ComboBox>(f, "cmbType2"), type3 = Ui.Get<ComboBox>(f, "cmbType3");
            // A first-level type refills the second combo with its children and the third with the
            // children of the second combo's first item, e.g. 2 gives 21 and 22, then 211.
            // Changing the second level refills only the third.
            type1.SelectedValue = "2";
            Assert.Equal(new[] { "21", "22" }, type2.Items.Cast<DataRowView>().Select(r => r["value"].ToString()));
            Assert.Equal(new[] { "211" }, type3.Items.Cast<DataRowView>().Select(r => r["value"].ToString()));
            type2.SelectedValue = "22";
            Assert.Equal(new[] { "221" }, type3.Items.Cast<DataRowView>().Select(r => r["value"].ToString()));
            type1.SelectedValue = "1";
            Assert.Equal(new[] { "11", "12" }, type2.Items.Cast<DataRowView>().Select(r => r["value"].ToString()));
            type2.SelectedValue = "12";
            Assert.Equal(new[] { "121" }, type3.Items.Cast<DataRowView>().Select(r => r["value"].ToString()));

            string title = Unique("外部");
            Ui.Get<TextBox>(f, "txtTitle").Text = title;
            Ui.Get<TextBox>(f, "txtBeginLossSum").Text = "100";
            Ui.Get<TextBox>(f, "txtOtherLossSum").Text = "20";
            Ui.Get<TextBox>(f, "txtRetrieveSum").Text = "30";
            // Loss total = begin + other − retrieved: 100 + 20 − 30 = 90. An empty retrieved sum
            // counts as zero, giving 120.
            Assert.Equal("90", Ui.Get<TextBox>(f, "txtLossSum").Text);
            Ui.Get<TextBox>(f, "txtRetrieveSum").Text = "";
            Assert.Equal("120", Ui.Get<TextBox>(f, "txtLossSum").Text);
            Control custom = Ui.Get<UCCustomCols>(f, "uc").Tbpnl;
            Tagged<ComboBox>(custom, "affect_level").SelectedValue = "3";
            Tagged<CheckBox>(custom, "is_verified").Checked = true;
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));
            f.Close();

            Form register = OpenRegister(new FrmLossCommSearch(), "52000500");
            Search(register, "i_title", title);
            Operate(register, "修改", g =>
            {
                Control c = Ui.Get<UCCustomCols>(g, "uc").Tbpnl;
                Assert.Equal(new object[] { "1", "12", "121" }, new[] { "cmbType1", "cmbType2", "cmbType3" }.Select(n => Ui.Get<ComboBox>(g, n).SelectedValue));
                Assert.Equal("3", Tagged<ComboBox>(c, "affect_level").SelectedValue);
                Assert.True(Tagged<CheckBox>(c, "is_verified").Checked);
            });
            register.Close();
        }

        [Fact]
        public void RcsaFileRefusesAnEmptyTitleAndAGroupThatIsNoNumberThenSavesAndOpensInViewMode()
        {
            FrmRcsaFile f = new FrmRcsaFile();
            // The caption combines the report kind and the mode given here.
            f.SetParams("sumup", "add");
            f.Show();
            Assert.Equal("风险总结报告添加", f.Text);
            // Checking is refused until the report is saved. Save validation then checks the title
            // first, and after that that the group is a number.
            Assert.Equal("请先保存该报告！", Ui.Box(() => Ui.Click(f, "btnCheck")));
            Assert.Equal("请填入报告名称！", Ui.Box(() => Ui.Click(f, "btnSave")));
            string title = Unique("总结");
            Ui.Get<TextBox>(f, "txtReportTitle").Text = title;
            Ui.Get<TextBox>(f, "txtGroupID").Text = "一";
            Assert.Equal("组号为数字！", Ui.Box(() => Ui.Click(f, "btnSave")));
            Ui.Get<TextBox>(f, "txtGroupID").Text = "7";
            Control custom = Ui.Get<UCCustomCols>(f, "uc").Tbpnl;
            Tagged<TextBox>(custom, "owner").Text = "李四";
            // The stored value 1 must read back in view mode as its text label.
            Tagged<RadioButtonGroup>(custom, "is_closed").Value = "1";
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));
            f.Close();

            Form register = OpenRegister(new FrmLossCommSearch(), "52000700");
            Search(register, "i_title", title);
            Operate(register, "查看", g =>
            {
                Control c = Ui.Get<UCCustomCols>(g, "uc").Tbpnl;
                Assert.Equal("风险总结报告查看", g.Text);
                Assert.Equal("7", Ui.Get<TextBox>(g, "txtGroupID").Text);
                // In view mode the title is read-only and Save is hidden.
                Assert.True(Ui.Get<TextBox>(g, "txtReportTitle").ReadOnly);
                Assert.Equal("李四", Tagged<TextBox>(c, "owner").Text);
                Assert.Equal("是", Tagged<RadioButtonGroup>(c, "is_closed").Text);
                Assert.False(Ui.Get<Button>(g, "btnSave").Visible);
            });
            register.Close();
        }

        [Fact]
        public void AuditSavesAMemoWhoseAttachmentsOpenFromItsFileCount()
        {
            FrmReportCheck f = new FrmReportCheck();
            f.SetParams("outer", "2", "", false);
            f.Show();
            // Every user offered as the checker must have busi_type "loss".
            Assert.All(((DataTable)Ui.Get<ComboBox>(f, "cmbCheckUser").DataSource).Rows.Cast<DataRow>(), r => Assert.Equal("loss", r["busi_type"]));
            Ui.Get<ComboBox>(f, "cmbCheckStatus").SelectedValue = "1";
            string memo = Unique("意见");
            Ui.Get<TextBox>(f, "txtMemo").Text = memo;
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));

            DataGridView dgv = Ui.Get<DataGridView>(f, "dgvCheckMemo");
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["memo"].Value == memo);
            Assert.Equal("审核通过", row.Cells["status_text"].Value);
            Assert.Equal("0", row.Cells["file_counts"].Value.ToString());
            string memoId = row.Cells["memo_id"].Value.ToString();
            // The attachment is uploaded through the service for the memo id and not through the
            // form, so the grid still shows 0 until the cell click reloads it.
            Fenbevel.Services.BaseService.service.OpUploadFile(f.FileType, memoId, "意见附件.txt", new byte[] { 7 });

            dgv.CurrentCell = row.Cells["file_counts"];
            // The click handler is a private static method of FileMan, invoked with the grid as
            // sender. Row index -1 stands for the header.
            Action<int> click = r => typeof(FileMan).GetMethod("dgvCheckMemo_CellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { dgv, new DataGridViewCellEventArgs(row.Cells["file_counts"].ColumnIndex, r) });
            bool headerOpened = false;
            // A click on the header must open no dialog.
            Ui.Answering(() => click(-1), DialogResult.OK, g => headerOpened = true);
            Assert.False(headerOpened);
            bool? viewOnly = null;
            int files = -1;
            // Clicking the count of a real row opens a file manager that is not view-only and
            // lists the one uploaded file. Afterwards the grid's count for that memo reads 1.
            Ui.Answering(() => click(row.Index),
                DialogResult.OK, g =>
                {
                    FileManage fm = Ui.Get<FileManage>(g, "fileManage");
                    viewOnly = fm.ViewOnly;
                    files = ((DataTable)Ui.Get<DataGridView>(fm, "dgvFile").DataSource).Rows.Count;
                });
            Assert.False(viewOnly);
            Assert.Equal(1, files);
            Assert.Equal("1", dgv.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["memo"].Value == memo).Cells["file_counts"].Value.ToString());

            // SetParams("view") alone makes the form view-only: Save is hidden and the memo grid
            // is tagged "view".
            f.SetParams("view");
            Assert.False(Ui.Get<Button>(f, "btnSave").Visible);
            Assert.Equal("view", dgv.Tag);
            f.Close();
        }
    }
}
