/*
 * Exercises the programming tools against the serial units found by Refresh ESNs: programming
 * every listed unit, device testing, the vibration sensor test and the programming history files.
 * Dialogs opened by these tools are driven from inside h.Answer, either through their own buttons
 * or through Drive, a WinForms timer that polls until the dialog has finished its work. Private
 * fields and methods of the dialogs are reached by reflection with Harness.Any. History checks
 * compare how much the binary and text history files grew, using Lines and Length so that missing
 * files count as empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SMARTONE.Tests
{
    /// <summary>Jobs 3, 6, 7 and 12: programming the listed units, device testing, the vibration test and the programming history.</summary>
    public class ProgrammingTests
    {
        /// <summary>
        /// Binary records and text lines sit side by side under Harness.Files; each programmed unit
        /// adds one 74-byte record and one line.
        /// </summary>
        const string Bhist = Harness.Files + "History.bhist2", Thist = Harness.Files + "History.thist2";

        /// <summary>
        /// Reads a field of any visibility allowed by Harness.Any and casts it; when no such field
        /// exists GetField returns null and GetValue throws a NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Harness.Any).GetValue(o); }

        /// <summary>Lists both stand-ins with Refresh ESNs, then a third unit on a port where nothing answers.</summary>
        static ListView ListUnits(Harness h)
        {
            // The listing counts as finished once the button is visible again, with 90 as the
            // PumpUntil limit.
            h.Click("refreshESNButton");
            Assert.True(h.PumpUntil(() => h.Get<Button>("refreshESNButton").Visible, 90));
            ListView list = h.Get<ListView>("firmwareESNListView");
            Assert.Equal(new[] { "1000001", "1000002" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            // The added row names a port the tests expect to fail with No such file or directory.
            list.Items.Add(new ListViewItem(new[] { "1000009", "2137", "/dev/ttyUSB9" }));
            return list;
        }

        /// <summary>Runs step on the dialog's thread every 200 ms until it returns true.</summary>
        static void Drive(Func<bool> step)
        {
            // The timer is stopped while step runs, so a step that pumps messages or closes a
            // dialog is not entered again by another tick; it restarts only when step returns
            // false and is disposed when it returns true.
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) => { t.Stop(); if (step()) t.Dispose(); else t.Start(); };
            t.Start();
        }

        static string[] Column(ListView list, int column)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        /// <summary>
        /// Missing files count as 0 lines or bytes, so the before-and-after differences work when
        /// no history exists yet.
        /// </summary>
        static int Lines(string path) { return File.Exists(path) ? File.ReadAllLines(path).Length : 0; }
        static long Length(string path) { return File.Exists(path) ? new FileInfo(path).Length : 0; }

        [Fact]
        public void ProgramAllListedUnits()
        {
            Harness.Run(h =>
            {
                ListView list = ListUnits(h);
                h.SetValue("statisticsIntervalDaysNUD", 12);
                long records = Length(Bhist);
                int lines = Lines(Thist);

                // The programming dialog runs on a thread of its own: it is read and closed through Invoke.
                programmingGeminisForm prog = null;
                // The handler keeps the programming dialog and returns None for it, answering OK
                // to any other dialog.
                h.Answer = f => { if (f is programmingGeminisForm) { prog = (programmingGeminisForm)f; return DialogResult.None; } return DialogResult.OK; };
                h.Click("programButton");
                // onProg runs a function on the dialog's own thread through Control.Invoke and
                // returns its result, because the dialog's controls belong to that thread.
                Func<Func<object>, object> onProg = fn => prog.Invoke(fn);
                // The run counts as finished once its OK button is enabled; prog stays null until
                // the dialog has been shown.
                Assert.True(h.PumpUntil(() => prog != null && (bool)onProg(() => Field<Button>(prog, "okButton").Enabled), 60));
                Assert.Equal(new[] { "Programmed", "Programmed", "Failed: No such file or directory" },
                    (string[])onProg(() => Column(Field<ListView>(prog, "resultListView"), 2)));
                // The progress bar reaches 3 for all three units, while the label counts only the
                // 2 that were programmed.
                Assert.Equal(3, (int)onProg(() => Field<ProgressBar>(prog, "programmingProgressBar").Value));
                Assert.Contains("2 of 3", (string)onProg(() => Field<Label>(prog, "programmingLabel").Text));
                prog.Invoke(new Action(() => Field<Button>(prog, "okButton").PerformClick()));
                Assert.True(h.PumpUntil(() => h.Get<Button>("programButton").Enabled && h.Get<Button>("refreshESNButton").Enabled, 5));
                Assert.True(h.Get<ToolStripMenuItem>("openProgrammingHistoryToolStripMenuItem").Enabled);

                // Two programmed units add two 74-byte records and two text lines whose third
                // field is the ESN; the failed unit adds neither.
                Assert.Equal(2 * 74, Length(Bhist) - records);
                Assert.Equal(new[] { "1000001", "1000002" }, File.ReadAllLines(Thist).Skip(lines).Select(l => l.Split(',')[2]));

                // Each stand-in now holds the settings: read back into a fresh default form.
                list.Items.RemoveAt(2);
                // With the failing row removed, each unit is selected alone, the form is reset to
                // 30 days and reading from that device must bring 12 back.
                foreach (ListViewItem unit in list.Items)
                {
                    h.Answer = f => DialogResult.Yes;
                    h.Click("newDefaultConfigurationToolStripMenuItem");
                    Assert.Equal(30, h.Value("statisticsIntervalDaysNUD"));
                    foreach (ListViewItem other in list.Items) other.Selected = other == unit;
                    h.Click("readConfigurationFromDeviceToolStripMenuItem");
                    Assert.Equal(12, h.Value("statisticsIntervalDaysNUD"));
                }

                // Programming again with several units listed asks for a new listing first.
                h.Click("programButton");
                // A second Program is refused with a request to refresh, and the history does not
                // grow.
                Assert.Contains("Please Refresh ESNs", h.Dialogs.Last());
                Assert.Equal(2 * 74, Length(Bhist) - records);

                // The last record written loads back from the programming history.
                h.Answer = f => DialogResult.Yes;
                h.Click("newDefaultConfigurationToolStripMenuItem");
                h.Answer = f =>
                {
                    // The last entry of the history list is chosen and loaded through the dialog's
                    // OK button.
                    ListBox history = Field<ListBox>(f, "historyListBox");
                    history.SelectedIndex = history.Items.Count - 1;
                    Field<Button>(f, "okButton").PerformClick();
                    return DialogResult.None;
                };
                h.Click("openProgrammingHistoryToolStripMenuItem");
                Assert.Equal(12, h.Value("statisticsIntervalDaysNUD"));
            });
        }

        [Fact]
        public void DeviceTestingPassesOnlyUnitsThatAnswerTheirESN()
        {
            Harness.Run(h =>
            {
                // A unit listed with an ESN other than the one its port answers fails too.
                ListUnits(h).Items.Add(new ListViewItem(new[] { "1000005", "2137", "/dev/ttyUSB0" }));
                // The extra row lists ESN 1000005 on /dev/ttyUSB0, which answers with 1000001, so
                // the fourth result must name the ESN that came back.
                string[] results = null;
                h.Answer = f =>
                {
                    if (!(f is deviceTestingForm)) return DialogResult.OK;
                    // Testing starts from the dialog's own button; Drive then waits until Close is
                    // enabled, copies column 3 of the results and ends the dialog with Cancel.
                    Field<Button>(f, "testButton").PerformClick();
                    Drive(() =>
                    {
                        if (!Field<Button>(f, "closeButton").Enabled) return false;
                        results = Column(Field<ListView>(f, "deviceListView"), 3);
                        f.DialogResult = DialogResult.Cancel;
                        return true;
                    });
                    return DialogResult.None;
                };
                h.Click("deviceTestingToolStripMenuItem");
                Assert.Equal(new[] { "Pass", "Pass", "Fail: No such file or directory", "Fail: answered with ESN 1000001" }, results);
                // The main form must still be visible after the testing dialog closes.
                Assert.True(h.Form.Visible);
            });
        }

        [Fact]
        public void VibrationTestShowsReadingsPerMinute()
        {
            Harness.Run(h =>
            {
                ListUnits(h);
                string[] lines = null, boxes = null, afterGone = null;
                h.Answer = f =>
                {
                    // Any form's msgbox_text field is read when it exists, so the prompt about
                    // losing readings is answered Yes and every other message box OK.
                    string text = f.GetType().GetField("msgbox_text", Harness.Any)?.GetValue(f) as string ?? "";
                    if (text.Contains("readings will be lost")) return DialogResult.Yes;
                    if (!(f is vibSensorTestingForm)) return DialogResult.OK;
                    ComboBox units = Field<ComboBox>(f, "SMARTONE_ComboBox");
                    RichTextBox readings = Field<RichTextBox>(f, "vibOutRichTextBox");
                    Button start = Field<Button>(f, "startTestButton");
                    // stage moves from 0 to 1 to 2 as the test reads readings, tries the
                    // unattached unit and restarts; each Drive tick acts only when its stage's
                    // condition holds.
                    int stage = 0;
                    units.SelectedIndex = 1;
                    // BeginInvoke queues the Start click on the dialog's message queue instead of
                    // running it inside this handler.
                    f.BeginInvoke(new Action(start.PerformClick));
                    Drive(() =>
                    {
                        if (stage == 0 && Field<Timer>(f, "vibTimer").Enabled)
                        {
                            // Four ticks of the form's own timer code: one reading per two ticks.
                            for (int i = 0; i < 4; i++)
                                f.GetType().GetMethod("vibTimer_Tick", Harness.Any).Invoke(f, new object[] { null, EventArgs.Empty });
                            // Four calls of vibTimer_Tick give two readings; the lines and the
                            // current, min and max boxes are copied before Stop is clicked.
                            lines = readings.Lines;
                            boxes = new[] { "currentTextBox", "minTextBox", "maxTextBox" }.Select(b => Field<TextBox>(f, b).Text).ToArray();
                            Field<Button>(f, "stopTestButton").PerformClick();
                            stage = 1;
                        }
                        else if (stage == 1 && start.Enabled)
                        {
                            // The unit on a port where nothing is attached is refused before any test starts.
                            units.SelectedIndex = 2;
                            // Index 2 is the row ListUnits added for an unattached port; Start
                            // must refuse it and leave the readings box empty.
                            start.PerformClick();
                            afterGone = readings.Lines;
                            units.SelectedIndex = 1;
                            f.BeginInvoke(new Action(start.PerformClick));
                            stage = 2;
                        }
                        else if (stage == 2 && Field<Timer>(f, "vibTimer").Enabled)
                        {
                            // Closing the window while a test without time limit runs ends the test and the dialog.
                            f.Close();
                            return true;
                        }
                        return false;
                    });
                    return DialogResult.None;
                };
                h.Click("testVibrationSensorSensitivityToolStripMenuItem");
                Assert.Equal("Test Started", lines[0]);
                // Each reading line has the form "n - value", numbered from 1; the part after the
                // dash is parsed, and int.Parse accepts its surrounding spaces.
                int[] values = lines.Skip(1).Select((l, i) => { Assert.StartsWith(i + 1 + " - ", l); return int.Parse(l.Split('-')[1]); }).ToArray();
                Assert.Equal(2, values.Length);
                // The boxes must show the last reading as current, and the smallest and largest
                // readings as min and max.
                Assert.Equal(new[] { values[1], values.Min(), values.Max() }.Select(v => v.ToString()), boxes);
                Assert.Contains(h.Dialogs, d => d.Contains("no longer attached"));
                Assert.Empty(afterGone);
            });
        }

        [Fact]
        public void ProgrammingHistoryLoadsTheChosenRecord()
        {
            // Two records that differ, as a programming run writes them, and one line each.
            string a = Harness.Temp("history-a.gcfg2"), b = Harness.Temp("history-b.gcfg2");
            Harness.Run(h =>
            {
                h.SetValue("statisticsIntervalDaysNUD", 12);
                h.ChooseFile("saveConfigurationToolStripMenuItem", "geminiSaveFileDialog", a);
            });
            Harness.Run(h =>
            {
                h.SetValue("statisticsIntervalDaysNUD", 20);
                h.ChooseFile("saveConfigurationToolStripMenuItem", "geminiSaveFileDialog", b);
                // The binary history is the two profiles back to back, 74 bytes each, so index 1
                // of the list selects the second one, saved with 20.
                File.WriteAllBytes(Bhist, File.ReadAllBytes(a).Concat(File.ReadAllBytes(b)).ToArray());
                File.WriteAllLines(Thist, new[] { "1/1/2025,10:00,1000001", "1/1/2025,10:05,1000002" });
                h.Answer = f => DialogResult.Yes;
                h.Click("newDefaultConfigurationToolStripMenuItem");

                string[] shown = null;
                h.Answer = f =>
                {
                    ListBox units = Field<ListBox>(f, "historyListBox");
                    shown = units.Items.Cast<string>().ToArray();
                    units.SelectedIndex = 1;
                    Field<Button>(f, "okButton").PerformClick();
                    return DialogResult.None;
                };
                h.Click("openProgrammingHistoryToolStripMenuItem");
                // The list must show the text history lines unchanged and in order.
                Assert.Equal(File.ReadAllLines(Thist), shown);
                Assert.Equal(20, h.Value("statisticsIntervalDaysNUD"));
                Assert.Single(h.Dialogs, d => d.StartsWith("programmingHistoryForm"));
            });
        }

        [Fact]
        public void DamagedProgrammingHistoryIsSetAside()
        {
            Harness.Run(h =>
            {
                // A record of 74 zero bytes with two text lines is expected to be rejected as
                // damaged.
                File.WriteAllBytes(Bhist, new byte[74]);
                File.WriteAllLines(Thist, new[] { "1/1/2025,10:00,1000001", "1/1/2025,10:05,1000002" });
                h.Click("openProgrammingHistoryToolStripMenuItem");
                Assert.Contains(h.Dialogs, d => d.Contains("History Files have been damaged"));
                Assert.DoesNotContain(h.Dialogs, d => d.StartsWith("programmingHistoryForm"));
                // The text file is set aside with both lines kept in .bak, and both history files
                // end up missing or empty.
                Assert.Equal(2, Lines(Thist + ".bak"));
                Assert.Equal(0, Length(Bhist) + Length(Thist));
                // loadOrReset must be false again after the refusal.
                Assert.False(h.Get<bool>("loadOrReset"));
            });
        }
    }
}
