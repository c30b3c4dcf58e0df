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

        /// <summary>Once a visible window with this title part is open, runs the action on it (and its modal loop).</summary>
        public static void WhenShown(string title, Action<Form> action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text.Contains(title));
                if (form == null) return;
                timer.Stop();
                try { action(form); }
                catch (Exception error) { shownError = shownError ?? error; form.Close(); }
            };
            timer.Start();
        }

        /// <summary>A host stand-in over a collection file, with a new plug-in loaded into it.</summary>
        public static HostApi LoadPlugin(string collection)
        {
            var api = new HostApi(collection) { Plugin = new SubPlugin() };
            api.Plugin.Load(api);
            return api;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Click(object gui, string menuItem) { Get<ToolStripMenuItem>(gui, menuItem).PerformClick(); }

        public static string Sample { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "collection.xml"); } }
    }
}
