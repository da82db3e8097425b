using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SMARTONE.Tests
{
    /// <summary>
    /// Runs the program's main form as a user does: shows it (its Load handler runs), clicks its
    /// controls, answers the modal dialogs it opens, and reaches its private members by name.
    /// </summary>
    sealed class Harness
    {
        public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public const string Files = "C:/Taltevia/Files/";

        public geminiConfigToolForm Form;
        /// <summary>Every modal dialog seen: its type, caption and, for a message box, its text.</summary>
        public readonly List<string> Dialogs = new List<string>();
        /// <summary>Answers a modal dialog; None leaves it to the answer itself to close it.</summary>
        public Func<Form, DialogResult> Answer = f => DialogResult.OK;
        readonly HashSet<Form> answered = new HashSet<Form>();

        static Harness()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        /// <summary>Runs a test on a UI thread of its own with a freshly started main form.</summary>
        public static void Run(Action<Harness> test, string fileName = null)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                Harness h = new Harness();
                System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 100 };
                watcher.Tick += (s, e) => h.AnswerDialogs();
                try
                {
                    h.Form = new geminiConfigToolForm { fileName = fileName };
                    // Mono ticks a timer only on a thread that has a window, so the form's window is
                    // made before the watcher starts and before Load runs.
                    h.Form.Handle.ToString();
                    watcher.Start();
                    h.Form.Show();
                    h.Pump();
                    test(h);
                }
                catch (Exception e) { failure = e; }
                finally
                {
                    watcher.Dispose();
                    if (h.Form != null && !h.Form.IsDisposed) h.Form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            // A window thread that hangs fails its test instead of holding up the whole run.
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(3))) throw new TimeoutException("the test did not end within 3 minutes");
            if (failure is TargetInvocationException) failure = failure.InnerException;
            if (failure != null) throw new Exception(failure.ToString(), failure);
        }

        void AnswerDialogs()
        {
            // A file dialog reuses its window, so a closed one is answered again when it reopens.
            answered.RemoveWhere(f => !f.Visible);
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f == Form || !f.Modal || !f.Visible || answered.Contains(f)) continue;
                answered.Add(f);
                string text = f is myMessageBox ? ((myMessageBox)f).myMessageBoxLabel.Text : f.GetType().GetField("msgbox_text", Any)?.GetValue(f) as string;
                Dialogs.Add(f.GetType().Name + ": " + f.Text + (text == null ? "" : ": " + text));
                DialogResult r = Answer(f);
                if (r != DialogResult.None) f.DialogResult = r;
            }
        }

        public void Pump(int ms = 200)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do { Application.DoEvents(); Thread.Sleep(10); } while (DateTime.Now < end);
        }

        public bool PumpUntil(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) Pump(50);
            return done();
        }

        public object Call(string method, params object[] args)
        {
            return typeof(geminiConfigToolForm).GetMethod(method, Any).Invoke(Form, args);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(geminiConfigToolForm).GetField(field, Any).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(geminiConfigToolForm).GetField(field, Any).SetValue(Form, value);
        }

        /// <summary>Clicks a button, menu item, radio button or check box of the form by name.</summary>
        public void Click(string control)
        {
            object c = Get<object>(control);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
            else if (c is Button) ((Button)c).PerformClick();
            else if (c is CheckBox) ((CheckBox)c).Checked = !((CheckBox)c).Checked;
            else
            {
                ((RadioButton)c).Checked = true;
                typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty });
            }
            Pump();
        }

        public decimal Value(string nud) { return Get<NumericUpDown>(nud).Value; }

        public void SetValue(string nud, decimal value) { Get<NumericUpDown>(nud).Value = value; Pump(50); }

        /// <summary>Runs a File menu item whose file dialog is answered with the given file.</summary>
        public void ChooseFile(string menuItem, string dialog, string path)
        {
            Get<FileDialog>(dialog).FileName = path;
            Func<Form, DialogResult> before = Answer;
            Answer = f =>
            {
                Button b = All(f).OfType<Button>().FirstOrDefault(x => x.Text == "Save" || x.Text == "Open");
                if (b == null) return before(f);
                b.PerformClick();
                return DialogResult.None;
            };
            Click(menuItem);
            Answer = before;
        }

        /// <summary>Brings a page of the main form's tab control to the front.</summary>
        public void Show(string page)
        {
            Get<TabControl>("mainTabControl").SelectedTab = Get<TabPage>(page);
            Pump(50);
        }

        /// <summary>Saves the settings through File → Save as a new temporary file; returns its path.</summary>
        public string Save(string name)
        {
            string path = Temp(name);
            ChooseFile("saveConfigurationToolStripMenuItem", "geminiSaveFileDialog", path);
            return path;
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        public static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "smartone-tests");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            if (File.Exists(path)) File.Delete(path);
            return path;
        }
    }
}
