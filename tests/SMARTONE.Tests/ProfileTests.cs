/*
 * Saves the form's settings as a profile and loads them back through the File menu, by drag and
 * drop onto the form and from a path given when the program starts, then checks that damaged,
 * locked, wrong or out-of-range files are refused while the form keeps its values. SetSettings and
 * AssertSettings work as a pair: values entered in one unit come back as the form shows them after
 * loading. Seal recomputes the trailing CRC-24 after a test edits bytes, so only the edit under
 * test is invalid, and ShortProfile builds the 67-byte layout from a saved 74-byte one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SMARTONE.Tests
{
    /// <summary>Jobs 9-11: profiles saved and loaded through the File menu, drag and drop and the command line.</summary>
    public class ProfileTests
    {
        /// <summary>
        /// Part of the message the form shows when a byte was changed without resealing, as the
        /// damaged-file checks below expect.
        /// </summary>
        const string Damaged = "has been incorrectly modified";

        /// <summary>Settings from several pages: relocation mode, square size in km, COL check interval, options, both inputs.</summary>
        static void SetSettings(Harness h)
        {
            h.Click("relocationModeRadioButton");
            // 1.5 km is entered here and AssertSettings expects 1500 in meters after loading,
            // since the profile holds whole meters.
            h.Get<ComboBox>("insideSquareDistanceComboBox").SelectedItem = "kilometers";
            h.SetValue("insideSquareDistanceNUD", 1.5m);
            h.SetValue("COLDeterminationIntervalHoursNUD", 2);
            h.SetValue("statisticsIntervalDaysNUD", 12);
            h.Get<CheckBox>("replaceBatteryIntervalCheckBox").Checked = false;
            h.Get<CheckBox>("input1ChangeState_EnabledCheckBox").Checked = true;
            h.Click("input1OpensRadioButton");
            // Index 1 is the entry AssertSettings reads back as Without GPS.
            h.Get<ComboBox>("input1SendMessage_ComboBox").SelectedIndex = 1;
            h.Get<CheckBox>("countInput2CheckBox").Checked = true;
            h.SetValue("input2CountEventsNUD", 7);
        }

        static void AssertSettings(Harness h)
        {
            Assert.True(h.Get<RadioButton>("relocationModeRadioButton").Checked);
            Assert.Equal(1500, h.Value("insideSquareDistanceNUD"));
            Assert.Equal("meters", h.Get<ComboBox>("insideSquareDistanceComboBox").Text);
            Assert.Equal(2, h.Value("COLDeterminationIntervalHoursNUD"));
            Assert.Equal(12, h.Value("statisticsIntervalDaysNUD"));
            Assert.False(h.Get<CheckBox>("replaceBatteryIntervalCheckBox").Checked);
            Assert.True(h.Get<RadioButton>("input1OpensRadioButton").Checked);
            Assert.Equal("Without GPS", h.Get<ComboBox>("input1SendMessage_ComboBox").Text);
            Assert.True(h.Get<CheckBox>("countInput2CheckBox").Checked);
            Assert.Equal(7, h.Value("input2CountEventsNUD"));
        }

        /// <summary>
        /// Confirms a new default configuration with Yes and restores the caller's handler, so
        /// tests can return to defaults between their own dialog steps.
        /// </summary>
        static void NewDefault(Harness h)
        {
            Func<Form, DialogResult> before = h.Answer;
            h.Answer = f => DialogResult.Yes;
            h.Click("newDefaultConfigurationToolStripMenuItem");
            h.Answer = before;
        }

        /// <summary>Stores a CRC-24 over all but the last 3 bytes in those bytes, low byte first.</summary>
        static byte[] Seal(byte[] b)
        {
            // For a 74-byte profile the CRC covers bytes 0 to 70 and is written to 71, 72 and 73;
            // for the 67-byte layout it covers 0 to 63 and goes to 64 to 66.
            uint crc = CRCFunctions.CalcCRC24(b, (ushort)(b.Length - 3));
            for (int i = 0; i < 3; i++) b[b.Length - 3 + i] = (byte)(crc >> (8 * i));
            return b;
        }

        /// <summary>The 67-byte 0xAA layout: op and motion blocks, the first 10 accum bytes, CRC at 64.</summary>
        static byte[] ShortProfile(byte[] saved)
        {
            // Only the first 64 bytes of the long profile are copied; byte 0 is then set to 0xAA
            // and Seal fills the last three bytes.
            byte[] b = new byte[67];
            Array.Copy(saved, b, 64);
            b[0] = 0xAA;
            return Seal(b);
        }

        [Fact]
        public void SavedProfileLoadsBackThroughTheFileMenu()
        {
            string path = Harness.Temp("saved.gcfg2");
            Harness.Run(h =>
            {
                SetSettings(h);
                h.ChooseFile("saveConfigurationToolStripMenuItem", "geminiSaveFileDialog", path);
                // 74 bytes is the long layout that Seal and ShortProfile are built around.
                Assert.Equal(74, new FileInfo(path).Length);

                h.Answer = f => DialogResult.Yes;
                h.Click("newDefaultConfigurationToolStripMenuItem");
                // Statistics back at 30 days shows the reset happened, so AssertSettings below can
                // only pass through the file.
                Assert.Equal(30, h.Value("statisticsIntervalDaysNUD"));

                h.ChooseFile("loadConfigurationToolStripMenuItem", "geminiLoadFileDialog", path);
                AssertSettings(h);
                Assert.Empty(h.Dialogs.FindAll(d => d.Contains("Error")));
            });
        }

        [Fact]
        public void TimesOfDayAndMotionReportingSurviveSaveAndLoad()
        {
            Harness.Run(h =>
            {
                h.Click("wMotionReportingRadioButton");
                h.Get<TabControl>("mainTabControl").SelectedTab = h.Get<TabPage>("locationMessagesTabPage");
                h.Click("timesOfDayMessageRadioButton");
                // TimeOfDay_CB is switched on first, so the 6:30 entry is added as Accumulate and
                // the 18:00 entry, after locationRadioButton, as Location.
                h.Click("TimeOfDay_CB");
                h.SetValue("hoursNUD", 6);
                h.SetValue("minsNUD", 30);
                h.Click("addButton");
                h.Click("locationRadioButton");
                h.SetValue("hoursNUD", 18);
                h.SetValue("minsNUD", 0);
                h.Click("addButton");
                string[] times = h.Get<ListBox>("timeIntervalListBox").Items.Cast<string>().ToArray();
                Assert.Equal(2, times.Length);
                Assert.EndsWith("Accumulate", times[0]);
                Assert.EndsWith("Location", times[1]);
                string path = h.Save("times.gcfg2");

                NewDefault(h);
                // The reset clears the times-of-day choice, so its return below comes from the
                // file.
                Assert.False(h.Get<RadioButton>("timesOfDayMessageRadioButton").Checked);
                h.ChooseFile("loadConfigurationToolStripMenuItem", "geminiLoadFileDialog", path);
                Assert.True(h.Get<RadioButton>("wMotionReportingRadioButton").Checked);
                Assert.True(h.Get<RadioButton>("timesOfDayMessageRadioButton").Checked);
                Assert.Equal(times, h.Get<ListBox>("timeIntervalListBox").Items.Cast<string>().ToArray());
                Assert.Empty(h.Dialogs.FindAll(d => d.Contains("Error")));
            });
        }

        [Fact]
        public void ShortProfileLoadsAndDamagedProfilesAreRefused()
        {
            Harness.Run(h =>
            {
                SetSettings(h);
                byte[] saved = File.ReadAllBytes(h.Save("long.gcfg2"));
                string shortPath = Harness.Temp("short.gcfg");
                // The short file gets a .gcfg extension, unlike the .gcfg2 files saved elsewhere.
                File.WriteAllBytes(shortPath, ShortProfile(saved));

                NewDefault(h);
                h.ChooseFile("loadConfigurationToolStripMenuItem", "geminiLoadFileDialog", shortPath);
                AssertSettings(h);
                Assert.Empty(h.Dialogs.FindAll(d => d.Contains("Error")));

                // A good history pair still opens after the short profile (the record count must not use its size).
                Directory.CreateDirectory(Harness.Files);
                File.WriteAllBytes(Harness.Files + "History.bhist2", saved);
                // The text history line carries today's date, and any .bak copy is deleted first,
                // so the check below shows the history opened without being set aside.
                File.WriteAllText(Harness.Files + "History.thist2", DateTime.Now.Date.ToShortDateString() + ",10:15,0-1234567\r\n");
                File.Delete(Harness.Files + "History.bhist2.bak");
                h.Answer = f => DialogResult.Cancel;
                h.Click("openProgrammingHistoryToolStripMenuItem");
                Assert.Contains(h.Dialogs, d => d.StartsWith("programmingHistoryForm"));
                Assert.DoesNotContain(h.Dialogs, d => d.Contains("Warning"));
                Assert.False(File.Exists(Harness.Files + "History.bhist2.bak"));

                // One changed byte in either layout is refused and the form keeps its settings.
                NewDefault(h);
                h.Answer = f => DialogResult.OK;
                foreach (byte[] good in new[] { saved, ShortProfile(saved) })
                {
                    // The lowest bit of byte 40 is flipped without resealing, so the stored CRC no
                    // longer matches; offset 40 lies inside both layouts.
                    byte[] bad = (byte[])good.Clone();
                    bad[40] ^= 0x01;
                    string badPath = Harness.Temp("damaged.gcfg2");
                    File.WriteAllBytes(badPath, bad);
                    // Only dialogs recorded after this count are checked, and statistics staying
                    // at 30 shows nothing from the file was applied.
                    int before = h.Dialogs.Count;
                    h.ChooseFile("loadConfigurationToolStripMenuItem", "geminiLoadFileDialog", badPath);
                    Assert.Contains(h.Dialogs.Skip(before), d => d.Contains(Damaged));
                    Assert.Equal(30, h.Value("statisticsIntervalDaysNUD"));
                }

                // A file another program holds open is refused too, and the form still warns as a user edits it.
                int count = h.Dialogs.Count;
                // FileShare.None keeps the file open and unshared until the load attempt returns,
                // so the form cannot open it.
                using (new FileStream(shortPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    h.ChooseFile("loadConfigurationToolStripMenuItem", "geminiLoadFileDialog", shortPath);
                Assert.Contains(h.Dialogs.Skip(count), d => d.Contains("Error"));
                // After the refusal, checking the state box and then enabling time-of-day
                // accumulate must still raise the "cannot be combined" warning.
                h.Get<CheckBox>("input1ChangeState_EnabledCheckBox").Checked = true;
                h.Click("timesOfDayMessageRadioButton");
                h.Click("TimeOfDay_CB");
                Assert.Contains(h.Dialogs.Skip(count), d => d.Contains("cannot be combined"));

                // A times-of-day profile whose first time is past the end of the day is refused.
                byte[] late = (byte[])saved.Clone();
                // 0x80 is set in byte 1 and the 24 bytes from 13 to 36 are cleared; bytes 13 and
                // 14 then get 1441, one more than the 1440 minutes of a day, high byte first as 5
                // and 161, and the file is resealed so only that value is wrong.
                late[1] |= 0x80;
                Array.Clear(late, 13, 24);
                late[13] = 1441 >> 8;
                late[14] = 1441 & 0xFF;
                string latePath = Harness.Temp("late.gcfg2");
                File.WriteAllBytes(latePath, Seal(late));
                h.ChooseFile("loadConfigurationToolStripMenuItem", "geminiLoadFileDialog", latePath);
                Assert.Contains("has invalid parameters", h.Dialogs.Last());
                Assert.Equal(30, h.Value("statisticsIntervalDaysNUD"));
            });
        }

        [Fact]
        public void ProfileLoadsWhenDroppedOrNamedOnTheCommandLine()
        {
            // path is assigned in the first run and used by the next two, which start from the
            // file that run saved.
            string path = null;
            Harness.Run(h =>
            {
                SetSettings(h);
                path = h.Save("dropped.gcfg2");
            });
            string text = Harness.Temp("notes.txt");
            File.WriteAllText(text, "x");
            // The damaged copy flips one bit of byte 40 without resealing, as in the file-menu
            // test.
            byte[] bad = File.ReadAllBytes(path);
            bad[40] ^= 0x01;
            string badPath = Harness.Temp("damaged.gcfg2");
            File.WriteAllBytes(badPath, bad);

            Harness.Run(h =>
            {
                // This run is started with path, so the saved settings must already be on the form
                // before anything is clicked.
                AssertSettings(h);
                NewDefault(h);

                int before = h.Dialogs.Count;
                // Two files in one drop and a .txt file are each refused with their own message,
                // and neither changes the statistics interval.
                Drop(h, path, path);
                Drop(h, text);
                Assert.Equal(30, h.Value("statisticsIntervalDaysNUD"));
                Assert.Contains(h.Dialogs.Skip(before), d => d.Contains("Please Drag only one file"));
                Assert.Contains(h.Dialogs.Skip(before), d => d.Contains("Wrong file type"));

                // After a damaged file is refused the form still warns as a user edits it.
                Drop(h, badPath);
                Assert.Contains(h.Dialogs.Skip(before), d => d.Contains(Damaged));
                h.Get<CheckBox>("input1ChangeState_EnabledCheckBox").Checked = true;
                h.Click("timesOfDayMessageRadioButton");
                h.Click("TimeOfDay_CB");
                Assert.Contains(h.Dialogs.Skip(before), d => d.Contains("cannot be combined"));

                before = h.Dialogs.Count;
                // A single good profile dropped last brings the full settings back.
                Drop(h, path);
                AssertSettings(h);
                Assert.DoesNotContain(h.Dialogs.Skip(before), d => d.Contains("Error"));
            }, path);

            // A mistyped name is refused once, the rest of Load runs and the form keeps its defaults.
            Harness.Run(h =>
            {
                // This run is started with a name that does not exist: exactly one dialog holds
                // this text, loading is false afterwards, TalteviaTimer runs and the defaults
                // stay.
                Assert.Single(h.Dialogs, d => d.Contains("This is a directory."));
                Assert.False(h.Get<bool>("loading"));
                Assert.True(h.Get<Timer>("TalteviaTimer").Enabled);
                Assert.True(h.Get<RadioButton>("trackingModeRadioButton").Checked);
                Assert.Equal(30, h.Value("statisticsIntervalDaysNUD"));
            }, Harness.Temp("nosuch.gcfg2"));
        }

        static void Drop(Harness h, params string[] files)
        {
            // The drop carries the paths in FileDrop format; the form's private DragDrop handler
            // is called directly with zero key state and position, then messages are pumped.
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            h.Call("geminiConfigToolForm_DragDrop", h.Form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));
            h.Pump();
        }

        [Fact]
        public void OldSquareSizeWarningNamesTheSettingThatWasRaised()
        {
            Harness.Run(h =>
            {
                SetSettings(h);
                byte[] saved = File.ReadAllBytes(h.Save("old.gcfg2"));
                h.Answer = f => DialogResult.OK;

                // Byte 50: the motion square size, 75 m.
                byte[] motion = (byte[])saved.Clone();
                motion[50] = 75;
                string path = Harness.Temp("oldmotion.gcfg2");
                File.WriteAllBytes(path, Seal(motion));
                // Both checks expect exactly one new dialog mentioning < 100 meters, and that
                // dialog must name the setting whose byte was changed.
                int before = h.Dialogs.Count;
                h.ChooseFile("loadConfigurationToolStripMenuItem", "geminiLoadFileDialog", path);
                Assert.Contains("Motion Distance", Assert.Single(h.Dialogs.Skip(before), d => d.Contains("< 100 meters")));

                // Bytes 51-52: the change of location square size, 75 m.
                byte[] col = (byte[])saved.Clone();
                // 75 is written as a two-byte value with high byte 0, the same layout checked for
                // the square size in ModeTests.
                col[51] = 0;
                col[52] = 75;
                path = Harness.Temp("oldcol.gcfg2");
                File.WriteAllBytes(path, Seal(col));
                before = h.Dialogs.Count;
                h.ChooseFile("loadConfigurationToolStripMenuItem", "geminiLoadFileDialog", path);
                Assert.Contains("Change of Location Range", Assert.Single(h.Dialogs.Skip(before), d => d.Contains("< 100 meters")));
            });
        }
    }
}
