/*
 * Starts the form and checks its menus and pages, the back and next buttons, help-mode tooltips,
 * window drag, minimize and close, and the Help menu. Protected `Control` event methods are raised
 * through reflection so that tests can simulate mouse input without a real pointer. The window
 * test runs a window manager process for its whole duration. The link test puts recorder scripts
 * on `PATH` so that opening a link is captured rather than followed. Shared process state, namely
 * tooltip mode, `PATH` and the window manager, is reset in `finally` blocks.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SMARTONE.Tests
{
    /// <summary>The start itself and jobs 20-23: page navigation, tooltip help, the window, the Help menu.</summary>
    public class WindowTests
    {
        static void Raise(Control c, string handler, EventArgs e)
        {
            // Looks up the protected `On…` overload whose parameter type matches the event args,
            // for example `OnMouseDown(MouseEventArgs)`, and invokes it on the control.
            typeof(Control).GetMethod(handler, Harness.Any, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        static string Pages(TabControl tabs)
        {
            // Lists the tab captions in order, joined by commas.
            return string.Join(",", tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
        }

        [Fact]
        public void StartedFormHasMenusTrackingPagesAndLoadDefaults()
        {
            Harness.Run(h =>
            {
                // The `&` mnemonic markers are removed before comparing menu captions.
                Assert.Equal("File,Tools,Help", string.Join(",", h.Get<MenuStrip>("TalteviaMenuStrip").Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", ""))));
                Assert.Equal("Mode of Operation,Location Messages,Inputs,Options", Pages(h.Get<TabControl>("mainTabControl")));
                Assert.True(h.Get<RadioButton>("trackingModeRadioButton").Checked);
                Assert.True(h.Get<RadioButton>("woMotionReportingRadioButton").Checked);
                Assert.Equal(new object[] { "00 days, 12 hours, 00 minutes" }, h.Get<ListBox>("timeIntervalListBox").Items.Cast<object>());
            });
        }

        [Fact]
        public void BackNextAndTabClicksEnableButtonsByPageInEachMode()
        {
            Harness.Run(h =>
            {
                TabControl tabs = h.Get<TabControl>("mainTabControl");
                Button back = h.Get<Button>("backButton"), next = h.Get<Button>("nextButton");
                // Encodes the selected page and both button states as one string, such as
                // `"0:False,True"`.
                Func<string> state = () => tabs.SelectedIndex + ":" + back.Enabled + "," + next.Enabled;

                Assert.Equal("0:False,True", state());
                h.Click("nextButton");
                Assert.Equal("1:True,True", state());
                h.Click("nextButton");
                h.Click("nextButton");
                Assert.Equal("3:True,False", state());
                h.Click("backButton");
                Assert.Equal("2:True,True", state());
                tabs.SelectedIndex = 0;
                // Changing the selection directly raises the tab-changed handler, and the pump
                // lets it update the buttons before the check.
                h.Pump();
                Assert.Equal("0:False,True", state());

                // With motion reporting adds the motion page: the last page is now the fifth.
                h.Click("wMotionReportingRadioButton");
                Assert.Equal(5, tabs.TabCount);
                tabs.SelectedIndex = 3;
                h.Pump();
                // With five pages, page 3 is no longer the last, so Next stays enabled.
                Assert.Equal("3:True,True", state());
                h.Click("nextButton");
                Assert.Equal("4:True,False", state());
            });
        }

        [Fact]
        public void HelpModeShowsHoveredButtonsTextAndHidesIt()
        {
            Harness.Run(h =>
            {
                myMessageBox tip = h.Get<myMessageBox>("toolMessageBox");
                Button summary = h.Get<Button>("viewConfigSummaryButton"), refresh = h.Get<Button>("refreshESNButton");
                try
                {
                    Raise(summary, "OnMouseHover", EventArgs.Empty);
                    h.Pump();
                    // Outside help mode, hovering shows nothing.
                    Assert.False(tip.Visible);

                    h.Click("questionMarkButton");
                    Raise(summary, "OnMouseHover", EventArgs.Empty);
                    h.Pump();
                    Assert.True(tip.Visible);
                    Assert.Equal("This button provides a summary of the current configuration of the tool.", tip.myMessageBoxLabel.Text);
                    // toolTipTimer hides it after 4 ticks of one second.
                    Stopwatch shown = Stopwatch.StartNew();
                    Assert.True(h.PumpUntil(() => !tip.Visible, 8));
                    // The 3–6 second range allows for timer jitter around the four one-second
                    // ticks.
                    Assert.InRange(shown.ElapsedMilliseconds, 3000, 6000);

                    Raise(refresh, "OnMouseHover", EventArgs.Empty);
                    h.Pump();
                    // The tooltip's title is the button's name, and leaving the button hides the
                    // tooltip.
                    Assert.Equal("List ESN(s) Button", tip.Text);
                    Raise(refresh, "OnMouseLeave", EventArgs.Empty);
                    h.Pump();
                    Assert.False(tip.Visible);

                    // A second click turns help mode off.
                    h.Click("questionMarkButton");
                    Raise(refresh, "OnMouseHover", EventArgs.Empty);
                    h.Pump();
                    Assert.False(tip.Visible);
                }
                finally { IsToolTipActive.Set(false); }
            });
        }

        /// <summary>
        /// Minimizing needs a window manager: Xvfb has none, so openbox (a Debian package) runs
        /// for this test, as on a desktop.
        /// </summary>
        [Fact]
        public void WindowDragsMinimizesAndCloses()
        {
            // Standard error is redirected and read asynchronously with an empty handler, so the
            // window manager's output is drained and discarded. The one-second sleep gives it time
            // to start before the form is shown.
            Process wm = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardError = true });
            wm.ErrorDataReceived += (s, e) => { };
            wm.BeginErrorReadLine();
            System.Threading.Thread.Sleep(1000);
            try
            {
                Harness.Run(h =>
                {
                    Form form = h.Form;
                    Point start = form.Location;
                    Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
                    Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 45, 0));
                    h.Pump();
                    // Pressing at (10,5) and moving to (60,45) shifts the form by (50,40).
                    Assert.Equal(new Point(start.X + 50, start.Y + 40), form.Location);
                    Raise(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60, 45, 0));
                    // After the button is released, movement no longer drags the form.
                    Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 100, 100, 0));
                    h.Pump();
                    Assert.Equal(new Point(start.X + 50, start.Y + 40), form.Location);

                    h.Click("minimizeButton");
                    Assert.True(h.PumpUntil(() => form.WindowState == FormWindowState.Minimized, 5));
                    form.WindowState = FormWindowState.Normal;
                    Assert.True(h.PumpUntil(() => form.WindowState == FormWindowState.Normal, 5));
                    // A double-click on the form also minimizes it.
                    Raise(form, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 5, 0));
                    Assert.True(h.PumpUntil(() => form.WindowState == FormWindowState.Minimized, 5));

                    h.Click("redXButton");
                    Assert.True(form.IsDisposed);
                    // Closing the form also sets the form's `_shouldStop` flag.
                    Assert.True(h.Get<bool>("_shouldStop"));
                });
                // A second form checks that File > Exit closes it as well.
                Harness.Run(h =>
                {
                    h.Click("exitToolStripMenuItem");
                    Assert.True(h.Form.IsDisposed);
                });
            }
            finally
            {
                wm.Kill();
                wm.WaitForExit();
            }
        }

        /// <summary>
        /// Mono opens a URL by first running it as a program found on PATH: a recorder laid at each
        /// link's path takes the call, so no browser starts and nothing reaches the network.
        /// </summary>
        [Fact]
        public void HelpMenuShowsAboutFaqAndHelpAndOpensTheLinks()
        {
            string[] urls = { "http://www.tracker-vendor.example/docs/product-sheet.pdf", "http://vendor.example/shop/index.php?main_page=product_info&products_id=79" };
            string dir = Harness.Temp("links"), log = Path.Combine(dir, "opened.log");
            // An old log is removed so that only this run's calls are counted.
            File.Delete(log);
            foreach (string url in urls)
            {
                // Each recorder lives at the directory plus the URL, with `//` folded to `/`. Its
                // script appends the name it was started with to the log.
                string recorder = Path.Combine(dir, url.Replace("//", "/"));
                Directory.CreateDirectory(Path.GetDirectoryName(recorder));
                File.WriteAllText(recorder, "#!/bin/sh\necho \"$0\" >> '" + log + "'\n");
                Process.Start(new ProcessStartInfo("chmod", "+x '" + recorder + "'") { UseShellExecute = false }).WaitForExit();
            }
            string path = Environment.GetEnvironmentVariable("PATH");
            // The recorder directory goes first on `PATH`, and `PATH` is restored in `finally`.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                Harness.Run(h =>
                {
                    string about = null;
                    // Every modal form closes at once with OK. For the About box, its label texts
                    // are captured first.
                    h.Answer = f =>
                    {
                        if (f is AboutBox1) about = string.Join("|", Harness.All(f).OfType<Label>().Select(l => l.Text));
                        return DialogResult.OK;
                    };
                    h.Click("aboutTalteviaToolStripMenuItem");
                    // The final empty field comes from an About-box label with no text.
                    Assert.Equal("SMARTONE|Version " + typeof(geminiConfigToolForm).Assembly.GetName().Version + "|", about);
                    h.Click("fAQToolStripMenuItem");
                    h.Click("helpContentsToolStripMenuItem");
                    Assert.Equal(new[] { "AboutBox1: About SMARTONE", "MessageBoxForm: : Marketing will add something later!",
                        "MessageBoxForm: Marketing will add something later!: Marketing will add something later!" }, h.Dialogs);

                    h.Click("productSpecificationToolStripMenuItem");
                    h.Click("sMARTONEWebsiteToolStripMenuItem");
                    // Links open asynchronously, so the test waits up to 5 seconds for both log
                    // lines.
                    Assert.True(h.PumpUntil(() => File.Exists(log) && File.ReadAllLines(log).Length == 2, 5));
                    // Each logged name is the directory joined with the unchanged URL. Its doubled
                    // slash still resolves to the recorder's file.
                    Assert.Equal(urls.Select(u => Path.Combine(dir, u)), File.ReadAllLines(log));
                });
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }
    }
}
