/*
 * Checks how the loss share and RCSA query registers format, colour, total and rebuild the rows
 * their CommSearch binds. Each test opens a register with ReportTests.OpenRegister and a function
 * id, takes the current InterFaceFunc through ReportTests.Func, reads cells and styles straight
 * off its datagrid, and closes the form at the end. The Row helper finds rows by one column's
 * text, so these tests depend on the bound data holding the named risk descriptions.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenbevel.OpRisk;
using Fenbevel.Venture;
using Xunit;

namespace Fenbevel.Tests
{
    /// <summary>
    /// The loss share and RCSA queries, as their forms style and total the bound result.
    /// </summary>
    public class QueryTests : UiTest
    {
        /// <summary>
        /// Returns the first row whose cell in col, turned to text, equals value; First throws
        /// InvalidOperationException when no row matches, and a null cell value throws on ToString.
        /// </summary>
        static DataGridViewRow Row(InterFaceFunc iff, string col, string value)
        {
            return iff.datagrid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[col].Value.ToString() == value);
        }

        [Fact]
        public void LossShareOfOneCorpSumsToWholeShowsPercentAndColoursEachShareByItsAlarmRange()
        {
            // Opening the register fails the test if any message box appears while the form is
            // shown and binds its first page.
            Form frm = ReportTests.OpenRegister(new FrmLossCommSearch(), "52000910");
            InterFaceFunc iff = ReportTests.Func(frm);
            // Only the share column carries the percent format "p"; the count column keeps an
            // empty format, so counts show as plain numbers.
            Assert.Equal("p", iff.datagrid.Columns["share"].DefaultCellStyle.Format);
            Assert.Equal("", iff.datagrid.Columns["cnt"].DefaultCellStyle.Format);
            ReportTests.Search(frm, "i_corp", "某商业银行");
            Assert.NotEmpty(iff.datagrid.Rows);
            // The shares of one corporation are fractions of its whole, so they must add up to 1
            // within four decimal places, e.g. 0.25 + 0.35 + 0.4.
            Assert.Equal(1.0, iff.datagrid.Rows.Cast<DataGridViewRow>().Sum(r => System.Convert.ToDouble(r.Cells["share"].Value)), 4);
            foreach (DataGridViewRow row in iff.datagrid.Rows)
            {
                double share = System.Convert.ToDouble(row.Cells["share"].Value);
                // Alarm ranges: below 0.3 is LightGreen, 0.3 up to below 0.6 is Yellow, and 0.6 or
                // more is Red. For example, 0.45 expects Yellow. The count cell next to it must
                // stay uncoloured.
                string expected = share < 0.3 ? "LightGreen" : share < 0.6 ? "Yellow" : "Red";
                Assert.Equal(Color.FromName(expected), row.Cells["share"].Style.BackColor);
                Assert.Equal(Color.Empty, row.Cells["cnt"].Style.BackColor);
            }
            frm.Close();
        }

        [Fact]
        public void RcsaLevelsAreColouredByLowMiddleHigh()
        {
            Form frm = ReportTests.OpenRegister(new FrmRcsaCommSearch(), "52000610");
            InterFaceFunc iff = ReportTests.Func(frm);
            // Level colours are read from ForeColor, not BackColor, on rows found by their risk
            // description.
            DataGridViewRow row = Row(iff, "risk_desc", "越权审批");
            Assert.Equal(Color.Orange, row.Cells["risk_probability"].Style.ForeColor);
            Assert.Equal(Color.Red, row.Cells["risk_effect"].Style.ForeColor);
            Assert.Equal(Color.Green, Row(iff, "risk_desc", "报告延迟").Cells["risk_probability"].Style.ForeColor);
            frm.Close();
        }

        [Fact]
        public void RcsaCountsGetACountTotalRowAndAShareRowUnderTheGroupColumn()
        {
            Form frm = ReportTests.OpenRegister(new FrmRcsaCommSearch(), "52000710");
            InterFaceFunc iff = ReportTests.Func(frm);
            int n = iff.datagrid.Rows.Count;
            // The last two rows are the appended total and share rows, so the data rows are the
            // first n - 2. A grid with fewer than two rows would make this indexing throw.
            DataGridViewRow total = iff.datagrid.Rows[n - 2], share = iff.datagrid.Rows[n - 1];
            Assert.Equal("风险数量合计：", total.Cells["dept_name"].Value);
            Assert.Equal("风险所占比重：", share.Cells["dept_name"].Value);
            // The sums are taken over the data rows only and as decimals, so the share check is an
            // exact decimal division. For example, 3 high risks out of 12 must give 0.25 in the
            // share row's cn_high cell.
            decimal all = iff.datagrid.Rows.Cast<DataGridViewRow>().Take(n - 2).Sum(r => System.Convert.ToDecimal(r.Cells["cn"].Value));
            decimal high = iff.datagrid.Rows.Cast<DataGridViewRow>().Take(n - 2).Sum(r => System.Convert.ToDecimal(r.Cells["cn_high"].Value));
            Assert.Equal(all, System.Convert.ToDecimal(total.Cells["cn"].Value));
            Assert.Equal(high / all, System.Convert.ToDecimal(share.Cells["cn_high"].Value));
            // Formats are set per row here rather than per column: percent on the share row and
            // general on the total row.
            Assert.Equal("p", share.DefaultCellStyle.Format);
            Assert.Equal("g", total.DefaultCellStyle.Format);
            Assert.False(iff.datagrid.Columns["column_total"].Visible);
            frm.Close();
        }

        [Fact]
        public void LimitationIsRebuiltFromTheNumberedItemsOfRequired()
        {
            Form frm = ReportTests.OpenRegister(new FrmRcsaCommSearch(), "52000970");
            InterFaceFunc iff = ReportTests.Func(frm);
            // The expected limitation holds only the numbered items, joined with no separator and
            // keeping their own numbers. Items 1 and 3 run together, a lone item 2 stays "2、", and
            // a row with no numbered item gives an empty string.
            Assert.Equal("1、建立数据标准3、系统自动校验", Row(iff, "risk_desc", "风险数据不完整").Cells["limitation"].Value);
            Assert.Equal("2、设置提醒", Row(iff, "risk_desc", "报告延迟").Cells["limitation"].Value);
            Assert.Equal("", Row(iff, "risk_desc", "贷后检查不到位").Cells["limitation"].Value);
            Assert.Equal("2、尾箱核查", Row(iff, "risk_desc", "现金清点差错").Cells["limitation"].Value);
            frm.Close();
        }
    }
}
