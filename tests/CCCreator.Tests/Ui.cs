using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CCCreator.Tests
{
    /// <summary>Runs every test's window work on one UI thread, with settings kept in a new folder.</summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "ccc-tests-" + Guid.NewGuid().ToString("N"));

        static Ui()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
            var thread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>What failed in a WhenShown action, thrown again when the test's Run ends.</summary>
        private static Exception shownError;

        public static void Run(Action action)
        {
            Exception error = null;
            shownError = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            error = shownError ?? error;
            if (error != null) throw new Exception(error.Message, error);
        }

        public static readonly Func<Form, bool> Window = f => f is CCCGui, MessageBox = f => f.GetType().Name == "MessageBoxForm";

        /// <summary>Once such a window is visible, runs the action on it (within its modal loop); the timer that waits is returned.</summary>
        public static System.Windows.Forms.Timer WhenShown(Func<Form, bool> which, Action<Form> action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                if (form == null) return;
                timer.Stop();
                try { action(form); }
                catch (Exception error) { shownError = shownError ?? error; form.Close(); }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Loads a new plug-in into the host stand-in.</summary>
        public static HostApi LoadPlugin(HostApi api)
        {
            api.Plugin = new SubPlugin();
            api.Plugin.Load(api);
            return api;
        }

        /// <summary>Opens the plug-in's window from the host's menu, runs the action in it, then closes it.</summary>
        public static void InWindow(HostApi api, Action<Form> action)
        {
            LoadPlugin(api);
            WhenShown(Window, f => { action(f); f.Close(); });
            api.MenuItems.Values.Single().PerformClick();
            api.Plugin.Unload();
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>A grid's rows (the new row left out), each as its first cells' values joined by "|".</summary>
        public static string[] Rows(Form gui, string grid, int columns)
        {
            return Get<DataGridView>(gui, grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Take(columns).Select(c => c.Value))).ToArray();
        }

        /// <summary>The text of a message box.</summary>
        public static string Message(Form box) { return Get<string>(box, "msgbox_text"); }

        public static void Click(object gui, string menuItem) { Get<ToolStripMenuItem>(gui, menuItem).PerformClick(); }

        public static string Sample { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "collection.xml"); } }
    }
}
