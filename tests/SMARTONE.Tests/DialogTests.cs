/*
 * Drives the main configuration form through Harness to check three dialogs: the new default
 * confirmation, which resets the form only on Yes; the configuration summary, whose text is copied
 * from displayParametersForm while it is open; and the vibration settings dialog, whose values
 * must stick on OK, stay through a later Cancel and reach the saved profile. Each test sets
 * h.Answer before the click that opens a dialog, so the handler sees that form and decides how it
 * closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SMARTONE.Tests
{
    /// <summary>Jobs 8, 13 and 14: the new default, configuration summary and vibration settings dialogs.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Searches every control Harness.All returns for the form, nested ones included; First
        /// throws when no control of type T has that name, which fails the test.
        /// </summary>
        static T Find<T>(Form f, string name) where T : Control
        {
            return Harness.All(f).OfType<T>().First(c => c.Name == name);
        }

        [Fact]
        public void NewDefaultResetsOnYesAndKeepsOnNo()
        {
            Harness.Run(h =>
            {
                h.Click("relocationModeRadioButton");
                h.SetValue("statisticsIntervalDaysNUD", 12);

                // Answering No first means the relocation choice and the 12-day statistics
                // interval must both survive.
                h.Answer = f => DialogResult.No;
                h.Click("newDefaultConfigurationToolStripMenuItem");
                Assert.True(h.Get<RadioButton>("relocationModeRadioButton").Checked);
                Assert.Equal(12, h.Value("statisticsIntervalDaysNUD"));

                // On Yes the form returns to its defaults; the count of 2 includes the dialog
                // answered No above, so both confirmations were shown.
                h.Answer = f => DialogResult.Yes;
                h.Click("newDefaultConfigurationToolStripMenuItem");
                Assert.Equal(2, h.Dialogs.Count(d => d.StartsWith("newDefaultConfigForm")));
                Assert.True(h.Get<RadioButton>("trackingModeRadioButton").Checked);
                Assert.True(h.Get<RadioButton>("woMotionReportingRadioButton").Checked);
                // modeOfOperation is compared through ToString, so the name of the enum value is
                // what must match.
                Assert.Equal("StandardWO", h.Get<object>("modeOfOperation").ToString());
                Assert.Equal(30, h.Value("statisticsIntervalDaysNUD"));
                TabControl.TabPageCollection pages = h.Get<TabControl>("mainTabControl").TabPages;
                Assert.Contains(h.Get<TabPage>("locationMessagesTabPage"), pages.Cast<TabPage>());
                Assert.DoesNotContain(h.Get<TabPage>("insideSquareTabPage"), pages.Cast<TabPage>());
            });
        }

        [Fact]
        public void SummaryListsTheCurrentSettings()
        {
            Harness.Run(h =>
            {
                h.Click("wMotionReportingRadioButton");
                h.Get<TabControl>("mainTabControl").SelectedTab = h.Get<TabPage>("locationMessagesTabPage");
                h.Click("timesOfDayMessageRadioButton");
                h.SetValue("hoursNUD", 6);
                h.Click("addButton");
                h.SetValue("hoursNUD", 18);
                h.Click("addButton");
                string[] times = h.Get<ListBox>("timeIntervalListBox").Items.Cast<string>().ToArray();
                h.SetValue("statisticsIntervalDaysNUD", 12);
                h.Get<CheckBox>("replaceBatteryIntervalCheckBox").Checked = false;
                h.Get<CheckBox>("input1ChangeState_EnabledCheckBox").Checked = true;
                h.Click("input1OpensRadioButton");
                h.Get<CheckBox>("countInput2CheckBox").Checked = true;
                h.SetValue("input2CountEventsNUD", 7);

                // shown stays null unless the summary dialog opened, which the NotNull check below
                // catches.
                string shown = null;
                h.Answer = f =>
                {
                    if (f is displayParametersForm) shown = Find<TextBox>(f, "summaryTextBox").Text;
                    return DialogResult.OK;
                };
                h.Click("viewConfigSummaryButton");
                Assert.NotNull(shown);
                Assert.Contains("Tracking with motion reporting", shown);
                Assert.Contains("Times of day messages:", shown);
                foreach (string t in times) Assert.Contains(t, shown);
                // Nothing on the motion page is set in this test, so the 10 minutes and the value
                // 12 are what the form holds after switching to motion reporting.
                Assert.Contains("In motion message: every 0 days 0 hours 10 minutes", shown);
                Assert.Contains("Vibration sensor motion value: 12", shown);
                Assert.Contains("State change message: when opens, with GPS", shown);
                Assert.Contains("Count: times closed, every 7 events", shown);
                Assert.Contains("Statistics message: every 12 days 0 hours 0 minutes", shown);
                Assert.Contains("Replace battery message: off", shown);
            });
        }

        [Fact]
        public void VibrationSettingsKeptOnOkDroppedOnCancelAndSaved()
        {
            string path = Harness.Temp("vibration.gcfg2");
            Harness.Run(h =>
            {
                h.Click("wMotionReportingRadioButton");
                h.Get<TabControl>("mainTabControl").SelectedTab = h.Get<TabPage>("motionSettingsTabPage");
                // OK runs first and stores 20, 9 and 4; Cancel then enters 3, 100 and 100, and the
                // same three assertions prove those were dropped.
                foreach (DialogResult answer in new[] { DialogResult.OK, DialogResult.Cancel })
                {
                    h.Answer = f =>
                    {
                        // Each pass sets its own handler before its click, so the handler reads
                        // that pass's answer.
                        Find<NumericUpDown>(f, "vibrationSensorMotionNUD").Value = answer == DialogResult.OK ? 20 : 3;
                        Find<NumericUpDown>(f, "stateOfVibrationNUD").Value = answer == DialogResult.OK ? 9 : 100;
                        Find<NumericUpDown>(f, "stateOfLackingVibrationNUD").Value = answer == DialogResult.OK ? 4 : 100;
                        Find<Button>(f, answer == DialogResult.OK ? "okButton" : "cancelButton").PerformClick();
                        // The dialog is closed by its own button above, and the handler returns
                        // None instead of a result of its own.
                        return DialogResult.None;
                    };
                    h.Click("vibrationSettingsButton");
                    Assert.Equal("20", h.Get<string>("myGemFormVibSensorMotion"));
                    Assert.Equal(9, h.Get<decimal>("myGemFormVibMotion"));
                    Assert.Equal(4, h.Get<decimal>("myGemFormLackingVibMotion"));
                }
                Assert.Equal(2, h.Dialogs.Count(d => d.StartsWith("vibrationSettingsForm")));

                h.Answer = f => DialogResult.OK;
                h.ChooseFile("saveConfigurationToolStripMenuItem", "geminiSaveFileDialog", path);
                byte[] saved = File.ReadAllBytes(path);
                // The sensor motion value sits in bits 2 to 6 of byte 47, masked with 0x7C and
                // shifted down by 2, so it can range 0 to 31; bytes 48 and 49 hold the other two
                // values whole.
                Assert.Equal(20, (saved[47] & 0x7C) >> 2);
                Assert.Equal(9, saved[48]);
                Assert.Equal(4, saved[49]);
            });
        }
    }
}
