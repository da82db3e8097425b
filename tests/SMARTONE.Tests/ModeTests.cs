/*
 * Checks how the operating-mode radio buttons rebuild the main form, how the change-of-location
 * square size converts between units and is stored, and how input and time-of-day settings are
 * written into the saved profile and the configuration summary. Pages turns a tab control into a
 * comma list of page names for exact comparison, and Summary opens the summary dialog and reads
 * its text while keeping the caller's dialog handler. Profiles are saved with h.Save and read back
 * as raw bytes, so each assertion pins a byte offset and its expected value.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SMARTONE.Tests
{
    /// <summary>Jobs 15, 18 and 19: the operating mode, the input pages and the change of location area.</summary>
    public class ModeTests
    {
        /// <summary>
        /// Names lose their TabPage suffix and keep their order, so "modeOfOperationTabPage"
        /// becomes "modeOfOperation" and a page in another position fails the comparison.
        /// </summary>
        static string Pages(Harness h, string tabControl)
        {
            return string.Join(",", h.Get<TabControl>(tabControl).TabPages.Cast<TabPage>().Select(p => p.Name.Replace("TabPage", "")));
        }

        static string Summary(Harness h)
        {
            string text = null;
            // The caller's handler is saved and put back after the click, so tests can call
            // Summary between their own dialog steps.
            Func<Form, DialogResult> before = h.Answer;
            h.Answer = f =>
            {
                // Takes the first TextBox on the summary dialog and joins its Lines with \n, so
                // each summary line can be matched with Contains.
                if (f is displayParametersForm) text = string.Join("\n", Harness.All(f).OfType<TextBox>().First().Lines);
                return DialogResult.OK;
            };
            h.Click("viewConfigSummaryButton");
            h.Answer = before;
            return text;
        }

        [Fact]
        public void ModeButtonsRebuildThePagesDefaultsAndBackground()
        {
            Harness.Run(h =>
            {
                const string tracking = "modeOfOperation,locationMessages,inputSettings,options";
                const string motion = "modeOfOperation,motionSettings,locationMessages,inputSettings,options";
                const string col = "modeOfOperation,insideSquare,inputSettings,options";
                // Every mode is entered from each neighbour, tracking with motion straight into both COL modes.
                var steps = new[]
                {
                    new { radio = "wMotionReportingRadioButton", mode = "StandardW", pages = motion, vib = 3 },
                    new { radio = "changeOfLocationModeRadioButton", mode = "Theft", pages = col, vib = 3 },
                    new { radio = "trackingModeRadioButton", mode = "StandardWO", pages = tracking, vib = 2 },
                    new { radio = "wMotionReportingRadioButton", mode = "StandardW", pages = motion, vib = 3 },
                    new { radio = "woMotionReportingRadioButton", mode = "StandardWO", pages = tracking, vib = 2 },
                    new { radio = "wMotionReportingRadioButton", mode = "StandardW", pages = motion, vib = 3 },
                    new { radio = "relocationModeRadioButton", mode = "Reduced", pages = col, vib = 3 },
                    new { radio = "changeOfLocationModeRadioButton", mode = "Theft", pages = col, vib = 3 },
                    new { radio = "trackingModeRadioButton", mode = "StandardWO", pages = tracking, vib = 2 },
                    new { radio = "relocationModeRadioButton", mode = "Reduced", pages = col, vib = 3 },
                };
                // Before any click the form must show the tracking pages, the state the steps
                // start from.
                Assert.Equal(tracking, Pages(h, "mainTabControl"));
                foreach (var step in steps)
                {
                    // The background is captured before each click; NotSame below needs a
                    // different image object after every mode change, even between the two COL
                    // modes.
                    object background = h.Form.BackgroundImage;
                    h.Click(step.radio);
                    Assert.Equal(Enum.Parse(typeof(Mode_Of_Operation), step.mode), h.Get<Mode_Of_Operation>("modeOfOperation"));
                    Assert.Equal(step.pages, Pages(h, "mainTabControl"));
                    // vib is the tab count expected on all three input tab controls: 3 when a
                    // vibration page sits next to the two inputs, 2 without it.
                    foreach (string sub in new[] { "inputStateMessageTabControl", "inputMessageIntervalTabControl", "accumulateCountMessageTabControl" })
                        Assert.Equal(step.vib, h.Get<TabControl>(sub).TabCount);
                    Assert.NotSame(background, h.Form.BackgroundImage);
                    Assert.Equal(step.vib == 3 ? "Message Interval for Inputs and Vibration:" : "Message Interval for both Inputs:", h.Get<Label>("accumIntervalLabel").Text);
                    if (step.mode == "StandardW") Assert.Equal(10, h.Value("inMotionIntervalMinsNUD"));
                    if (step.mode == "Theft") Assert.Equal(30, h.Value("intervalOutsideCOLInMotionMinsNUD"));
                    // Reduced mode's default is checked as a total of minutes, hours times 60 plus
                    // minutes, so 1 h 0 min and 0 h 60 min both give 60.
                    if (step.mode == "Reduced") Assert.Equal(60, h.Value("intervalOutsideCOLInMotionHoursNUD") * 60 + h.Value("intervalOutsideCOLInMotionMinsNUD"));
                    // In both COL modes the inside-COL interval box must be checked in Theft mode
                    // and cleared in Reduced mode.
                    if (step.pages == col) Assert.Equal(step.mode == "Theft", h.Get<CheckBox>("insideCOLIntervalEnabledCheckBox").Checked);
                }
                // No mode change may open a dialog.
                Assert.Empty(h.Dialogs);
            });
        }

        [Fact]
        public void SquareSizeConvertsBetweenUnitsKeepsItsMinimumsAndIsSavedInMeters()
        {
            Harness.Run(h =>
            {
                h.Click("changeOfLocationModeRadioButton");
                h.Show("insideSquareTabPage");
                NumericUpDown size = h.Get<NumericUpDown>("insideSquareDistanceNUD");
                ComboBox units = h.Get<ComboBox>("insideSquareDistanceComboBox");
                // convert selects a unit, pumps messages for 50 ms, then returns the value and the
                // minimum as one string.
                Func<string, string> convert = unit =>
                {
                    units.SelectedItem = unit;
                    h.Pump(50);
                    return size.Value + " " + size.Minimum;
                };
                h.SetValue("insideSquareDistanceNUD", 500);
                // 500 m is about 546.8 yards, 0.3107 miles and 0.5 km; each expected string gives
                // the value and then the 200 m minimum shown in that unit.
                Assert.Equal("546 219", convert("yards"));
                Assert.Equal("0.311 0.125", convert("miles"));
                Assert.Equal("0.5 0.2", convert("kilometers"));
                Assert.Equal("500 200", convert("meters"));
                // The smallest size in meters is still allowed once shown in yards.
                h.SetValue("insideSquareDistanceNUD", 200);
                // 200 m is about 218.7 yards; with the yard minimum at 219, the lowest value is
                // 219 yards, about 200.25 m, so it still meets 200 m.
                Assert.Equal("219 219", convert("yards"));

                convert("kilometers");
                h.SetValue("insideSquareDistanceNUD", 0.35m);
                byte[] profile = File.ReadAllBytes(h.Save("settings.gcfg2"));
                // Bytes 51 and 52 hold the size in whole meters, high byte first: 0.35 km gives
                // 350, stored as 1 and 94.
                Assert.Equal(350, profile[51] << 8 | profile[52]);
                Assert.Contains("Change of location distance: 350 meters", Summary(h));

                // The smallest size in miles is at least 200 m and its profile loads back.
                convert("miles");
                // The mile minimum of 0.125 is about 201.2 m, so the saved whole-meter value is
                // 201, and loading the file back gives 201.
                h.SetValue("insideSquareDistanceNUD", size.Minimum);
                string path = h.Save("smallest.gcfg2");
                profile = File.ReadAllBytes(path);
                Assert.Equal(201, profile[51] << 8 | profile[52]);
                h.ChooseFile("loadConfigurationToolStripMenuItem", "geminiLoadFileDialog", path);
                Assert.Equal(201, h.Value("insideSquareDistanceNUD"));
                Assert.DoesNotContain(h.Dialogs, d => d.Contains("Error"));
            });
        }

        [Fact]
        public void InputSetupBitsLandInTheProfileAndTheSummary()
        {
            Harness.Run(h =>
            {
                h.Click("wMotionReportingRadioButton");
                h.Show("inputSettingsTabPage");
                h.Click("input1ChangeState_EnabledCheckBox");
                h.Click("input1OpensRadioButton");
                ComboBox gps = h.Get<ComboBox>("input1SendMessage_ComboBox");
                gps.SelectedIndex = gps.Items.IndexOf("Without GPS");
                h.Click("accumulateInput1CheckBox");
                h.SetValue("input1AccumHoursNUD", 2);
                // SelectedIndex 1 and then 2 switch the accumulate and count tab control to its
                // second and third pages before their controls are clicked.
                h.Get<TabControl>("accumulateCountMessageTabControl").SelectedIndex = 1;
                h.Click("countInput2CheckBox");
                h.SetValue("input2CountEventsNUD", 5);
                h.Get<TabControl>("accumulateCountMessageTabControl").SelectedIndex = 2;
                h.Click("vibChangeState_EnabledCheckBox");
                h.Click("vibEntersRadioButton");
                h.Click("accumulateCountVibrationCheckBox");
                h.SetValue("vibrationAccumHoursNUD", 3);
                h.Click("accumulateCountVibSOLVRadioButton");

                byte[] profile = File.ReadAllBytes(h.Save("settings.gcfg2"));
                // Bytes 7, 8 and 70 are compared as exact sums of flags, so any extra or missing
                // bit from these choices fails the test.
                Assert.Equal(2 | 4 | 8, profile[7]);
                // Bytes 54 to 63 are compared next as five two-byte values, high byte first: 12
                // ticks is 2 hours, 18 is 3 hours, and 10080 is 7 × 24 × 60 minutes, stored as 39
                // and 96.
                Assert.Equal(32, profile[8]);
                // 2 and 3 hours in 10-minute ticks, count 5, and the 7-day accumulate message.
                Assert.Equal(new byte[] { 0, 12, 0, 0, 0, 18, 0, 5, 10080 >> 8, 10080 & 255 }, profile.Skip(54).Take(10).ToArray());
                Assert.Equal(1 | 4 | 8 | 16 | 32, profile[70]);
                string summary = Summary(h);
                Assert.Contains("State change message: when opens, without GPS", summary);
                Assert.Contains("Accumulate: time closed, 2 hours", summary);
                Assert.Contains("Count: times closed, every 5 events", summary);
                Assert.Contains("State change message: on entering vibration, without GPS", summary);
                Assert.Contains("Accumulate: time in state of lacking vibration, 3 hours", summary);
                // Neither saving nor the summary may show a message box.
                Assert.Empty(h.Dialogs.FindAll(d => d.StartsWith("MessageBoxForm")));
            });
        }

        [Fact]
        public void TimeOfDayAccumulateMarksItsSlotsAndRefusesStateMessages()
        {
            Harness.Run(h =>
            {
                h.Show("locationMessagesTabPage");
                h.Click("timesOfDayMessageRadioButton");
                h.Show("inputSettingsTabPage");
                h.Click("TimeOfDay_CB");
                // Turning on time-of-day accumulate also selects the accumulation radio button on
                // the schedule page.
                Assert.True(h.Get<RadioButton>("accumulationRB").Checked);
                h.Show("locationMessagesTabPage");
                // 8 and 10 are added as accumulate entries and 9 as a location entry.
                foreach (int hour in new[] { 8, 9, 10 })
                {
                    h.Click(hour == 9 ? "locationRadioButton" : "accumulationRB");
                    h.SetValue("hoursNUD", hour);
                    h.Click("addButton");
                }
                byte[] profile = File.ReadAllBytes(h.Save("settings.gcfg2"));
                // Of the six bytes from 64, only the first two are set, matching the two
                // accumulate entries, and bytes 62 and 63 stay zero.
                Assert.Equal(new byte[] { 1, 1, 0, 0, 0, 0 }, profile.Skip(64).Take(6).ToArray());
                Assert.Equal(0, profile[62] | profile[63]);

                // A state change message cannot be combined with it: the box is cleared again.
                h.Dialogs.Clear();
                h.Show("inputSettingsTabPage");
                h.Click("input1ChangeState_EnabledCheckBox");
                // The box must end up unchecked with a "cannot be combined" dialog recorded;
                // Dialogs was cleared first so earlier messages cannot satisfy that check.
                Assert.False(h.Get<CheckBox>("input1ChangeState_EnabledCheckBox").Checked);
                Assert.Contains(h.Dialogs, d => d.Contains("cannot be combined"));
                // Turning it off drops the accumulate entries from the schedule.
                h.Click("TimeOfDay_CB");
                // Of the three entries only the 9 o'clock location one remains.
                Assert.Single(h.Get<ListBox>("timeIntervalListBox").Items);
            });
        }
    }
}
