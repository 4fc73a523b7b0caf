/*
 * Opens the main window, checks its two top-level menus, and clicks every dropdown item except the
 * two skipped by caption, pumping events after each click. No click may show a message box. The
 * test expects 14 MDI children to be open at the end.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Fenbevel.Tests
{
    public class StartTests : UiTest
    {
        [Fact]
        public void MainWindowJoinsEveryMenuItemToItsScreen()
        {
            FrmMain main = new FrmMain();
            MenuStrip menu = Ui.Get<MenuStrip>(main, "menuMain");
            Assert.Equal(new[] { "操作风险", "问卷测评" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            main.Show();
            foreach (ToolStripMenuItem top in menu.Items)
                foreach (ToolStripItem item in top.DropDownItems)
                {
                    if (item.Text == "修改问卷" || item.Text == "测评结果") continue;
                    // Adding the texts of any boxes to the expected caption makes a failing click
                    // report those texts.
                    Assert.Equal(item.Text, item.Text + string.Join(";", Ui.Answering(() => { item.PerformClick(); Ui.Pump(5); })));
                }
            Assert.Equal(14, main.MdiChildren.Length);
            main.Close();
        }
    }
}
