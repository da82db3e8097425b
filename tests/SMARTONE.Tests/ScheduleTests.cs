/*
 * Drives the configuration form's scheduling controls and checks the values it keeps and the
 * warnings it shows. Every test runs inside `Harness.Run`. Tests set `NumericUpDown` controls,
 * click buttons and then read back list contents, interval fields, the stored `timeIntervalArray`
 * and the recorded dialog log. Two tests run with the process time zone moved to a +5:30 offset,
 * so that local and GMT times differ. The interval tests chain edits across several tab pages, and
 * each later step depends on the values the earlier steps left behind.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SMARTONE.Tests
{
    /// <summary>Jobs 16, 17 and 24: the report schedule, the clocks and the intervals that limit each other.</summary>
    public class ScheduleTests
    {
        /// <summary>Runs a test with the computer's clock 5:30 ahead of GMT, so local and GMT times differ.</summary>
        static void RunInIndia(Action<Harness> test)
        {
            // The old `TZ` value is kept so that the `finally` block can put it back, including
            // when the variable was unset.
            string tz = Environment.GetEnvironmentVariable("TZ");
            // The form reads the offset through TimeZone.CurrentTimeZone, which keeps its own copy.
            FieldInfo current = typeof(TimeZone).GetField("currentTimeZone", BindingFlags.Static | BindingFlags.NonPublic);
            // The process must see the new zone through two caches. `ClearCachedData` makes
            // `TimeZoneInfo.Local` read `TZ` again. Nulling the private static field makes
            // `TimeZone.CurrentTimeZone` build a new instance.
            Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
            TimeZoneInfo.ClearCachedData();
            current.SetValue(null, null);
            // The restore in `finally` runs even when an assertion throws, so later tests in the
            // same process see the original zone.
            try { Harness.Run(test); }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
                current.SetValue(null, null);
            }
        }

        /// <summary>
        /// Converts each list item with `ToString`, so the result can be compared directly with
        /// expected strings.
        /// </summary>
        static string[] List(Harness h, string listBox)
        {
            return h.Get<ListBox>(listBox).Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        /// <summary>
        /// Fills the day, hour and minute fields and presses Add. In times-of-day mode the hour and
        /// minute are a local time of day; in interval mode they are a duration.
        /// </summary>
        static void Add(Harness h, int days, int hours, int mins)
        {
            h.SetValue("daysNUD", days);
            h.SetValue("hoursNUD", hours);
            h.SetValue("minsNUD", mins);
            h.Click("addButton");
        }

        /// <summary>
        /// Formats an interval as days/hours/minutes, read from the three controls named by the
        /// prefix plus `DaysNUD`, `HoursNUD` and `MinsNUD`. For example, `"0/11/59"`.
        /// </summary>
        static string Interval(Harness h, string prefix)
        {
            return h.Value(prefix + "DaysNUD") + "/" + h.Value(prefix + "HoursNUD") + "/" + h.Value(prefix + "MinsNUD");
        }

        /// <summary>
        /// Returns the newest dialog, or null if there is none. It then empties the log, so the
        /// next check sees only dialogs raised after this point.
        /// </summary>
        static string LastDialog(Harness h)
        {
            string d = h.Dialogs.LastOrDefault();
            h.Dialogs.Clear();
            return d;
        }

        [Fact]
        public void ScheduleListsLocalAndGmtTimesWithinItsLimits()
        {
            RunInIndia(h =>
            {
                h.Show("locationMessagesTabPage");
                Button add = h.Get<Button>("addButton");
                // The form starts in interval mode with one 12-hour entry, and Add stays disabled
                // while that single entry exists.
                Assert.Equal(new[] { "00 days, 12 hours, 00 minutes" }, List(h, "timeIntervalListBox"));
                Assert.False(add.Enabled);
                h.Click("removeButton");
                Assert.Empty(List(h, "timeIntervalListBox"));
                // Interval mode: one entry of at least 35 minutes.
                Add(h, 0, 0, 10);
                Assert.Equal(new[] { "00 days, 00 hours, 35 minutes" }, List(h, "timeIntervalListBox"));
                Assert.False(add.Enabled);

                // Switching to times of day shows a notice about GMT and empties the list.
                h.Click("timesOfDayMessageRadioButton");
                Assert.Contains("GMT", LastDialog(h));
                Assert.Empty(List(h, "timeIntervalListBox"));
                Add(h, 0, 8, 0);
                // 08:00 local at +5:30 becomes 02:30 GMT.
                Assert.Equal(new[] { "02:30 GMT, 08:00 Local Time, Location" }, List(h, "timeIntervalListBox"));
                Add(h, 0, 8, 20);
                // 08:20 is only 20 minutes after the existing 08:00 entry.
                Assert.Contains("Minimum Interval is 35 minutes!", LastDialog(h));
                Add(h, 0, 8, 0);
                Assert.Contains("You already have this time!", LastDialog(h));
                // Hours 9 to 19 add eleven entries, giving twelve in total. At twelve the Add
                // button is disabled.
                for (int hour = 9; hour < 20; hour++) Add(h, 0, hour, 0);
                Assert.Equal(12, List(h, "timeIntervalListBox").Length);
                Assert.False(add.Enabled);
                // The first stored value is 150, which is 02:30 GMT expressed as minutes after
                // midnight (2 × 60 + 30).
                Assert.Equal(150, h.Get<ushort[]>("timeIntervalArray")[0]);

                h.Click("removeButton");
                Assert.Contains("Please select a Time of Day to remove!", LastDialog(h));
                // Index 1 is the 09:00 local entry, which is 03:30 GMT, or 210 minutes.
                h.Get<ListBox>("timeIntervalListBox").SelectedIndex = 1;
                h.Click("removeButton");
                Assert.Equal(11, List(h, "timeIntervalListBox").Length);
                Assert.DoesNotContain("03:30 GMT, 09:00 Local Time, Location", List(h, "timeIntervalListBox"));
                Assert.DoesNotContain((ushort)210, h.Get<ushort[]>("timeIntervalArray"));
                // Removing one entry drops the count below twelve, so Add is enabled again.
                Assert.True(add.Enabled);

                h.Click("clearButton");
                Assert.Empty(List(h, "timeIntervalListBox"));
                Assert.True(add.Enabled);
                // An empty times-of-day schedule is not saved: a message instead of the file dialog.
                h.Click("saveConfigurationToolStripMenuItem");
                Assert.Equal(new[] { "myMessageBox: Info: Please Add a Time of Day or Select Interval Messaging!\n" }, h.Dialogs);
            });
        }

        [Fact]
        public void ClocksShowLocalAndGmtTimeOnEverySeventhTick()
        {
            // After the list is emptied, the timer's tick handler is called directly rather than
            // waiting on the clock.
            RunInIndia(h =>
            {
                h.Show("locationMessagesTabPage");
                h.Click("timesOfDayMessageRadioButton");
                h.Get<ListBox>("localTimeListBox").Items.Clear();
                h.Get<ListBox>("GMTTimeListBox2").Items.Clear();
                object timer = h.Get<object>("TalteviaTimer");
                // The first six ticks write nothing.
                for (int tick = 0; tick < 6; tick++) h.Call("timer1_Tick_1", timer, EventArgs.Empty);
                Assert.Empty(List(h, "localTimeListBox"));
                // UTC is read just before the seventh tick. The ±1 minute tolerance covers a
                // minute boundary passing between this read and the tick.
                DateTime utc = DateTime.UtcNow;
                h.Call("timer1_Tick_1", timer, EventArgs.Empty);
                // Both values are parsed onto the same date, so subtracting them gives the offset
                // between the two clocks.
                DateTime gmt = DateTime.ParseExact(List(h, "GMTTimeListBox2").Single(), "HH:mm", null);
                DateTime local = DateTime.ParseExact(List(h, "localTimeListBox").Single(), "HH:mm", null);
                Assert.InRange((gmt.TimeOfDay - utc.TimeOfDay).TotalMinutes, -1, 1);
                // Adding 1440 and taking the remainder handles local time having passed midnight.
                // For example, local 01:30 against GMT 20:00 gives −1110, and −1110 + 1440 = 330
                // minutes, which is 5:30.
                Assert.Equal(330, ((local - gmt).TotalMinutes + 1440) % 1440);
            });
        }

        [Fact]
        public void TrackingIntervalsKeepTheirLimits()
        {
            Harness.Run(h =>
            {
                h.Click("wMotionReportingRadioButton");
                h.Show("motionSettingsTabPage");
                // In motion stays below the 12-hour at-rest interval and at 5 minutes or more.
                h.SetValue("inMotionIntervalDaysNUD", 1);
                Assert.Equal("0/11/59", Interval(h, "inMotionInterval"));
                Assert.Contains("greater than or equal to the At Rest Interval", LastDialog(h));
                h.SetValue("inMotionIntervalHoursNUD", 0);
                // Two minutes is below the 5-minute floor.
                h.SetValue("inMotionIntervalMinsNUD", 2);
                Assert.Equal("0/0/5", Interval(h, "inMotionInterval"));
                h.SetValue("inMotionIntervalHoursNUD", 2);
                h.SetValue("inMotionIntervalMinsNUD", 0);
                // A new at-rest interval below in motion pulls in motion down with it.
                h.Show("locationMessagesTabPage");
                h.Click("clearButton");
                // An at-rest interval of 1 hour is now below the 2-hour in-motion value, so in
                // motion drops to 59 minutes. The stored interval is 60 minutes.
                Add(h, 0, 1, 0);
                Assert.Equal("0/0/59", Interval(h, "inMotionInterval"));
                Assert.Contains("greater than or equal to the At Rest Interval", LastDialog(h));
                Assert.Equal(60, h.Get<ushort[]>("timeIntervalArray")[0]);
                h.Click("clearButton");
                Add(h, 1, 0, 0);
                h.Show("motionSettingsTabPage");
                h.SetValue("inMotionIntervalDaysNUD", 1);
                // With a 1-day at-rest interval, asking for 1 day in motion gives one minute less.
                Assert.Equal("0/23/59", Interval(h, "inMotionInterval"));

                // With an undesired-state message on, in motion is at least that interval.
                h.Show("inputSettingsTabPage");
                h.Click("input1Interval_EnabledCheckBox");
                // A 3-hour undesired-state interval makes the 2 hours set next too short.
                h.SetValue("inputIntervalHoursNUD", 3);
                h.Show("motionSettingsTabPage");
                h.SetValue("inMotionIntervalHoursNUD", 2);
                Assert.Equal("0/3/0", Interval(h, "inMotionInterval"));
                Assert.Contains("less than the Undesired State Interval", LastDialog(h));
                // In motion above a day (raised to a 1-day undesired-state interval, then hours
                // added) is cut to whole days by a 1 day 2 hours at-rest interval, and its own
                // checks still run afterwards.
                h.Show("locationMessagesTabPage");
                h.Click("clearButton");
                Add(h, 2, 0, 0);
                h.Show("motionSettingsTabPage");
                h.SetValue("inMotionIntervalDaysNUD", 1);
                h.Show("inputSettingsTabPage");
                h.SetValue("inputIntervalDaysNUD", 1);
                h.Show("motionSettingsTabPage");
                h.SetValue("inMotionIntervalDaysNUD", 0);
                h.SetValue("inMotionIntervalHoursNUD", 5);
                h.Show("inputSettingsTabPage");
                h.Click("input1Interval_EnabledCheckBox");
                h.Show("locationMessagesTabPage");
                h.Click("clearButton");
                // Before this step, in motion is 1 day 5 hours. That is at least the 1 day 2 hours
                // at-rest interval (1560 = 26 × 60 minutes), so in motion becomes 1 day.
                Add(h, 1, 2, 0);
                Assert.Equal("1/0/0", Interval(h, "inMotionInterval"));
                Assert.Equal(1560, h.Get<ushort[]>("timeIntervalArray")[0]);
                h.Show("motionSettingsTabPage");
                h.SetValue("inMotionIntervalDaysNUD", 0);
                // Zero days with zero hours and minutes is raised to the 5-minute floor.
                Assert.Equal("0/0/5", Interval(h, "inMotionInterval"));

                h.Show("optionsTabPage");
                h.SetValue("statisticsIntervalDaysNUD", 0);
                // Statistics may not drop below 35 minutes.
                Assert.Equal("0/0/35", Interval(h, "statisticsInterval"));
                h.SetValue("statisticsIntervalHoursNUD", 5);
                // Setting the days clears the 5 hours that were entered before.
                h.SetValue("statisticsIntervalDaysNUD", 45);
                Assert.Equal("45/0/0", Interval(h, "statisticsInterval"));
                h.Click("statisticsIntervalCheckBox");
                // Enabling the statistics interval gives 30 days.
                Assert.Equal("30/0/0", Interval(h, "statisticsInterval"));
                h.SetValue("replaceBatteryIntervalDaysNUD", 0);
                Assert.Equal("0/0/35", Interval(h, "replaceBatteryInterval"));
                h.Click("replaceBatteryIntervalCheckBox");
                // Enabling the replace-battery interval gives 1 day.
                Assert.Equal("1/0/0", Interval(h, "replaceBatteryInterval"));
                h.Show("inputSettingsTabPage");
                h.Click("accumulateInput1CheckBox");
                // Turning on accumulation also checks the count-message box and gives it 7 days.
                Assert.True(h.Get<CheckBox>("accumCountMessageIntervalCheckBox").Checked);
                Assert.Equal("7/0/0", Interval(h, "accumulateCount"));
                h.SetValue("accumulateCountDaysNUD", 0);
                Assert.Equal("0/0/35", Interval(h, "accumulateCount"));
            });
        }

        [Fact]
        public void ChangeOfLocationIntervalsKeepTheirLimits()
        {
            Harness.Run(h =>
            {
                h.Click("changeOfLocationModeRadioButton");
                h.Show("insideSquareTabPage");
                // Outside the area, in motion stays below at rest, which is 35 minutes or more.
                h.SetValue("intervalOutsideCOLAtRestDaysNUD", 0);
                // The at-rest interval outside the area has a 35-minute floor.
                Assert.Equal("0/0/35", Interval(h, "intervalOutsideCOLAtRest"));
                h.SetValue("intervalOutsideCOLInMotionHoursNUD", 2);
                // Two hours would reach the 35-minute at-rest interval, so in motion is one minute
                // below it.
                Assert.Equal("0/0/34", Interval(h, "intervalOutsideCOLInMotion"));
                Assert.Contains("greater than or equal to the At Rest Interval", LastDialog(h));
                // One minute is raised to the 5-minute floor.
                h.SetValue("intervalOutsideCOLInMotionMinsNUD", 1);
                Assert.Equal("0/0/5", Interval(h, "intervalOutsideCOLInMotion"));
                h.SetValue("COLDeterminationIntervalHoursNUD", 0);
                h.SetValue("COLDeterminationIntervalMinsNUD", 1);
                Assert.Equal("0/0/5", Interval(h, "COLDeterminationInterval"));
                h.SetValue("COLDeterminationIntervalHoursNUD", 2);
                // Inside the area: 35 minutes or more, and the position check never longer.
                h.SetValue("intervalInsideCOLDaysNUD", 0);
                Assert.Equal("0/0/35", Interval(h, "intervalInsideCOL"));
                // The position check had been 2 hours. Setting the inside interval to 35 minutes
                // pulls the position check down to match, with a warning.
                Assert.Equal("0/0/35", Interval(h, "COLDeterminationInterval"));
                Assert.Contains("Position Check Interval larger", LastDialog(h));
                h.Click("insideCOLIntervalEnabledCheckBox");
                // Enabling the inside interval gives 1 day, and enabling the outside at-rest
                // interval below also gives 1 day.
                Assert.Equal("1/0/0", Interval(h, "intervalInsideCOL"));
                h.Click("outsideCOLAtRestIntervalCheckBox");
                Assert.Equal("1/0/0", Interval(h, "intervalOutsideCOLAtRest"));

                // Relocation: in motion outside is never longer than the interval inside.
                h.Click("relocationModeRadioButton");
                h.Show("insideSquareTabPage");
                h.Click("insideCOLIntervalEnabledCheckBox");
                h.SetValue("intervalInsideCOLDaysNUD", 0);
                h.SetValue("intervalInsideCOLMinsNUD", 40);
                h.SetValue("intervalOutsideCOLInMotionHoursNUD", 3);
                // In relocation mode, in motion may equal the 40-minute inside interval but not
                // exceed it.
                Assert.Equal("0/0/40", Interval(h, "intervalOutsideCOLInMotion"));
                Assert.Contains("larger than the Message Interval inside", LastDialog(h));

                // Theft again: a day-long in motion drops below an at rest cleared to 35 minutes,
                // one warning per edit, and in motion stays below at rest when the interval
                // inside is longer.
                h.Click("changeOfLocationModeRadioButton");
                h.Show("insideSquareTabPage");
                h.SetValue("intervalOutsideCOLAtRestDaysNUD", 2);
                h.SetValue("intervalOutsideCOLInMotionDaysNUD", 1);
                // Clearing the log here means only the dialogs from the next edit are checked.
                h.Dialogs.Clear();
                h.SetValue("intervalOutsideCOLAtRestDaysNUD", 0);
                // The 2-day at-rest interval drops to 35 minutes, so the 1-day in-motion interval
                // falls to 34.
                Assert.Equal("0/0/34", Interval(h, "intervalOutsideCOLInMotion"));
                Assert.Contains("greater than or equal to the At Rest Interval", LastDialog(h));
                h.SetValue("intervalOutsideCOLAtRestHoursNUD", 2);
                h.SetValue("intervalOutsideCOLInMotionMinsNUD", 45);
                h.Dialogs.Clear();
                h.SetValue("intervalOutsideCOLInMotionHoursNUD", 3);
                // An in-motion value of 3 hours 45 minutes is cut to one minute below the
                // 2-hour-35-minute at-rest interval, and only a single warning may appear.
                Assert.Equal("0/2/34", Interval(h, "intervalOutsideCOLInMotion"));
                Assert.Contains("greater than or equal to the At Rest Interval", Assert.Single(h.Dialogs));
                h.SetValue("intervalInsideCOLHoursNUD", 3);
                h.SetValue("intervalInsideCOLDaysNUD", 0);
                h.Dialogs.Clear();
                // Even with the inside interval at 3 hours, in motion is still limited by the
                // at-rest interval.
                h.SetValue("intervalOutsideCOLInMotionHoursNUD", 3);
                Assert.Equal("0/2/34", Interval(h, "intervalOutsideCOLInMotion"));
                Assert.Contains("greater than or equal to the At Rest Interval", LastDialog(h));
            });
        }
    }
}
