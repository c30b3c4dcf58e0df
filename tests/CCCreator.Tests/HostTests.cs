/*
 * These tests drive the plugin through HostApi and the Ui helpers, always inside Ui.Run. They
 * check three paths: loading registers a Tools menu item whose click opens the window, and
 * unloading removes it; event data that is not a number ends in an error box; and tables saved in
 * one window reload in a new CCCGui. Ui.WhenShown is always armed before the action that shows a
 * form, and its callback records the form's text and closes it. The assertions after PerformClick
 * and HandleEvent rely on that callback having run before those calls return.
 */
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace CCCreator.Tests
{
    public class HostTests
    {
        [Fact]
        public void LoadRegistersTheMenuItemWhichOpensTheWindowAndUnloadRemovesIt()
        {
            Ui.Run(() =>
            {
                HostApi api = Ui.LoadPlugin(new HostApi(Ui.Sample));
                // After loading, event id 100 is in the host's event list, and the next test sends
                // that same id.
                Assert.Contains(100, api.Events);
                ToolStripMenuItem item = api.MenuItems.Values.Single();
                Assert.True(item.Enabled);
                Assert.Equal(50, item.Tag);
                Assert.Equal("Tools", item.OwnerItem.Text);

                string title = null;
                Ui.WhenShown(Ui.Window, f => { title = f.Text; f.Close(); });
                item.PerformClick();
                Assert.EndsWith(" - Version: 1.2", title);
                // Opening the window through the item leads to exactly one requery on the host.
                Assert.Equal(1, api.Requeries);

                api.Plugin.Unload();
                Assert.Empty(api.MenuItems);
                // Menu.Items[0] is taken to be the Tools menu from the check above, so unloading
                // must remove the item from both the host's table and that menu's drop-down.
                Assert.Empty(((ToolStripMenuItem)api.Menu.Items[0]).DropDownItems);
            });
        }

        [Fact]
        public void EventDataThatIsNotANumberShowsTheEventExceptionMessage()
        {
            Ui.Run(() =>
            {
                HostApi api = Ui.LoadPlugin(new HostApi(Ui.Sample));
                string title = null;
                Ui.WhenShown(Ui.MessageBox, f => { title = f.Text; f.Close(); });
                // The text "Tools" is not a number, so handling it shows a message box instead of
                // the window.
                api.Plugin.HandleEvent(100, "Tools");
                Assert.Equal("SubPlugin Event Exception", title);
                api.Plugin.Unload();
            });
        }

        [Fact]
        public void SavedTablesComeBackInANewWindow()
        {
            Ui.Run(() =>
            {
                // The save happens in one window and the load in another, so the saved tables must
                // outlive the window that wrote them.
                Ui.InWindow(new HostApi(Ui.Sample), f =>
                {
                    Ui.Click(f, "createDummyCreditsToolStripMenuItem");
                    Ui.Click(f, "saveAllDataToolStripMenuItem");
                });

                var gui = new CCCGui();
                gui.Show();
                var grid = Ui.Get<DataGridView>(gui, "dataGridView1");
                // The count skips the grid's new-row placeholder, so the fresh window starts with
                // exactly four data rows.
                Assert.Equal(4, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                grid.Rows.Clear();
                Ui.Click(gui, "loadSavedDataToolStripMenuItem");
                // The rows are cleared first, so any John Smith row found here came from the saved
                // data. The year reloads as the string "1950", and the combo cell keeps both its
                // profile list and its selection.
                DataGridViewRow smith = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "John Smith");
                Assert.Equal("1950", smith.Cells[4].Value);
                var profiles = (DataGridViewComboBoxCell)smith.Cells[7];
                Assert.Equal(new object[] { "P001", "P002" }, profiles.Items.Cast<object>());
                Assert.Equal("P001", profiles.Value);
                gui.Dispose();
            });
        }
    }
}
