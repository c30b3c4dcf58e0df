/*
 * Tests the plug-in's Create Dummy Credits command end to end through its window, over collections
 * that HostApi reads either from the sample file or from small XML files written for each test.
 * Each test sets the two check boxes and clicks the menu item. It then asserts on the grid rows,
 * the status box, the profiles HostApi ends up holding and, for row actions, the lines the host
 * prints. Two HostApi subclasses each make the host fail in one place, to check how a failed open
 * or a failed save is reported.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStandIn;
using Invelos.DVDProfilerPlugin;
using Xunit;

namespace CCCreator.Tests
{
    public class DummyCreditsTests
    {
        /// <summary>A host whose profile list holds an id it can't open.</summary>
        private class HostWithLostProfile : HostApi
        {
            public HostWithLostProfile(string collection) : base(collection) { }
            /// <summary>
            /// P404 matches no profile, so DVDByProfileID hands back null for it while the real ids
            /// still open.
            /// </summary>
            public override object GetAllProfileIDs() { return ((object[])base.GetAllProfileIDs()).Concat(new object[] { "P404" }).ToArray(); }
        }

        /// <summary>A host that can't save a profile.</summary>
        private class HostThatCannotSave : HostApi
        {
            public HostThatCannotSave(string collection) : base(collection) { }
            /// <summary>
            /// The failure test expects this message both in the status box and in the message box.
            /// </summary>
            public override void SaveDVDToCollection(IDVDInfo DVDInfo) { throw new IOException("The collection is read-only."); }
        }

        private static string Collection(string profiles)
        {
            // A fresh GUID name keeps each test's file apart; the Collection root wraps the
            // Profile elements that HostApi's constructor reads.
            string file = Path.Combine(Ui.Folder, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<Collection>" + profiles + "</Collection>");
            return file;
        }

        /// <summary>
        /// The check boxes are set before the click, so the run sees the chosen options.
        /// </summary>
        private static void CreateDummyCredits(Form gui, bool flaggedOnly, bool skipDummy)
        {
            Ui.Get<CheckBox>(gui, "chkFlaggedOnly").Checked = flaggedOnly;
            Ui.Get<CheckBox>(gui, "chkSkipDummy").Checked = skipDummy;
            Ui.Click(gui, "createDummyCreditsToolStripMenuItem");
        }

        private static string[] Rows(Form gui) { return Ui.Rows(gui, "dataGridView1", 7); }

        /// <summary>
        /// Single also proves that exactly one dummy profile was saved, failing on none or on two.
        /// </summary>
        private static Profile Dummy(HostApi api) { return api.Profiles.Single(p => p.Title == "Cast and Crew Dummy Profile"); }

        [Fact]
        public void CreateDummyCreditsSavesTheMissingCreditsAndListsThem()
        {
            Ui.Run(() =>
            {
                var api = new HostApi(Ui.Sample);
                Ui.InWindow(api, gui =>
                {
                    CreateDummyCredits(gui, false, true);
                    Assert.Equal(new[] {
                        "Dick Van Dyke|Dick||Van Dyke|1925|Sailor|Cast",
                        "John Smith|John||Smith|1950|Captain|Cast",
                        "Robert De Niro|Robert||De Niro|1943|Stranger|Cast",
                        "Ada Price|Ada||Price|1971||Crew" }, Rows(gui));
                    // Column 7 lists the profiles a credit comes from; John Smith, the second row,
                    // is expected in both P001 and P002.
                    var profiles = (DataGridViewComboBoxCell)Ui.Get<DataGridView>(gui, "dataGridView1").Rows[1].Cells[7];
                    Assert.Equal(new object[] { "P001", "P002" }, profiles.Items.Cast<object>());
                    Assert.Equal("Dummy profile completed and addted to Wishlist.", Ui.Get<TextBox>(gui, "txtStatus").Text);
                });
                Profile dummy = Dummy(api);
                // Profile only stores CollectionType, so this checks the value the plug-in set.
                Assert.Equal(3, dummy.CollectionType);
                Assert.Equal(new[] { "Dick Van Dyke", "John Smith", "Robert De Niro" }, dummy.Cast.Select(c => c.First + " " + c.Last));
                Assert.Equal("Ada Price", dummy.Crew.Single().First + " " + dummy.Crew.Single().Last);
            });
        }

        [Fact]
        public void FlaggedOnlyAndSkipDummyChooseTheProfilesRead()
        {
            Ui.Run(() =>
            {
                var api = new HostApi(Ui.Sample);
                Ui.InWindow(api, gui =>
                {
                    CreateDummyCredits(gui, true, true);
                    Assert.Equal(new[] { "Dick", "John", "Mary", "Steven" }, Rows(gui).Select(r => r.Split('|')[1]));

                    CreateDummyCredits(gui, false, true);
                    Assert.Equal(4, Rows(gui).Length);
                    // The earlier dummy profile's credits (birth year 1) count once it is read.
                    CreateDummyCredits(gui, false, false);
                    Assert.Equal(8, Rows(gui).Length);
                    Assert.Contains("John Smith|John||Smith|1||Cast", Rows(gui));
                });
            });
        }

        [Fact]
        public void NothingMissingSavesNoProfileAndSaysSo()
        {
            Ui.Run(() =>
            {
                // Neither credit has a birthyear attribute, so ReadCredit gives both 0; the run is
                // expected to list neither and to save no profile, leaving only the one read from
                // the file.
                var api = new HostApi(Collection("<Profile id='A'><Cast first='Ann' last='Lee'/><Crew first='Bo' last='Ek'/></Profile>"));
                Ui.InWindow(api, gui =>
                {
                    CreateDummyCredits(gui, false, true);
                    Assert.Equal("Step 2/2: No entries for dummy profile found.", Ui.Get<TextBox>(gui, "txtStatus").Text);
                });
                Assert.Single(api.Profiles);
            });
        }

        [Fact]
        public void ACrewCreditWhoseNameHoldsCastStaysCrew()
        {
            Ui.Run(() =>
            {
                // The last name begins with "Cast", yet the row and the saved profile must still
                // show it as crew.
                var api = new HostApi(Collection("<Profile id='A'><Crew first='Bo' last='Castle' birthyear='1960'/></Profile>"));
                Ui.InWindow(api, gui =>
                {
                    CreateDummyCredits(gui, false, true);
                    Assert.Equal(new[] { "Bo Castle|Bo||Castle|1960||Crew" }, Rows(gui));
                });
                Assert.Equal("Castle", Dummy(api).Crew.Single().Last);
            });
        }

        [Fact]
        public void AFailedRunSaysSoAndItsErrorIsShownOnceAfterTheWindowCloses()
        {
            Ui.Run(() =>
            {
                var api = new HostThatCannotSave(Ui.Sample);
                string status = null, message = null;
                Ui.InWindow(api, gui =>
                {
                    CreateDummyCredits(gui, false, true);
                    status = Ui.Get<TextBox>(gui, "txtStatus").Text;
                    Ui.WhenShown(Ui.MessageBox, f => { message = f.Text + ": " + Ui.Message(f); f.Close(); });
                });
                // The status box is expected to hold the exception's message unchanged, and the
                // message box to carry "SubPlugin Event Exception" as its title.
                Assert.Equal("The collection is read-only.", status);
                Assert.Equal("SubPlugin Event Exception: The collection is read-only.", message);

                message = null;
                Timer box = null;
                // A second window over the same host must show no message box, so the error is
                // reported once only.
                Ui.InWindow(api, gui => box = Ui.WhenShown(Ui.MessageBox, f => { message = Ui.Message(f); f.Close(); }));
                // Stop keeps the returned timer from firing after this check.
                box.Stop();
                Assert.Null(message);
            });
        }

        [Fact]
        public void AnIdTheHostCannotOpenShowsCorruptProfile()
        {
            Ui.Run(() =>
            {
                var api = new HostWithLostProfile(Ui.Sample);
                string message = null;
                Ui.InWindow(api, gui =>
                {
                    // The handler is set before the click because the box for P404 is expected
                    // during the run; the four rows show the run carries on past the id that
                    // cannot be opened.
                    Ui.WhenShown(Ui.MessageBox, f => { message = f.Text + ": " + Ui.Message(f); f.Close(); });
                    CreateDummyCredits(gui, false, true);
                    Assert.Equal(4, Rows(gui).Length);
                });
                Assert.Equal("Corrupt Profile: P404", message);
            });
        }

        /// <summary>What the host printed while the action ran, the renderer's lines left out.</summary>
        private static string[] HostLines(Action action)
        {
            // Console.Out is restored in finally, so a failing assertion inside the action still
            // gives the console back.
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(console); }
            // Lines starting with mono-webkit are the URLs printed by Mono.WebKit.WebBrowser.Go,
            // so they are dropped.
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(l => !l.StartsWith("mono-webkit")).ToArray();
        }

        private static void DoubleClick(DataGridView grid)
        {
            // OnDoubleClick is protected, so reflection calls it to raise the grid's DoubleClick
            // event as a user's double-click would.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void WithNoDataRowSelectedTheRowMenuStaysClosedAndADoubleClickDoesNothing()
        {
            Ui.Run(() =>
            {
                string[] lines = null;
                Ui.InWindow(new HostApi(Ui.Sample), gui =>
                {
                    var grid = Ui.Get<DataGridView>(gui, "dataGridView1");
                    // After Clear, Rows[0] below can only be the grid's new-row placeholder, not a
                    // data row.
                    grid.Rows.Clear();
                    grid.ClearSelection();
                    lines = HostLines(() =>
                    {
                        grid.ContextMenuStrip.Show(grid, 5, 5);
                        Assert.False(grid.ContextMenuStrip.Visible);
                        DoubleClick(grid);
                        grid.Rows[0].Selected = true;
                        grid.ContextMenuStrip.Show(grid, 5, 5);
                        Assert.False(grid.ContextMenuStrip.Visible);
                    });
                });
                // No line at all means neither the row menu nor the double-click reached the host.
                Assert.Empty(lines);
            });
        }

        [Fact]
        public void RowActionsReachTheHostAndShowTheHeadshot()
        {
            Ui.Run(() =>
            {
                var api = new HostApi(Ui.Sample);
                string[] lines = null;
                Ui.InWindow(api, gui =>
                {
                    CreateDummyCredits(gui, false, true);
                    var grid = Ui.Get<DataGridView>(gui, "dataGridView1");
                    var picture = Ui.Get<PictureBox>(gui, "pictureBox1");
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    // GetCastHeadshot looks for John__Smith_1950.png beside the sample collection,
                    // with the empty middle name giving the double underscore; the test expects a
                    // 64-pixel-wide image for John Smith's row and a 16-pixel-wide one for Dick
                    // Van Dyke's row.
                    Assert.Equal(64, picture.Image.Width);
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    Assert.Equal(16, picture.Image.Width);

                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    // Choosing P002 in the profile column decides which profile the row's edit
                    // item opens, as the DisplayDVDEdit line shows.
                    grid.Rows[1].Cells[7].Value = "P002";
                    lines = HostLines(() =>
                    {
                        DoubleClick(grid);
                        grid.ContextMenuStrip.Show(grid, 5, 5);
                        Ui.Click(gui, "toolStripMenuItem1");
                        // Row 3 holds the crew credit Ada Price, so Show Info reaches ShowCrewInfo
                        // rather than ShowCastInfo.
                        grid.CurrentCell = grid.Rows[3].Cells[0];
                        grid.ContextMenuStrip.Show(grid, 5, 5);
                        Ui.Click(gui, "showInfoToolStripMenuItem");
                    });
                });
                // The lines follow the order of the actions: the double-click, the row menu's edit
                // item, then Show Info; both info windows are asked for as modal.
                Assert.Equal(new[] {
                    "ShowCastInfo: John||Smith|1950|True",
                    "DisplayDVDEdit: P002 \"Night Train to Linz\"|True|True",
                    "ShowCrewInfo: Ada||Price|1971|0|True" }, lines);
            });
        }
    }
}
