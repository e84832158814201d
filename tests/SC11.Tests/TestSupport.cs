using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SC11.Tests
{
    /// <summary>
    /// The tests share one program process: the filter symbols are put where the program looks
    /// for them (StartupPath + "\\filter_*.jpg", in a test run the test host's folder) for the
    /// run, and the working folders of the tests are removed after it.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public static readonly System.Collections.Generic.List<string> Folders = new System.Collections.Generic.List<string>();
        private readonly System.Collections.Generic.List<string> copied = new System.Collections.Generic.List<string>();

        public ProgramFixture()
        {
            string from = Path.GetDirectoryName(typeof(ProgramFixture).Assembly.Location);
            foreach (string f in Directory.GetFiles(from, "filter_*.jpg"))
            {
                string to = Application.StartupPath + "\\" + Path.GetFileName(f);
                if (!File.Exists(to))
                {
                    File.Copy(f, to);
                    copied.Add(to);
                }
            }
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = Path.GetTempPath();
            foreach (string f in copied) File.Delete(f);
            foreach (string d in Folders)
            {
                try { Directory.Delete(d, true); }
                catch (IOException) { }
            }
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }

    /// <summary>
    /// Runs the program's own classes as it joins them: each test starts in a fresh working
    /// folder (the program keeps its ini files there) with the global flags as at start.
    /// </summary>
    internal static class TestSupport
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static string FreshFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sc11test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ProgramFixture.Folders.Add(dir);
            Environment.CurrentDirectory = dir;
            Module1.programClosing = false;
            Module1.wincloseFlag = false;
            Module1.connectFlag = false;
            Module1.connectActive = false;
            return dir;
        }

        public static T Get<T>(object o, string name)
        {
            Type t = o.GetType();
            FieldInfo f = null;
            while (f == null && t != null) { f = t.GetField(name, All); t = t.BaseType; }
            return (T)f.GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, All).Invoke(o, args);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>Pumps the window messages until done or the time is up.</summary>
        public static bool PumpUntil(Func<bool> done, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>True when the window has shown all that the engine reported.</summary>
        public static bool Settled(mainWin w)
        {
            return !Get<bool>(w, "bgwGuiBusy") && Array.IndexOf(Get<bool[]>(w, "guiState"), true) < 0;
        }

        /// <summary>Answers the next message window with OK and returns its text.</summary>
        public static Func<string> AnswerMessage(MsgWin mw)
        {
            string text = null;
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                if (mw.Visible)
                {
                    foreach (Control c in mw.Controls) if (c is Label) text = c.Text;
                    t.Stop();
                    mw.bOk.PerformClick();
                }
            };
            t.Start();
            return () => text;
        }

        /// <summary>Answers the message boxes the program shows until the returned timer stops.</summary>
        public static System.Windows.Forms.Timer DismissMessageBoxes()
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name.Contains("MessageBox")) { f.Close(); break; }
            };
            t.Start();
            return t;
        }

        public static mainWin StartProgram()
        {
            mainWin w = new mainWin();
            w.Show();
            Application.DoEvents();
            return w;
        }

        /// <summary>Starts the program with dir as its working path and connects the simulated camera.</summary>
        public static mainWin StartConnected(string dir)
        {
            mainWin w = StartProgram();
            Get<CheckBox>(w, "cbSimulate").Checked = true;
            Get<Label>(w, "lWorkingPath").Text = dir;
            Click(w, "bConnect_Click");
            return w;
        }
    }
}
