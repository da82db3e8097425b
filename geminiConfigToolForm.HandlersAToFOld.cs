/*
 * Event handlers for the configuration form. They keep each day/hour/minute trio of NumericUpDown
 * controls within limits, enable or disable panels as option checkboxes change, and build the list
 * of message intervals or times of day. They also rearrange tab pages when change-of-location mode
 * is chosen and drive the hover help box and menu commands. Handlers that write to the controls
 * they listen to first detach the ValueChanged handlers involved and reattach them afterwards, so
 * their own writes do not re-enter them. Added times live in timeIntervalArray and GMT_TimesArray;
 * clearButton_Click_old fills slots 0 to 11 with 65535 to mark them empty, and
 * timeIntervalArrayIndex follows the count shown in timeIntervalListBox. The shared fields
 * _shouldStop, loadOrReset and modeOfOperation change what several handlers do.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Media;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Drawing;
using System.Management;
using System.Resources;
using System.Xml.Serialization;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : Form
    {
        /// <summary>
        /// Detaches the cross-check handlers from the in-motion, inside-area, at-rest and
        /// position-check trios, so code can set those values without running the checks. Pair each
        /// call with turnONButtonInterrupts_old: removing a delegate that is not subscribed does
        /// nothing, but each += adds another subscription, so two ON calls in a row make every
        /// change run the handler twice.
        /// </summary>
        private void turnOFFButtonInterrupts_old()
        {
            intervalOutsideCOLInMotionDaysNUD.ValueChanged -= new System.EventHandler(this.intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionHoursNUD.ValueChanged -= new System.EventHandler(this.intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionMinsNUD.ValueChanged -= new System.EventHandler(this.intervalOutsideCOLInMotion_NUD);

            intervalInsideCOLDaysNUD.ValueChanged -= new System.EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged -= new System.EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged -= new System.EventHandler(this.intervalInsideCOL_NUD);

            intervalOutsideCOLAtRestDaysNUD.ValueChanged -= new System.EventHandler(this.intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestHoursNUD.ValueChanged -= new System.EventHandler(this.intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestMinsNUD.ValueChanged -= new System.EventHandler(this.intervalOutsideCOLAtRest_NUD);

            COLDeterminationIntervalDaysNUD.ValueChanged -= new System.EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged -= new System.EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged -= new System.EventHandler(this.COLDeterminationInterval_NUD);
        }
        /// <summary>
        /// Attaches exactly the set the OFF method detaches. A trio added to one method must be
        /// added to the other to keep the pair balanced.
        /// </summary>
        private void turnONButtonInterrupts_old()
        {
            intervalOutsideCOLInMotionDaysNUD.ValueChanged += new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionHoursNUD.ValueChanged += new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionMinsNUD.ValueChanged += new EventHandler(intervalOutsideCOLInMotion_NUD);

            intervalInsideCOLDaysNUD.ValueChanged += new System.EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged += new System.EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged += new System.EventHandler(this.intervalInsideCOL_NUD);

            intervalOutsideCOLAtRestDaysNUD.ValueChanged += new System.EventHandler(this.intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestHoursNUD.ValueChanged += new System.EventHandler(this.intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestMinsNUD.ValueChanged += new System.EventHandler(this.intervalOutsideCOLAtRest_NUD);

            COLDeterminationIntervalDaysNUD.ValueChanged += new System.EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged += new System.EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged += new System.EventHandler(this.COLDeterminationInterval_NUD);
        }
        /// <summary>
        /// Raises _shouldStop, the flag other loops poll, and shows the wait cursor. The one-second
        /// Sleep runs on the UI thread, so the form neither repaints nor handles input during it.
        /// </summary>
        private void abortSearchButton_Click_old(object sender, EventArgs e)
        {
            _shouldStop = true;
            this.Cursor = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(1000);
        }
        private void aboutTalteviaToolStripMenuItem_Click_old(object sender, EventArgs e)
        {
            //About version and copyright info
            using (AboutBox1 ab = new AboutBox1())
            {
                // The box is modal, and the using block disposes it once it closes.
                ab.ShowDialog();
            }
        }
        /// <summary>
        /// The interval is reset to 7 days, 0 hours and 0 minutes whether the box is being checked
        /// or unchecked, so turning it off and on again discards any interval the user set.
        /// </summary>
        private void accumCountMessageIntervalCheckBox_CheckedChanged_old(object sender, EventArgs e)
        {
            accumCountMessageIntervalPanel.Enabled = accumCountMessageIntervalCheckBox.Checked;
            accumulateCountDaysNUD.Value = 7;
            accumulateCountHoursNUD.Value = 0;
            accumulateCountMinsNUD.Value = 0;
        }
        /// <summary>
        /// Keeps the accumulate/count message interval between 35 minutes and 45 days.
        /// accumulateCount_NUD is detached from all three controls first, because the Maximum and
        /// Value writes below raise ValueChanged.
        /// </summary>
        private void accumulateCount_NUD_old(object sender, EventArgs e)
        {
            // Detach Events
            accumulateCountDaysNUD.ValueChanged -= new System.EventHandler(this.accumulateCount_NUD);
            accumulateCountHoursNUD.ValueChanged -= new System.EventHandler(this.accumulateCount_NUD);
            accumulateCountMinsNUD.ValueChanged -= new System.EventHandler(this.accumulateCount_NUD);

            // Make min and max valid 
            if (sender.Equals(accumulateCountDaysNUD))
            {
                // The caps change only when the days control raised the event. At 45 days the hour
                // and minute maxima drop to 0, and NumericUpDown lowers a Value above a new
                // Maximum to that Maximum, so 45 d 6 h becomes exactly 45 d 0 h. At 44 days the
                // caps go back to 23 and 59, allowing up to 44 d 23 h 59 m.
                if (accumulateCountDaysNUD.Value >= 45)
                {
                    accumulateCountHoursNUD.Maximum = new decimal(0);
                    accumulateCountMinsNUD.Maximum = new decimal(0);
                }
                else
                {
                    accumulateCountHoursNUD.Maximum = new decimal(23);
                    accumulateCountMinsNUD.Maximum = new decimal(59);
                }
            }

            // Enforces a floor of 35 minutes on the total. For example, 0 d 0 h 20 m is raised to
            // 0 d 0 h 35 m, while 0 d 1 h 0 m passes because its hours are non-zero.
            if (accumulateCountDaysNUD.Value == 0 && accumulateCountHoursNUD.Value == 0 && accumulateCountMinsNUD.Value < 35)
            {
                accumulateCountMinsNUD.Value = 35;
            }

            // Reattach Events
            accumulateCountDaysNUD.ValueChanged += new EventHandler(accumulateCount_NUD);
            accumulateCountHoursNUD.ValueChanged += new EventHandler(accumulateCount_NUD);
            accumulateCountMinsNUD.ValueChanged += new EventHandler(accumulateCount_NUD);
        }
        /// <summary>
        /// Reads both input 1 checkboxes, so it can serve either one's CheckedChanged. Each
        /// unticked option has its value zeroed before its control is disabled, so a greyed-out
        /// field holds 0. The shared interval panel is switched off only when no option for input
        /// 1, input 2 or vibration remains ticked.
        /// </summary>
        private void accumulateCountMessageInput1CheckBox_CheckedChanged_old(object sender, EventArgs e)
        {
            if (!accumulateInput1CheckBox.Checked)
            {
                input1AccumHoursNUD.Value = 0;
            }
            // Chained assignment: the hours control and its label take the checkbox state
            // together.
            input1AccumHoursNUD.Enabled = accumHoursInput1Label.Enabled = accumulateInput1CheckBox.Checked;

            if (!countInput1CheckBox.Checked)
            {
                input1CountEventsNUD.Value = 0;
            }
            input1CountEventsNUD.Enabled = countEventsInput1Label.Enabled = countInput1CheckBox.Checked;

            if (!accumulateInput1CheckBox.Checked && !countInput1CheckBox.Checked)
            {
                // With neither option ticked, input 1 falls back to the closed-state radio button
                // and both of its panels are disabled.
                accumulateCountInput1ClosedRadioButton.Checked = true;
                accumulateCountMessageInput1Panel.Enabled = false;
                accumulateCountInput1SendPanel.Enabled = false;

                if (!accumulateInput2CheckBox.Checked && !countInput2CheckBox.Checked && !accumulateCountVibrationCheckBox.Checked)
                {
                    accumCountMessageIntervalCheckBox.Checked = false;
                    accumulateCountMessageIntervalPanel.Enabled = false;
                }
            }
            else
            {
                accumulateCountMessageInput1Panel.Enabled = true;
                accumulateCountInput1SendPanel.Enabled = true;
                // Testing the panel's Enabled state rather than the checkbox means the interval is
                // ticked again only when the panel had been switched off, as happens after the
                // last option was removed.
                if (!accumulateCountMessageIntervalPanel.Enabled)
                {
                    accumulateCountMessageIntervalPanel.Enabled = true;
                    accumCountMessageIntervalCheckBox.Checked = true;
                }
            }
        }
        /// <summary>
        /// Mirror of the input 1 handler with inputs 1 and 2 swapped. A change to the rule for the
        /// shared interval panel has to be made here, in the input 1 handler and in the vibration
        /// handler to keep all three agreeing.
        /// </summary>
        private void accumulateCountMessageInput2CheckBox_CheckedChanged_old(object sender, EventArgs e)
        {
            if (!accumulateInput2CheckBox.Checked)
            {
                input2AccumHoursNUD.Value = 0;
            }
            input2AccumHoursNUD.Enabled = accumHoursInput2Label.Enabled = accumulateInput2CheckBox.Checked;

            if (!countInput2CheckBox.Checked)
            {
                input2CountEventsNUD.Value = 0;
            }
            input2CountEventsNUD.Enabled = countEventsInput2Label.Enabled = countInput2CheckBox.Checked;

            if (!accumulateInput2CheckBox.Checked && !countInput2CheckBox.Checked)
            {
                accumulateCountInput2ClosedRadioButton.Checked = true;
                accumulateCountMessageInput2Panel.Enabled = false;
                accumulateCountInput2SendPanel.Enabled = false;

                if (!accumulateInput1CheckBox.Checked && !countInput1CheckBox.Checked && !accumulateCountVibrationCheckBox.Checked)
                {
                    accumCountMessageIntervalCheckBox.Checked = false;
                    accumulateCountMessageIntervalPanel.Enabled = false;
                }
            }
            else
            {
                accumulateCountMessageInput2Panel.Enabled = true;
                accumulateCountInput2SendPanel.Enabled = true;
                if (!accumulateCountMessageIntervalPanel.Enabled)
                {
                    accumulateCountMessageIntervalPanel.Enabled = true;
                    accumCountMessageIntervalCheckBox.Checked = true;
                }
            }
        }
        /// <summary>
        /// Keeps the input-state and input-interval tab controls on the same input as this one.
        /// Index 0 maps to 0 and index 1 to 1. Any other index, such as the vibration page inserted
        /// at index 2 in change-of-location mode, or -1 with nothing selected, leaves the other two
        /// where they were.
        /// </summary>
        private void accumulateCountMessageInputTabControl_SelectedIndexChanged_old(object sender, EventArgs e)
        {
            int tabSelected = accumulateCountMessageTabControl.SelectedIndex;
            int tabCount = accumulateCountMessageTabControl.TabCount;
            // set to same index on other tab controls

            if (tabSelected == 0)
            {
                inputStateMessageTabControl.SelectedIndex = 0;
                inputMessageIntervalTabControl.SelectedIndex = 0;
            }
            else if (tabSelected == 1 && tabCount >= 2)
            {
                inputStateMessageTabControl.SelectedIndex = 1;
                inputMessageIntervalTabControl.SelectedIndex = 1;
            }
        }
        /// <summary>
        /// Vibration has a single option. Unticking it zeroes its hours and turns the shared
        /// interval off only if all four input options are also unticked; ticking it turns the
        /// interval on only when the panel was disabled.
        /// </summary>
        private void accumulateCountMessageVibrationCheckBox_CheckedChanged_old(object sender, EventArgs e)
        {
            accumulateCountVibrationSendPanel.Enabled = accumulateCountVibrationCheckBox.Checked;

            if (!accumulateCountVibrationCheckBox.Checked)
            {
                vibrationAccumHoursNUD.Value = 0;
                if (!accumulateInput2CheckBox.Checked && !countInput2CheckBox.Checked && !countInput1CheckBox.Checked && !accumulateInput1CheckBox.Checked)
                {
                    accumCountMessageIntervalCheckBox.Checked = false;
                    accumulateCountMessageIntervalPanel.Enabled = false;
                }
            }
            else
            {
                if (!accumulateCountMessageIntervalPanel.Enabled && accumulateCountVibrationCheckBox.Checked)
                {
                    accumulateCountMessageIntervalPanel.Enabled = true;
                    accumCountMessageIntervalCheckBox.Checked = true;
                }
            }
        }
        /// <summary>
        /// Adds the days/hours/minutes entry either as a message interval or, with the times-of-day
        /// radio button checked, as a time of day converted to GMT. Each check that fails shows a
        /// message and returns before anything is stored. On success the entry is written at
        /// timeIntervalArrayIndex, and the index is then resynced to the list box count.
        /// </summary>
        private void addButton_Click_old(object sender, EventArgs e)
        {
            decimal totalTime = 0;
            decimal offset = 0;
            decimal initalGMTtime;

            TimeSpan ts = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            // This is the offset of local time from UTC in minutes. TimeSpan gives hours and
            // minutes with the same sign, so UTC-5 gives -300 and UTC-3:30 gives -3*60 + -30 =
            // -210.
            offset = Convert.ToDecimal(ts.Hours) * 60 + System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Minutes;

            // The entry in minutes: for example, 1 d 2 h 5 m gives 1440 + 120 + 5 = 1565.
            totalTime = (daysNUD.Value) * 24 * 60 + (hoursNUD.Value) * 60 + (minsNUD.Value);

            try
            {
                // In Standard interval mode the in-motion interval may not exceed this at-rest
                // interval. If it does, the in-motion controls take the at-rest values (from one
                // day up only the days, as their hour and minute caps are then 0) with their
                // handler detached so it does not run again.
                if (modeOfOperation == Mode_Of_Operation.Standard && intervalMessageRadioButton.Checked)
                {
                    // This is the in-motion interval in the same minute units as totalTime, so the
                    // two can be compared directly.
                    decimal IMtotalTime = (inMotionIntervalDaysNUD.Value) * 24 * 60 + (inMotionIntervalHoursNUD.Value) * 60 + (inMotionIntervalMinsNUD.Value);

                    // inMotionInterval_NUD is detached while the in-motion controls are
                    // overwritten and reattached afterwards, so its own checks do not run on these
                    // writes.
                    inMotionIntervalDaysNUD.ValueChanged -= new System.EventHandler(this.inMotionInterval_NUD);
                    inMotionIntervalHoursNUD.ValueChanged -= new System.EventHandler(this.inMotionInterval_NUD);
                    inMotionIntervalMinsNUD.ValueChanged -= new System.EventHandler(this.inMotionInterval_NUD);

                    if (IMtotalTime > totalTime)
                    {
                        MessageBox.Show("It is invalid to have the In Motion Interval greater than the At Rest Interval");
                        inMotionIntervalDaysNUD.Value = daysNUD.Value;
                        if (inMotionIntervalDaysNUD.Value >= 1)
                        {
                            inMotionIntervalHoursNUD.Maximum = new decimal(0);
                            inMotionIntervalMinsNUD.Maximum = new decimal(0);
                        }
                        else
                        {
                            inMotionIntervalHoursNUD.Maximum = new decimal(23);
                            inMotionIntervalMinsNUD.Maximum = new decimal(59);
                        }
                        // Math.Min keeps each write within the Maximum just set, because assigning
                        // a Value above Maximum throws ArgumentOutOfRangeException. For example,
                        // an at-rest interval of 1 d 5 h with caps of 0 copies as 1 d 0 h.
                        inMotionIntervalHoursNUD.Value = Math.Min(hoursNUD.Value, inMotionIntervalHoursNUD.Maximum);
                        inMotionIntervalMinsNUD.Value = Math.Min(minsNUD.Value, inMotionIntervalMinsNUD.Maximum);
                    }

                    inMotionIntervalDaysNUD.ValueChanged += new System.EventHandler(this.inMotionInterval_NUD);
                    inMotionIntervalHoursNUD.ValueChanged += new System.EventHandler(this.inMotionInterval_NUD);
                    inMotionIntervalMinsNUD.ValueChanged += new System.EventHandler(this.inMotionInterval_NUD);
                }
            }
            catch (Exception)
            {
                // Whatever, I'm using this to keep from throwing up that annoying "cant have more than 23" message.
            }
            // The message list box is hidden as soon as an add is attempted, even if a check below
            // then rejects the entry. clearButton_Click_old shows it again.
            messageListBox.Visible = false;


            if (!timesOfDayMessageRadioButton.Checked)
            {
                //max number of intervals is based on mode of operation
                foreach (int intTime in timeIntervalArray)
                {
                    // A new interval must differ from every stored value by 35 minutes or more.
                    // With 60 stored, 80 is refused (20 apart) and 95 is accepted (35 apart). The
                    // loop also visits empty slots, which hold 65535 after a clear.
                    if ((Math.Abs(totalTime - intTime) < 35) && (Math.Abs(totalTime - intTime) > 0))
                    {
                        MessageBox.Show("Minimum Interval is 35 minutes!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if ((Math.Abs(totalTime - intTime) == 0))
                    {
                        MessageBox.Show("You already have this time!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                //convert values to strings for display		
                if (daysNUD.Value < 10)
                {
                    days = "0" + daysNUD.Value;
                }
                else
                {
                    days = daysNUD.Value.ToString();
                }
                if (hoursNUD.Value < 10)
                {
                    hours = "0" + hoursNUD.Value;
                }
                else
                {
                    hours = hoursNUD.Value.ToString();
                }
                if (minsNUD.Value < 10)
                {
                    minutes = "0" + minsNUD.Value;
                }
                else
                {
                    minutes = minsNUD.Value.ToString();
                }

                //add value to screen & array
                timeIntervalListBox.Items.Add(days + " days, " + hours + " hours, " + minutes + " minutes");
                // The slot used is timeIntervalArrayIndex, the count of entries already listed.
                // Convert.ToUInt16 throws OverflowException for a total above 65535 minutes.
                timeIntervalArray[timeIntervalArrayIndex] = Convert.ToUInt16(totalTime);
            }
            else // converting to 24 hour clock.
            {
                // totalTime is read as local minutes since midnight, shifted to GMT and wrapped
                // once into 0..1439. At UTC-5, 08:30 is 510 + 300 = 810 (13:30 GMT), and 23:00 is
                // 1680, wrapped to 240 (04:00). At UTC+2, 01:00 is -60, wrapped to 1380 (23:00).
                initalGMTtime = totalTime - offset;
                if (initalGMTtime >= 1440)
                {
                    initalGMTtime = initalGMTtime - 1440;
                }
                else if (initalGMTtime < 0)
                {
                    initalGMTtime = initalGMTtime + 1440;
                }

                foreach (int intTime in timeIntervalArray)
                {
                    // Applies the same 35-minute rule to stored GMT minutes, by plain difference.
                    // So 23:50 (1430) and 00:10 (10) are 1420 apart, and both are accepted.
                    if ((Math.Abs(initalGMTtime - intTime) < 35) && (Math.Abs(initalGMTtime - intTime) > 0))
                    {
                        MessageBox.Show("Minimum Interval is 35 minutes!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else if ((Math.Abs(initalGMTtime - intTime) == 0))
                    {
                        MessageBox.Show("You already have this time!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                //convert values to strings for display		
                if (hoursNUD.Value < 10)
                {
                    hours = "0" + hoursNUD.Value;
                }
                else
                {
                    hours = hoursNUD.Value.ToString();
                }
                if (minsNUD.Value < 10)
                {
                    minutes = "0" + minsNUD.Value;
                }
                else
                {
                    minutes = minsNUD.Value.ToString();
                }

                //add value  array
                timeIntervalArray[timeIntervalArrayIndex] = Convert.ToUInt16(initalGMTtime);

                //convert the string back to days, hours, minutes so we can display in gmt.
                decimal hours_GMT = Convert.ToDecimal(Math.Floor(initalGMTtime / 60));
                decimal minutes_GMT = Convert.ToDecimal(Math.Floor(initalGMTtime - (hours_GMT * 60)));
                if (hours_GMT < 10)
                {
                    GMThours = "0" + hours_GMT;
                }
                else
                {
                    GMThours = hours_GMT.ToString();
                }
                if (minutes_GMT < 10)
                {
                    GMTmins = "0" + minutes_GMT;
                }
                else
                {
                    GMTmins = minutes_GMT.ToString();
                }
                //add value to screen & array
                timeIntervalListBox.Items.Add(GMThours + ":" + GMTmins + " GMT, " + hours + ":" + minutes + " Local Time");

                // Both arrays are sorted separately but stay paired. The zero-padded labels begin
                // with the GMT hour, so their string order matches the numeric order of the
                // minutes, and the empty-slot markers ("65535" and 65535) sort after every time.
                // The new entry was written at timeIntervalArrayIndex, the first empty slot,
                // before sorting.
                Array.Sort(timeIntervalArray);
                GMT_TimesArray[timeIntervalArrayIndex] = GMThours + ":" + GMTmins + " GMT, " + hours + ":" + minutes + " Local Time";
                Array.Sort(GMT_TimesArray);
            }

            timeIntervalListBox.Refresh();

            // The index is taken from the list box count rather than incremented, and the next add
            // uses it as its slot.
            timeIntervalArrayIndex = timeIntervalListBox.Items.Count;

            if (timeIntervalArrayIndex > 0)
            {
                clearButton.Enabled = true;
                removeButton.Enabled = true;
            }
            // Times of day allow up to 12 entries, matching the 12 slots clearButton_Click_old
            // resets. Interval mode allows a single entry, so its input controls are disabled
            // right after the first add.
            if ((timesOfDayMessageRadioButton.Checked && timeIntervalArrayIndex >= 12) || (!timesOfDayMessageRadioButton.Checked && timeIntervalArrayIndex >= 1))  //as array is filled, disable buttons
            {
                addButton.Enabled = false;
                daysNUD.Enabled = false;
                daysLabel.Enabled = false;
                hoursNUD.Enabled = false;
                hoursLabel.Enabled = false;
                minsNUD.Enabled = false;
                minsLabel.Enabled = false;
            }
            daysNUD.Select();
        }
        private void backButton_Click_old(object sender, EventArgs e)
        {
            // Steps to the previous tab. From the first tab, or from an out-of-range index, it
            // selects tab 0: index 3 goes to 2, and index 0 stays at 0.
            int index = mainTabControl.SelectedIndex;
            if (index >= mainTabControl.TabCount || index <= 0)
            {
                index = 1;
            }
            mainTabControl.SelectedIndex = index - 1;
        }
        /// <summary>
        /// Each image set here is restored by Button_MouseLeave_old, so a button added to one
        /// handler needs a matching case in the other.
        /// </summary>
        private void Button_MouseEnter_old(object sender, EventArgs e)
        {
            Button button = sender as Button;

            if (button == null)
            {
                return;
            }
            if (button == minimizeButton)
            {
                minimizeButton.BackgroundImage = SMARTONE.Properties.Resources.minimizeRev;
            }
            else if (button == programButton)
            {
                programButton.BackgroundImage = SMARTONE.Properties.Resources.button_image_d_28;
            }
            else if (button == questionMarkButton)
            {
                questionMarkButton.BackgroundImage = SMARTONE.Properties.Resources.questionRev;
            }
            else if( button == redXButton )
            {
                redXButton.BackgroundImage = SMARTONE.Properties.Resources.RedXRev;
            }
        }
        /// <summary>
        /// Help text shows only while IsToolTipActive.Get() is true. The box is centred
        /// horizontally on the form, with its top at the form's vertical middle. For a form at X
        /// 100 that is 800 wide, a 300-wide box gets X = 100 + 400 - 150 = 350. toolTipTimer starts
        /// after the box is shown and activated.
        /// </summary>
        private void Button_MouseHover_old(object sender, EventArgs e)
        {
            if (IsToolTipActive.Get())
            {
                Button button = sender as Button;

                if (button == null)
                {
                    return;
                }
                if (button == programButton)
                {
                    this.Activate();
                    toolMessageBox.myMessageBoxLabel.Text = "This button programs all SMARTONEs listed in the ESN Table.";
                    toolMessageBox.Text = "Program Button";
                    toolMessageBox.Location = new Point((Location.X + (this.Width / 2 - toolMessageBox.Width / 2)), Location.Y + this.Height/2);
                    toolMessageBox.Show();
                    toolMessageBox.Activate();
                    toolTipTimer.Start();
                }
                else if (button == refreshESNButton)
                {
                    this.Activate();
                    toolMessageBox.myMessageBoxLabel.Text = "This button Querys all COM ports for SMARTONEs";
                    toolMessageBox.Text = "List ESN(s) Button";
                    toolMessageBox.Location = new Point((Location.X + (this.Width / 2 - toolMessageBox.Width / 2)), Location.Y + this.Height/2);
                    toolMessageBox.Show();
                    toolMessageBox.Activate();
                    toolTipTimer.Start();
                }
                else if (button == viewConfigSummaryButton)
                {
                    this.Activate();
                    toolMessageBox.myMessageBoxLabel.Text = "This button provides a summary of the current configuration of the tool.";
                    toolMessageBox.Text = "View Configuration Summary Button";
                    toolMessageBox.Location = new Point((Location.X + (this.Width / 2 - toolMessageBox.Width / 2)), Location.Y + this.Height/2);
                    toolMessageBox.Show();
                    toolMessageBox.Activate();
                    toolTipTimer.Start();
                }
            }
        }
        /// <summary>
        /// Restores the images swapped in on enter. For the three buttons that show help on hover,
        /// the box is hidden, toolTipTimer stopped and toolTimerCounter zeroed, under the same
        /// IsToolTipActive.Get() test the hover uses.
        /// </summary>
        private void Button_MouseLeave_old(object sender, EventArgs e)
        {
            Button button = sender as Button;

            if (button == null)
            {
                return;
            }
            if (button == minimizeButton)
            {
                minimizeButton.BackgroundImage = SMARTONE.Properties.Resources.minimize;
            }
            else if (button == programButton)
            {
                programButton.BackgroundImage = SMARTONE.Properties.Resources.button_image_n_22;
                if (IsToolTipActive.Get())
                {
                    toolMessageBox.Hide();
                    toolTipTimer.Stop();
                    toolTimerCounter = 0;
                }
            }
            else if (button == questionMarkButton)
            {
                questionMarkButton.BackgroundImage = SMARTONE.Properties.Resources.question;
            }
            else if (button == redXButton)
            {
                redXButton.BackgroundImage = SMARTONE.Properties.Resources.RedX;
            }
            else if (button == refreshESNButton)
            {
                if (IsToolTipActive.Get())
                {
                    toolMessageBox.Hide();
                    toolTipTimer.Stop();
                    toolTimerCounter = 0;
                }
            }
            else if (button == viewConfigSummaryButton)
            {
                if (IsToolTipActive.Get())
                {
                    toolMessageBox.Hide();
                    toolTipTimer.Stop();
                    toolTimerCounter = 0;
                }
            }
        }
        /// <summary>
        /// Switches the form to change-of-location (Theft) mode. The mode group box stays disabled
        /// while the pages and panels are rearranged. Nothing changes if the radio button is
        /// unchecked or the mode is already Theft, and the group box is enabled again either way.
        /// </summary>
        private void changeOfLocationModeRadioButton_Click_old(object sender, EventArgs e)
        {
            modeOfOperationGroupBox.Enabled = false;
            if (changeOfLocationModeRadioButton.Checked && modeOfOperation != Mode_Of_Operation.Theft)
            {
                if (modeOfOperation == Mode_Of_Operation.Standard || modeOfOperation == Mode_Of_Operation.StandardWO)
                {
                    // From Standard or StandardWO, the five pages are removed if present before
                    // three are inserted at indexes 1 to 3, so no page appears twice. The
                    // motion-settings and location-messages pages stay removed.
                    if (mainTabControl.TabPages.Contains(motionSettingsTabPage))
                        mainTabControl.TabPages.Remove(motionSettingsTabPage);
                    if (mainTabControl.TabPages.Contains(locationMessagesTabPage))
                        mainTabControl.TabPages.Remove(locationMessagesTabPage);
                    if (mainTabControl.TabPages.Contains(optionsTabPage))
                        mainTabControl.TabPages.Remove(optionsTabPage);
                    if (mainTabControl.TabPages.Contains(insideSquareTabPage))
                        mainTabControl.TabPages.Remove(insideSquareTabPage);
                    if (mainTabControl.TabPages.Contains(inputSettingsTabPage))
                        mainTabControl.TabPages.Remove(inputSettingsTabPage);
                    mainTabControl.TabPages.Insert(1, insideSquareTabPage);
                    mainTabControl.TabPages.Insert(2, inputSettingsTabPage);
                    mainTabControl.TabPages.Insert(3, optionsTabPage);
                    motionModePanel.Visible = false;
                    if (!changeOfLocationModeRadioButton.Checked)
                    {
                        changeOfLocationModeRadioButton.Checked = true;
                    }
                }
                // modeOfOperation is already Theft when resetFormParameters is called. The panel
                // visibility, background and label changes come after that call.
                modeOfOperation = Mode_Of_Operation.Theft;

                resetFormParameters();
                relocationRecenteringMessagePanel.Visible = false;
                changeOfLocationMessagePanel.Visible = true;
                //add accumVib Back in
                if (accumulateCountMessageTabControl.TabPages.Count == 2)
                {
                    // The vibration tab is inserted only when exactly two pages remain, so a
                    // repeated switch cannot add it twice. At index 2, it is the page the tab-sync
                    // handler leaves unmatched.
                    accumulateCountMessageTabControl.TabPages.Insert(2, accumulateCountMessageVibTabPage);
                }

                //Set BG IMG
                this.BackgroundImage = SMARTONE.Properties.Resources.quataZaG_TR;

                accumIntervalLabel.Text = "Message Interval for Inputs and Vibration:";
                insideCOLIntervalEnabledCheckBox.Checked = true;
                accumulateCountMessageTabControl.SelectedIndex = 0;
            }
            modeOfOperationGroupBox.Enabled = true;
        }
        /// <summary>
        /// Empties the list. Slots 11 down to 0 get the 65535 marker in both arrays, the index
        /// returns to 0 and the entry controls are re-enabled. Remove and Clear are disabled
        /// because nothing remains, and the message list box hidden by addButton_Click_old is shown
        /// again.
        /// </summary>
        private void clearButton_Click_old(object sender, EventArgs e)
        {
            for (int count = 11; count >= 0; count--)
            {
                GMT_TimesArray[count] = "65535";
                timeIntervalArray[count] = 65535;
            }
            timeIntervalArrayIndex = 0;
            timeIntervalListBox.Items.Clear();

            addButton.Enabled = true;
            daysNUD.Enabled = true;
            daysLabel.Enabled = true;
            hoursNUD.Enabled = true;
            hoursLabel.Enabled = true;
            minsNUD.Enabled = true;
            minsLabel.Enabled = true;
            removeButton.Enabled = false;
            clearButton.Enabled = false;

            messageListBox.Visible = true;
        }         
        /// <summary>
        /// Keeps the position-check interval at 5 minutes or more and no longer than the
        /// inside-area message interval. Both trios' handlers are detached so the writes below run
        /// neither. They are reattached only when loadOrReset is false; during load or reset they
        /// stay detached, and turnONButtonInterrupts_old attaches this same set.
        /// </summary>
        private void COLDeterminationInterval_NUD_old(object sender, EventArgs e)
        {
            intervalInsideCOLDaysNUD.ValueChanged -= new System.EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged -= new System.EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged -= new System.EventHandler(this.intervalInsideCOL_NUD);

            COLDeterminationIntervalDaysNUD.ValueChanged -= new System.EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged -= new System.EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged -= new System.EventHandler(this.COLDeterminationInterval_NUD);
            try
            {
                if (sender.Equals(COLDeterminationIntervalDaysNUD))
                {
                    // With a day or more, hours and minutes are capped at 0. NumericUpDown lowers
                    // values above the new Maximum, so any entry of a day or more is whole days.
                    if (COLDeterminationIntervalDaysNUD.Value >= 1)
                    {
                        COLDeterminationIntervalHoursNUD.Maximum = new decimal(0);
                        COLDeterminationIntervalMinsNUD.Maximum = new decimal(0);
                    }
                    else
                    {
                        COLDeterminationIntervalHoursNUD.Maximum = new decimal(23);
                        COLDeterminationIntervalMinsNUD.Maximum = new decimal(59);
                    }
                }

                // Enforces a floor of 5 minutes: 0 d 0 h 2 m becomes 0 d 0 h 5 m.
                if (COLDeterminationIntervalDaysNUD.Value == 0 && COLDeterminationIntervalHoursNUD.Value == 0 && COLDeterminationIntervalMinsNUD.Value < 5)
                {
                    COLDeterminationIntervalMinsNUD.Value = 5;
                }

                decimal colDetTime = (COLDeterminationIntervalDaysNUD.Value) * 24 * 60 + (COLDeterminationIntervalHoursNUD.Value) * 60 + (COLDeterminationIntervalMinsNUD.Value);

                decimal intervalInsideCOLTime = (intervalInsideCOLDaysNUD.Value) * 24 * 60 + (intervalInsideCOLHoursNUD.Value) * 60 + (intervalInsideCOLMinsNUD.Value);
                if (intervalInsideCOLTime == 0) // If interval is off then we are comparing the detInterval to a default value of 24 hours
                {
                    intervalInsideCOLTime = (decimal)1440;
                }
                // For example, a check of 2 h (120) against an inside-area interval of 1 h (60)
                // shows the message, unless loading or resetting, and copies 0 d 1 h 0 m. An
                // inside-area interval of 0 is compared as 1440, so any check up to one day
                // passes.
                if (colDetTime > intervalInsideCOLTime) // This check is done because it is invalid to have the position check interval greater than the inside cool message interval
                {
                    newMessageMessBox.Hide();   // After a reset, if this is not called it is possible to shove the screen info over on top of this new message box
                    this.Refresh();
                    if (!loadOrReset)
                    {
                        MessageBox.Show("It is invalid to have the Position Check Interval larger than the Message Interval inside Change of Location Area");
                    }
                    COLDeterminationIntervalDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                    // The copied days do not re-run the cap logic, so caps left at 0 by an earlier
                    // day count are raised first when the copied hours or minutes are non-zero.
                    // Otherwise the Value writes would exceed Maximum and throw into the catch.
                    // For example, with caps at 0, an inside interval of 0 d 2 h 0 m gives days 0,
                    // caps 23/59, then hours 2.
                    if (COLDeterminationIntervalHoursNUD.Maximum == new decimal(0) && intervalInsideCOLHoursNUD.Value > new decimal(0) ||
                        COLDeterminationIntervalMinsNUD.Maximum == new decimal(0) && intervalInsideCOLMinsNUD.Value > new decimal(0))
                    {
                        COLDeterminationIntervalHoursNUD.Maximum = new decimal(23);
                        COLDeterminationIntervalMinsNUD.Maximum = new decimal(59);
                    }
                    COLDeterminationIntervalHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                    COLDeterminationIntervalMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                }
            }
            catch (Exception)
            {
                // Whatever, I'm using this to keep from throwing up that annoying "cant have more than 23" message.
            }
            if (!loadOrReset)
            {
                intervalInsideCOLDaysNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);
                intervalInsideCOLHoursNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);
                intervalInsideCOLMinsNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);

                COLDeterminationIntervalDaysNUD.ValueChanged += new System.EventHandler(this.COLDeterminationInterval_NUD);
                COLDeterminationIntervalHoursNUD.ValueChanged += new System.EventHandler(this.COLDeterminationInterval_NUD);
                COLDeterminationIntervalMinsNUD.ValueChanged += new System.EventHandler(this.COLDeterminationInterval_NUD);
            }
         
        }
        private void delayToStartDaysNUD_Click(object sender, EventArgs e)
        {
            // Applies the same 45-day rule as accumulateCount_NUD_old to the delay to start. At 45
            // days or more, hours and minutes are capped at 0 and higher values are lowered to 0;
            // below 45 days they can run to 23 and 59.
            if (delayToStartDaysNUD.Value >= 45)
            {
                delayToStartHoursNUD.Maximum = new decimal(0);
                delayToStartMinsNUD.Maximum = new decimal(0);
            }
            else
            {
                delayToStartHoursNUD.Maximum = new decimal(23);
                delayToStartMinsNUD.Maximum = new decimal(59);
            }
        }
        /// <summary>
        /// Needs at least one listed ESN, and the list is copied to an array before the dialog
        /// opens. TalteviaTimer is stopped and the form hidden while the modal test dialog runs,
        /// then both come back.
        /// </summary>
        private void deviceTestingToolStripMenuItem_Click_old(object sender, EventArgs e)
        {
            int numESNs = firmwareESNListView.Items.Count;
            // With no ESNs listed, the user is told to refresh, and nothing else changes.
            if (numESNs== 0)
            {
                using (myMessageBox mb = new myMessageBox("Please Refresh ESNs\n", "Info", true))
                {
                    mb.ShowDialog();
                }
                return;
            }
            counter = 0;
            TalteviaTimer.Stop();
            this.Hide();
            {
                // The dialog receives an array holding the list's ListViewItem objects rather than
                // the ListView's own collection.
                ListViewItem[] itemsArray = new ListViewItem[numESNs];
                firmwareESNListView.Items.CopyTo(itemsArray, 0);
                using (deviceTestingForm dtf = new deviceTestingForm(itemsArray))
                {
                    dtf.ShowDialog();
                }
                Show();
                TalteviaTimer.Start();
            }
            
        }
        private void exitToolStripMenuItem_Click_old(object sender, EventArgs e)
        {
            // Tell Other threads and loops to stop
            _shouldStop = true;
            // _shouldStop is raised before Dispose, so loops polling it see the stop request as
            // the form is torn down.
            this.Dispose();
        }
        private void fAQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The AbortRetryIgnore result is not read, so any button just closes the box.
            MessageBox.Show("Marketing will add something later!", "",
            MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
        }
    }
}
