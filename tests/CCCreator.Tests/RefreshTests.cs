/*
 * These tests press the refresh commands and compare each filled grid with Ui.Rows, which joins
 * the leading cells of a row with "|". Browsed checks where the side browser goes after a
 * selection or a link click. The last theory serves a local copy of the common-names thread from a
 * python3 process and points the default web proxy at it. This tests the two messages shown for
 * thread pages of an unexpected shape.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace CCCreator.Tests
{
    /// <summary>The refresh commands and the side browser, through the renderer and site stand-ins.</summary>
    public class RefreshTests
    {
        /// <summary>Runs the action, then gives the URLs of the pages the side browser completed.</summary>
        private static List<string> Browsed(Form gui, Action action)
        {
            var urls = new List<string>();
            // OriginalString keeps a URL as it was given, so a space in a name stays unescaped, as
            // in the article URL checked below.
            WebBrowserDocumentCompletedEventHandler completed = (s, e) => urls.Add(e.Url.OriginalString);
            var browser = Ui.Get<WebBrowser>(gui, "webBrowser1");
            browser.DocumentCompleted += completed;
            action();
            var watch = Stopwatch.StartNew();
            // The wait runs for up to 20 seconds until the first page completes, and then only
            // until 500 ms in total have passed, both measured from the start. For example, a page
            // that completes at 300 ms keeps the loop pumping until 500 ms to catch further pages,
            // but one that completes at 3 s ends the loop at once.
            while (watch.ElapsedMilliseconds < (urls.Count == 0 ? 20000 : 500))
                Application.DoEvents();
            // The handler is removed so that a later call does not keep adding to this list.
            browser.DocumentCompleted -= completed;
            return urls;
        }

        [Fact]
        public void RefreshAcceptedBYsFillsItsTabAndARowsLinkOpensItsUrl()
        {
            Ui.Run(() => Ui.InWindow(new HostApi(Ui.Sample), gui =>
            {
                Ui.Click(gui, "refreshAcceptedBYsToolStripMenuItem");
                const string sources = "http://www.birthyears.example/sources.html?id=";
                Assert.Equal(new[] {
                    "John Smith|John||Smith|1950|2010| obituary, 2010|" + sources + "smith",
                    "Ada Price|Ada||Price|1971|0| interview|" + sources + "price",
                    "Robert Niro|Robert||Niro|1943|2020| registry entry|" + sources + "niro",
                    "Ann Lee|Ann||Lee|0|0| none found yet|" + sources + "lee" }, Ui.Rows(gui, "dataGridView2", 8));

                var grid = Ui.Get<DataGridView>(gui, "dataGridView2");
                // Selecting a row sends the browser to that row's source link. Last is used
                // because more than one page may complete during the wait.
                Assert.Equal(sources + "price", Browsed(gui, () => grid.CurrentCell = grid.Rows[1].Cells[0]).Last());
                grid.CurrentCell = grid.Rows[2].Cells[6];
                // OnCellContentClick is protected, so it is called through reflection to act like
                // a click on the link in column 6 of row 2.
                MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.Equal(new[] { sources + "niro" }, Browsed(gui, () => click.Invoke(grid, new object[] { new DataGridViewCellEventArgs(6, 2) })));
            }));
        }

        [Fact]
        public void RefreshCommonNamesFillsItsTabAndAVariantRewritesTheRow()
        {
            Ui.Run(() => Ui.InWindow(new HostApi(Ui.Sample), gui =>
            {
                Ui.Click(gui, "refreshCommonNamesToolStripMenuItem");
                Assert.Equal(new[] {
                    "John Smith|John||Smith|1950|Actor|Johnny Smith",
                    "Mary Ann Jones|Mary|Ann|Jones|1960|Singer|Mary Jones",
                    "Ian McKay|Ian||McKay|0|Writer|Ian Mc Kay" }, Ui.Rows(gui, "dataGridView5", 7));
                var grid = Ui.Get<DataGridView>(gui, "dataGridView5");
                // Column 6 is a combo of name variants, and the first item matches the value shown
                // in the row.
                Assert.Equal(new object[] { "Johnny Smith", "J. Smith", "John A. Smith" }, ((DataGridViewComboBoxCell)grid.Rows[0].Cells[6]).Items.Cast<object>());

                // A selection sends the side browser to the article; the fetch fails here, and the page still completes.
                Assert.Equal("https://en.wikipedia.org/wiki/Ian Mc Kay", Browsed(gui, () => grid.CurrentCell = grid.Rows[2].Cells[0]).Last());

                grid.CurrentCell = grid.Rows[1].Cells[6];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedIndex = 1;
                // Choosing "M. A. Jones" rewrites the first, middle and last names at once, before
                // EndEdit, while the year and role stay the same.
                Assert.Equal("M. A. Jones|M.|A.|Jones|1960|Singer", string.Join("|", grid.Rows[1].Cells.Cast<DataGridViewCell>().Take(6).Select(c => c.Value)));
                grid.EndEdit();
            }));
        }

        [Theory]
        [InlineData("<div class='MsgDiv'>Welcome to the forum.</div>", "Common Names Thread Format not Recognized. Please inform the plugin author.")]
        [InlineData("<div class='MsgDiv'>The common name threads are conclusive. None yet.<br></div>", "No common names found.")]
        public void ACommonNamesThreadOfAnotherShapeIsReported(string post, string message)
        {
            // A new folder for each run keeps the two theory cases from serving each other's page.
            string folder = Path.Combine(Ui.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "www.invelos.com"));
            // The post is the third inner div of the message list, after A and B.
            File.WriteAllText(Path.Combine(folder, "www.invelos.com", "Forums.aspx"),
                "<html><body><div id='ctl00_cphMain_pnlMessageList'><div><div>A</div><div>B</div>" + post + "</div></div></body></html>");
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // The search walks up from the test binaries one folder at a time until it reaches the
            // one holding stubs/sites/sites.py.
            while (!File.Exists(Path.Combine(root, "stubs", "sites", "sites.py")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // Next excludes its upper bound, so the port is between 20000 and 29999.
            int port = new Random().Next(20000, 30000);
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (Process sites = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(root, "stubs", "sites", "sites.py"), port, folder)) { UseShellExecute = false }))
            {
                try
                {
                    // The one-second pause gives the process time to start listening before any
                    // request is sent.
                    System.Threading.Thread.Sleep(1000);
                    // From here on, every WebRequest that uses the default proxy goes to the local
                    // process, which was given the folder.
                    WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
                    string shown = null;
                    Ui.Run(() => Ui.InWindow(new HostApi(Ui.Sample), gui =>
                    {
                        Ui.WhenShown(Ui.MessageBox, f => { shown = Ui.Message(f); f.Close(); });
                        Ui.Click(gui, "refreshCommonNamesToolStripMenuItem");
                    }));
                    // The message is checked after Ui.Run returns, with the text that the callback
                    // captured.
                    Assert.Equal(message, shown);
                }
                finally
                {
                    // The proxy is restored and the process is killed even when an assertion
                    // fails, so later tests use the normal proxy.
                    WebRequest.DefaultWebProxy = proxy;
                    sites.Kill();
                }
            }
        }
    }
}
