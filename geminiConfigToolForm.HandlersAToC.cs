/*
 * Event handlers for the configuration form: the interval up-down controls, the accumulate and
 * count message check boxes, the time-interval list, button hover images and tooltips, and the
 * switch into Theft mode. Several handlers detach ValueChanged handlers before setting control
 * values in code and reattach them afterwards, so those programmatic changes do not run the
 * handlers again. addButton_Click and clearButton_Click share timeIntervalArray, GMT_TimesArray
 * and timeIntervalArrayIndex with timeIntervalListBox, and the index is kept equal to the list
 * count. The accumulate and count check box handlers work together to keep the shared message
 * interval panel enabled while any input or vibration option is checked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Security.Cryptography;
using System.Management;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Detaches the shared handler from the days, hours and minutes controls of all four
        /// interval groups, so code can set those values without the handlers reacting. Pair each
        /// call with turnONButtonInterrupts: removing a handler that is not attached does nothing,
        /// but adding one that is already attached makes it fire twice.
        /// </summary>
        private void turnOFFButtonInterrupts()
        {
            intervalOutsideCOLInMotionDaysNUD.ValueChanged -= new EventHandler(this.intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionHoursNUD.ValueChanged -= new EventHandler(this.intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionMinsNUD.ValueChanged -= new EventHandler(this.intervalOutsideCOLInMotion_NUD);

            intervalInsideCOLDaysNUD.ValueChanged -= new EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged -= new EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged -= new EventHandler(this.intervalInsideCOL_NUD);

            intervalOutsideCOLAtRestDaysNUD.ValueChanged -= new EventHandler(this.intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestHoursNUD.ValueChanged -= new EventHandler(this.intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestMinsNUD.ValueChanged -= new EventHandler(this.intervalOutsideCOLAtRest_NUD);

            COLDeterminationIntervalDaysNUD.ValueChanged -= new EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged -= new EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged -= new EventHandler(this.COLDeterminationInterval_NUD);
        }

        /// <summary>
        /// Reattaches the same twelve subscriptions. Calling this without a preceding
        /// turnOFFButtonInterrupts adds a second subscription, and each value change then runs the
        /// handler twice.
        /// </summary>
        private void turnONButtonInterrupts()
        {
            intervalOutsideCOLInMotionDaysNUD.ValueChanged += new EventHandler(this.intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionHoursNUD.ValueChanged += new EventHandler(this.intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionMinsNUD.ValueChanged += new EventHandler(this.intervalOutsideCOLInMotion_NUD);

            intervalInsideCOLDaysNUD.ValueChanged += new EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged += new EventHandler(this.intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged += new EventHandler(this.intervalInsideCOL_NUD);

            intervalOutsideCOLAtRestDaysNUD.ValueChanged += new EventHandler(this.intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestHoursNUD.ValueChanged += new EventHandler(this.intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestMinsNUD.ValueChanged += new EventHandler(this.intervalOutsideCOLAtRest_NUD);

            COLDeterminationIntervalDaysNUD.ValueChanged += new EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged += new EventHandler(this.COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged += new EventHandler(this.COLDeterminationInterval_NUD);
        }

        /// <summary>
        /// Sets the _shouldStop flag and shows the wait cursor, then sleeps the UI thread for one
        /// second before returning. The form does not respond to input during that second.
        /// </summary>
        private void abortSearchButton_Click(object sender, EventArgs e)
        {
            _shouldStop = true;
            this.Cursor = Cursors.WaitCursor;
            Thread.Sleep(1000);
        }

        private void aboutTalteviaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The using block disposes the dialog after ShowDialog returns, because a modal form
            // is only hidden when it closes, not disposed.
            using (AboutBox1 aboutBox = new AboutBox1())
            {
                aboutBox.ShowDialog();
            }
        }

        private void accumCountMessageIntervalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The interval panel follows the check box. Unchecking also clears and disables
            // TimeOfDay_CB, so a time-of-day choice cannot stay active without the interval.
            accumCountMessageIntervalPanel.Enabled = accumCountMessageIntervalCheckBox.Checked;
            if (!accumCountMessageIntervalCheckBox.Checked)
            {
                TimeOfDay_CB.Checked = false;
                TimeOfDay_CB.Enabled = false;
            }
            else
            {
                TimeOfDay_CB.Enabled = true;
            }

            // Each toggle, on or off, resets the interval to 7 days, 0 hours and 0 minutes,
            // replacing whatever the user had entered.
            accumulateCountDaysNUD.Value = 7;
            accumulateCountHoursNUD.Value = 0;
            accumulateCountMinsNUD.Value = 0;
        }

        private void accumulateCount_NUD(object sender, EventArgs e)
        {
            // Only the minutes control's subscription is detached here. This keeps the 35-minute
            // correction below from re-entering this handler through the minutes control.
            accumulateCountMinsNUD.ValueChanged -= new EventHandler(this.accumulateCount_NUD);

            // At 45 days or more, hours and minutes are capped at 0, so the interval can only be
            // whole days. A NumericUpDown clamps its current value when Maximum drops below it.
            // Below 45 days the caps return to 23 and 59.
            if (sender.Equals(accumulateCountDaysNUD))
            {
                if (accumulateCountDaysNUD.Value >= 45)
                {
                    accumulateCountHoursNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                    accumulateCountMinsNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                }
                else
                {
                    accumulateCountHoursNUD.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
                    accumulateCountMinsNUD.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
                }
            }

            // Enforces a 35-minute minimum for the whole interval. For example, 0 days, 0 hours
            // and 20 minutes becomes 0, 0, 35. Any nonzero days or hours leaves the minutes as
            // entered.
            if (accumulateCountDaysNUD.Value == 0 && accumulateCountHoursNUD.Value == 0 && accumulateCountMinsNUD.Value < 35)
            {
                accumulateCountMinsNUD.Value = 35;
            }

            accumulateCountMinsNUD.ValueChanged += new EventHandler(this.accumulateCount_NUD);
        }

        private void accumulateCountMessageInput1CheckBox_CheckedChanged(object sender, EventArgs e)
        {//both accumulate and count inputs
            if (!accumulateInput1CheckBox.Checked) { input1AccumHoursNUD.Value = 0; }
            // The chained assignment sets both the up-down control and its label to the check box
            // state. The value was already zeroed above when the box is off.
            input1AccumHoursNUD.Enabled = accumHoursInput1Label.Enabled = accumulateInput1CheckBox.Checked;

            if (!countInput1CheckBox.Checked) { input1CountEventsNUD.Value = 0; }
            input1CountEventsNUD.Enabled = countEventsInput1Label.Enabled = countInput1CheckBox.Checked;

            // With neither option on, input 1 falls back to the Closed radio button and its panels
            // are disabled. The shared interval is turned off only if input 2 and vibration are
            // also unused, so any other active source keeps it on.
            if (!accumulateInput1CheckBox.Checked && !countInput1CheckBox.Checked)
            {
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

                // The shared interval is enabled only when its panel is currently disabled, so an
                // interval already in use for another source is not touched. Checking the box
                // raises its CheckedChanged event when the state changes.
                if (!accumulateCountMessageIntervalPanel.Enabled)
                {
                    accumulateCountMessageIntervalPanel.Enabled = true;
                    accumCountMessageIntervalCheckBox.Checked = true;
                }
            }
        }

        private void accumulateCountMessageInput2CheckBox_CheckedChanged(object sender, EventArgs e)
        {//both accumulate and count inputs
            // Follows the same rules as the input 1 handler with input 1 and input 2 swapped. The
            // label and control enabling is written as an if/else here but has the same effect as
            // the chained assignment there.
            if (!accumulateInput2CheckBox.Checked) { input2AccumHoursNUD.Value = 0; }
            if (accumulateInput2CheckBox.Checked)
            {
                accumHoursInput2Label.Enabled = true;
                input2AccumHoursNUD.Enabled = true;
            }
            else
            {
                accumHoursInput2Label.Enabled = false;
                input2AccumHoursNUD.Enabled = false;
            }

            if (!countInput2CheckBox.Checked) { input2CountEventsNUD.Value = 0; }
            input2CountEventsNUD.Enabled = countEventsInput2Label.Enabled = countInput2CheckBox.Checked;

            // Input 2 falls back to its Closed radio button. The shared interval is turned off
            // only if input 1 and vibration are also off.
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

        private void accumulateCountMessageInputTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps three tab controls on the same input. For index 0, 1 or 2, the input state and
            // message interval tab controls follow the accumulate/count tab. Any other index, such
            // as -1 when no tab is selected, leaves them unchanged.
            int tabSelected = accumulateCountMessageTabControl.SelectedIndex;

            if (tabSelected == 0)
            {
                inputStateMessageTabControl.SelectedIndex = 0;
                inputMessageIntervalTabControl.SelectedIndex = 0;
            }
            else if (tabSelected == 1)
            {
                inputStateMessageTabControl.SelectedIndex = 1;
                inputMessageIntervalTabControl.SelectedIndex = 1;
            }
            else if (tabSelected == 2)
            {
                inputStateMessageTabControl.SelectedIndex = 2;
                inputMessageIntervalTabControl.SelectedIndex = 2;
            }
        }

        private void accumulateCountMessageVibrationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The send panel and the hours radio panel both follow the vibration check box.
            accumulateCountVibrationSendPanel.Enabled = accumulateCountVibrationCheckBox.Checked;
            accumulateHoursRadioButtonPanel.Enabled = accumulateCountVibrationCheckBox.Checked;

            // Turning vibration off zeroes its hours and selects accumulateCountVibSOVRadioButton.
            // It then disables the shared interval only if none of the four input accumulate or
            // count boxes is checked.
            if (!accumulateCountVibrationCheckBox.Checked)
            {
                vibrationAccumHoursNUD.Value = 0;
                accumulateCountVibSOVRadioButton.Checked = true;

                if (!accumulateInput2CheckBox.Checked && !countInput2CheckBox.Checked && !countInput1CheckBox.Checked && !accumulateInput1CheckBox.Checked)
                {
                    accumCountMessageIntervalCheckBox.Checked = false;
                    accumulateCountMessageIntervalPanel.Enabled = false;
                }
            }
            else if (!accumulateCountMessageIntervalPanel.Enabled && accumulateCountVibrationCheckBox.Checked)
            {
                // Reached only when vibration is on and the shared panel is off. The panel is
                // re-enabled and the box checked, matching the input handlers.
                accumulateCountMessageIntervalPanel.Enabled = true;
                accumCountMessageIntervalCheckBox.Checked = true;
            }
        }

        private void addButton_Click(object sender, System.EventArgs e)
        {
            // Adds the entered days, hours and minutes to the interval list after checking them
            // against values already in timeIntervalArray. In interval mode the value is stored as
            // total minutes, and one entry disables further input. In times-of-day mode the value
            // is a local time of day, converted to minutes past midnight GMT.
            decimal timeTaken = 0;
            decimal offsetMinutes, timeOverGMT, GMThrs, GMTMins;

            TimeSpan Offset = TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now); // Get Time Zone of computer

            // Offset in minutes is hours times 60 plus minutes, and both parts carry the offset's
            // sign. For example, UTC-05:30 gives -300 + -30 = -330.
            offsetMinutes = Convert.ToDecimal((Offset.Hours * 60) + TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Minutes);

            // Entered value in minutes. For example, 1 day, 2 hours and 5 minutes gives 1440 + 120
            // + 5 = 1565.
            timeTaken = (daysNUD.Value * 24 * 60) + (hoursNUD.Value * 60) + minsNUD.Value;

            // Any exception raised in the In Motion correction is caught and ignored, so the new
            // entry is still added below.
            try
            {
                //check for improperly stored At Rest Message interval vs. In Motion interval
                if (modeOfOperation == Mode_Of_Operation.COL && intervalMessageRadioButton.Checked) //only Interval Message works in this manner
                {
                    decimal freqReset = inMotionIntervalDaysNUD.Value * 24 * 60 + inMotionIntervalHoursNUD.Value * 60 + inMotionIntervalMinsNUD.Value;            //get stored In Motion interval
                    inMotionIntervalDaysNUD.ValueChanged -= new System.EventHandler(inMotionInterval_NUD);              //temp. turn off events
                    inMotionIntervalHoursNUD.ValueChanged -= new System.EventHandler(inMotionInterval_NUD);
                    inMotionIntervalMinsNUD.ValueChanged -= new System.EventHandler(inMotionInterval_NUD);
                    
                    if (timeTaken <= freqReset && timeTaken > 0)                                //if At Rest Message time is a lower value than In Motion Message time, correct In Motion
                    {                                                                           //time
                        MessageBox.Show("It is invalid to have the In Motion Interval greater than or equal to the At Rest Interval");
                        // The In Motion value is set one minute below At Rest, e.g. At Rest 60
                        // gives In Motion 59 (0 days, 0 hours, 59 mins). At Rest itself (timeTaken)
                        // is kept as entered for the list and the stored interval.
                        if (timeTaken > 0) { freqReset = timeTaken - 1; }      //protect against non-sensical negative overflow
                        // Whole days of the corrected value. For example, 59 minutes gives
                        // Floor(59 / 24 / 60) = 0 days, and anything from 1440 up gives at least
                        // 1.
                        inMotionIntervalDaysNUD.Value = Math.Floor(freqReset / 24 / 60);      //update NUD with new value
                        // Setting the hours and minutes Maximum to 0 also clamps their current
                        // values to 0.
                        if (inMotionIntervalDaysNUD.Value >= 1)                               //if nonzero days, then hours & mins are limited to zero
                        {
                            inMotionIntervalHoursNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                            inMotionIntervalMinsNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                            freqReset = inMotionIntervalDaysNUD.Value * 24 * 60;              //whole days only, e.g. 1559 becomes 1440 (1 day)
                        }//if days values are zero, set hours and mins max accordingly 
                        else
                        {
                            inMotionIntervalHoursNUD.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
                            inMotionIntervalMinsNUD.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
                        }
                        // Hours and minutes are the remainder after whole days. For example,
                        // freqReset 59 with 0 days gives 0 hours and 59 minutes. After rounding
                        // down to whole days, both come out 0.
                        inMotionIntervalHoursNUD.Value = Math.Floor((freqReset - (inMotionIntervalDaysNUD.Value * 24 * 60)) / 60);
                        inMotionIntervalMinsNUD.Value = Math.Floor(freqReset - (inMotionIntervalDaysNUD.Value * 24 * 60) - (inMotionIntervalHoursNUD.Value * 60));

                    }
                    // Records the In Motion interval in minutes, corrected or not, before the
                    // inMotionInterval_NUD handlers are reattached.
                    last_Regular_In_Motion_time_in_minutes = inMotionIntervalDaysNUD.Value * 24 * 60 + inMotionIntervalHoursNUD.Value * 60 + inMotionIntervalMinsNUD.Value;
                    inMotionIntervalDaysNUD.ValueChanged += new System.EventHandler(inMotionInterval_NUD);
                    inMotionIntervalHoursNUD.ValueChanged += new System.EventHandler(inMotionInterval_NUD);
                    inMotionIntervalMinsNUD.ValueChanged += new System.EventHandler(inMotionInterval_NUD);
                }
            }
            catch (System.Exception) { }

            messageListBox.Visible = false;    //remove message

            if (!timesOfDayMessageRadioButton.Checked)    // Mode Of Operation == Regular (checks to see if not using timesOfDayRadioButton (Interval Message))
            {
                // Rejects the entry if it is within 35 minutes of any stored value, or equal to
                // one. For example, 120 against a stored 100 differs by 20 and is refused; 135
                // differs by 35 and is accepted.
                foreach (ushort time in timeIntervalArray)
                {
                    // The 35 Minutes in both below if statements is related to the Minimum
                    // Transmission Time.
                    if (Math.Abs(timeTaken - time) < 35 &&
                        Math.Abs(timeTaken - time) > 0)
                    {
                        MessageBox.Show("Minimum Interval is 35 minutes!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (Math.Abs(timeTaken - time) == 0)
                    {
                        MessageBox.Show("You already have this time!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // Each part is padded to two digits for display, so 7 becomes "07". Values of 10
                // or more are shown as they are.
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

                // The list text is for display only. The value used by later comparisons is the
                // one stored in timeIntervalArray at timeIntervalArrayIndex.
                timeIntervalListBox.Items.Add(days + " days, " + hours + " hours, " + minutes + " minutes");

                // Convert.ToUInt16 throws OverflowException if the total exceeds 65535 minutes.
                // This line is outside the try block above.
                timeIntervalArray[timeIntervalArrayIndex] = Convert.ToUInt16(timeTaken);
                last_Regular_At_Rest_time_in_minutes = daysNUD.Value * 24 * 60 + hoursNUD.Value * 60 + minsNUD.Value;
            }
            else // timesOfDayMessageRadioButton is checked (ie. Times of Day interval chosen for change of location mode
            {
                // Converts local minutes past midnight to GMT by subtracting the offset, then
                // brings the result back into one day with a single add or subtract of 1440. For
                // example, 01:00 local (60) at UTC+02:00 gives 60 - 120 = -60, which wraps to 1380
                // (23:00 GMT). 23:00 local at UTC-05:00 gives 1380 + 300 = 1680, which wraps to
                // 240.
                timeOverGMT = timeTaken - offsetMinutes;
                if (timeOverGMT >= 1440)
                {
                    timeOverGMT = timeOverGMT - 1440;
                }
                else if (timeOverGMT < 0)
                {
                    timeOverGMT = timeOverGMT + 1440;
                }

                // The same 35-minute and duplicate checks, applied to GMT minutes within a day.
                // Differences are plain subtraction, so 1430 (23:50) and 10 (00:10) differ by 1420
                // and pass.
                foreach (ushort time in timeIntervalArray)
                {
                    // The 35 Minutes in both below if statements is related to the Minimum
                    // Transmission Time.
                    if (Math.Abs(timeOverGMT - time) < 35 &&
                        Math.Abs(timeOverGMT - time) > 0)
                    {
                        MessageBox.Show("Minimum Interval is 35 minutes!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (Math.Abs(timeOverGMT - time) == 0)
                    {
                        MessageBox.Show("You already have this time!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // In this mode the local time is shown as hours:minutes, and days are not part of
                // the text.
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

                //Convert timeTaken into GMT
                GMThrs = Math.Floor(timeOverGMT / 60);

                // Splits the GMT minutes into hours and minutes. For example, timeOverGMT 1380
                // gives GMThrs 23 and GMTMins 0, padded and shown as 23:00.
                GMTMins = Math.Floor(timeOverGMT - GMThrs * 60);

                if (GMThrs < 10)
                {
                    GMThours = "0" + GMThrs;
                }
                else
                {
                    GMThours = GMThrs.ToString();
                }

                if (GMTMins < 10)
                {
                    GMTmins = "0" + GMTMins;
                }
                else
                {
                    GMTmins = GMTMins.ToString();
                }

                // The entry is tagged Accumulate only when both TimeOfDay_CB and accumulationRB
                // are checked. Otherwise it is tagged Location.
                if (TimeOfDay_CB.Checked && accumulationRB.Checked)
                {
                    GMT_TimesArray[timeIntervalArrayIndex] = GMThours + ":" + GMTmins + " GMT, " + hours + ":" + minutes + " Local Time, Accumulate";
                }
                else
                {
                    GMT_TimesArray[timeIntervalArrayIndex] = GMThours + ":" + GMTmins + " GMT, " + hours + ":" + minutes + " Local Time, Location";
                }

                timeIntervalListBox.Items.Add(GMT_TimesArray[timeIntervalArrayIndex]);
                Array.Sort(GMT_TimesArray); //sorting will help ensure that GMT_TimesArray and timeIntervalArray change together.

                // Both arrays are written at the same index and then sorted. The GMT text starts
                // with zero-padded hours and minutes, so filled entries in GMT_TimesArray sort in
                // the same order as their minute values in timeIntervalArray.
                timeIntervalArray[timeIntervalArrayIndex] = Convert.ToUInt16(timeOverGMT);    // timeIntervalArray is where the converted GMT is sent
                Array.Sort(timeIntervalArray);
            }

            timeIntervalListBox.Refresh();
            // The next write slot is taken from the list count, so it always equals the number of
            // entries added.
            timeIntervalArrayIndex = timeIntervalListBox.Items.Count;

            if (timeIntervalArrayIndex > 0)
            {
                clearButton.Enabled = true;
                removeButton.Enabled = true; // Enable
            }

            // Entry controls are locked once the list is full. In times-of-day mode that is when
            // every array slot is used; in interval mode it is after a single entry.
            if ((timesOfDayMessageRadioButton.Checked && timeIntervalArrayIndex >= timeIntervalArray.Length) ||
                (!timesOfDayMessageRadioButton.Checked && (timeIntervalArrayIndex >= 1)))
            {
                addButton.Enabled = false;
                daysNUD.Enabled = false;
                daysLabel.Enabled = false;
                hoursNUD.Enabled = false;
                hoursLabel.Enabled = false;
                minsNUD.Enabled = false;
                minsLabel.Enabled = false;
            }
            // Focus returns to the days control, ready for the next entry.
            daysNUD.Select();
        }

        private void backButton_Click(object sender, System.EventArgs e)
        {
            // Moves to the previous tab. On the first tab, or with an out-of-range index such as
            // -1, curTabIndex is forced to 1, so the result is index 0.
            int curTabIndex = mainTabControl.SelectedIndex;

            if (curTabIndex >= mainTabControl.TabCount || curTabIndex <= 0)
            {
                curTabIndex = 1;
            }
            mainTabControl.SelectedIndex = curTabIndex - 1;
        }

        private void Button_MouseEnter(object sender, System.EventArgs e)
        {
            // Swaps each window button's background to its alternate image while the pointer is
            // over it; Button_MouseLeave restores the normal images. Senders that are not Buttons,
            // or are Buttons not listed here, are ignored.
            Button bSender = sender as Button;
            if (bSender == null) { return; }

            if (bSender == minimizeButton)
            {
                minimizeButton.BackgroundImage = SMARTONE.Properties.Resources.minimizeRev;
            }
            else if (bSender == programButton)
            {
                programButton.BackgroundImage = SMARTONE.Properties.Resources.button_image_d_28;
            }
            else if (bSender == questionMarkButton)
            {
                questionMarkButton.BackgroundImage = SMARTONE.Properties.Resources.questionRev;
            }
            else if (bSender == redXButton)
            {
                redXButton.BackgroundImage = SMARTONE.Properties.Resources.RedXRev;
            }
        }

        private void Button_MouseHover(object sender, System.EventArgs e)
        {
            // Help boxes appear only while IsToolTipActive.Get() is true. Each case fills
            // toolMessageBox, places it and starts toolTipTimer. Button_MouseLeave hides the box,
            // stops the timer and resets toolTimerCounter.
            if (IsToolTipActive.Get())
            {
                Button bSender = sender as Button;

                if (bSender == null) { return; }

                if (bSender == programButton)
                {
                    // The form is activated first and the box is activated after Show, which
                    // brings the box in front of the form.
                    this.Activate();
                    toolMessageBox.myMessageBoxLabel.Text = "This button programs all SMARTONEs listed in the ESN Table.";
                    toolMessageBox.Text = "Program Button";
                    // The box is centered horizontally on the form; its top is at the form's
                    // vertical middle.
                    toolMessageBox.Location = new Point(this.Location.X + ((this.Width / 2) - (toolMessageBox.Width / 2)), (this.Location.Y + (this.Height / 2)));
                    toolMessageBox.Show();
                    toolMessageBox.Activate();
                    toolTipTimer.Start();
                }
                else if (bSender == refreshESNButton)
                {
                    this.Activate();
                    toolMessageBox.myMessageBoxLabel.Text = "This button Querys all COM ports for SMARTONEs";
                    toolMessageBox.Text = "List ESN(s) Button";
                    toolMessageBox.Location = new Point(this.Location.X + ((this.Width / 2) - (toolMessageBox.Width / 2)), (this.Location.Y + (this.Height / 2)));
                    toolMessageBox.Show();
                    toolMessageBox.Activate();
                    toolTipTimer.Start();
                }
                else if (bSender == viewConfigSummaryButton)
                {
                    this.Activate();
                    toolMessageBox.myMessageBoxLabel.Text = "This button provides a summary of the current configuration of the tool.";
                    toolMessageBox.Text = "View Configuration Summary Button";
                    toolMessageBox.Location = new Point(this.Location.X + ((this.Width / 2) - (toolMessageBox.Width / 2)), (this.Location.Y + (this.Height / 2)));
                    toolMessageBox.Show();
                    toolMessageBox.Activate();
                    toolTipTimer.Start();
                }
            }
        }

        private void Button_MouseLeave(object sender, System.EventArgs e)
        {
            // Restores the normal images. For the three tooltip buttons, when tooltips are active,
            // it also hides the box, stops the timer and sets toolTimerCounter back to zero, so
            // the next hover starts its count afresh.
            Button bSender = sender as Button;

            if (bSender == null) { return; }

            if (bSender == minimizeButton)
            {
                minimizeButton.BackgroundImage = SMARTONE.Properties.Resources.minimize;
            }
            else if (bSender == programButton)
            {
                programButton.BackgroundImage = SMARTONE.Properties.Resources.button_image_n_22;

                if (IsToolTipActive.Get())
                {
                    toolMessageBox.Hide();
                    toolTipTimer.Stop();
                    toolTimerCounter = 0;
                }
            }
            else if (bSender == questionMarkButton)
            {
                questionMarkButton.BackgroundImage = SMARTONE.Properties.Resources.question;
            }
            else if (bSender == redXButton)
            {
                redXButton.BackgroundImage = SMARTONE.Properties.Resources.RedX;
            }
            else if (bSender == refreshESNButton)
            {
                if (IsToolTipActive.Get())
                {
                    toolMessageBox.Hide();
                    toolTipTimer.Stop();
                    toolTimerCounter = 0;
                }
            }
            else if (bSender == viewConfigSummaryButton)
            {
                if (IsToolTipActive.Get())
                {
                    toolMessageBox.Hide();
                    toolTipTimer.Stop();
                    toolTimerCounter = 0;
                }
            }
        }

        private void changeOfLocationModeRadioButton_Click(object sender, System.EventArgs e)
        {
            // Switches the form into Theft mode. loadOrReset is saved and set true for the
            // duration, and the mode group box is disabled while the switch runs; both are
            // restored at the end.
            bool loadTemp = loadOrReset;                                    //temp variable to indicate which tab index method called this method
            loadOrReset = true;
            modeOfOperationGroupBox.Enabled = false;

			// A change of mode or device has been requested. Destroy
			// existing settings and start anew, except do not confirm.
			if (changeOfLocationModeRadioButton.Checked && modeOfOperation != Mode_Of_Operation.Theft)
            {
                // Only when leaving COL or StandardWO are the five tab pages removed and three of
                // them reinserted at fixed positions 1 to 3. motionSettingsTabPage and
                // locationMessagesTabPage stay removed.
                if (modeOfOperation == Mode_Of_Operation.COL || modeOfOperation == Mode_Of_Operation.StandardWO)
                {
                    //remove motionSettingsTab and locationMessagesTab and re-insert in proper location
                    if (mainTabControl.TabPages.Contains(motionSettingsTabPage))
                    {
                        mainTabControl.TabPages.Remove(motionSettingsTabPage);
                    }
                    if (mainTabControl.TabPages.Contains(locationMessagesTabPage))
                    {
                        mainTabControl.TabPages.Remove(locationMessagesTabPage);
                    }
                    if (mainTabControl.TabPages.Contains(optionsTabPage))
                    {
                        mainTabControl.TabPages.Remove(optionsTabPage);
                    }
                    if (mainTabControl.TabPages.Contains(insideSquareTabPage))
                    {
                        mainTabControl.TabPages.Remove(insideSquareTabPage);
                    }
                    if (mainTabControl.TabPages.Contains(inputSettingsTabPage))
                    {
                        mainTabControl.TabPages.Remove(inputSettingsTabPage);
                    }

                    mainTabControl.TabPages.Insert(1, insideSquareTabPage);
                    mainTabControl.TabPages.Insert(2, inputSettingsTabPage);
                    mainTabControl.TabPages.Insert(3, optionsTabPage);

                    motionModePanel.Visible = false;

                    if (!changeOfLocationModeRadioButton.Checked)
                    {
                        changeOfLocationModeRadioButton.Checked = true; //chain of events will occur if check box is checked
                    }                                                   //If already checked, we need chain of events to occur
                }

                modeOfOperation = Mode_Of_Operation.Theft;
                resetFormParameters();    //reset values in the form
                TimeOfDay_CB.Checked = false; //Theft Mode only supports Interval Mode

                TimeOfDay_CB.Visible = false; //Theft Mode doesn ot support COL Check box
                relocationRecenteringMessagePanel.Visible = false;
                changeOfLocationMessagePanel.Visible = true;

                // The vibration tab pages are inserted at index 2 only when the accumulate/count
                // control holds exactly two pages, so switching again does not add them a second
                // time.
                if (accumulateCountMessageTabControl.TabPages.Count == 2)
                {
                    inputStateMessageTabControl.TabPages.Insert(2, inputStateMessageVibTabPage);
                    inputMessageIntervalTabControl.TabPages.Insert(2, inputMessageIntervalVibTabPage);
                    accumulateCountMessageTabControl.TabPages.Insert(2, accumulateCountMessageVibTabPage);
                }

                BackgroundImage = SMARTONE.Properties.Resources.quataZaG_TR;

                accumIntervalLabel.Text = "Message Interval for Inputs and Vibration:";

                insideCOLIntervalEnabledCheckBox.Checked = true;

            }

            // Restores the saved loadOrReset whether or not a mode change happened.
            loadOrReset = loadTemp;
            modeOfOperationGroupBox.Enabled = true;
            gps_error_shown_once = false;   // if user changes mode, let error show again.
        }

        private void clearButton_Click(object sender, System.EventArgs e)
        {
            // index starts at 12, and the post-decrement loop below visits slots 11 down to 0,
            // refilling each one in both arrays with ushort.MaxValue and its text.
            byte index = 12;
            timeIntervalListBox.Items.Clear();
            // The entry controls locked by addButton_Click are re-enabled.
            addButton.Enabled = true;
            daysNUD.Enabled = true;
            daysLabel.Enabled = true;
            hoursNUD.Enabled = true;
            hoursLabel.Enabled = true;
            minsNUD.Enabled = true;
            minsLabel.Enabled = true;

            while (index-- > 0)
            {
                GMT_TimesArray[index] = ushort.MaxValue.ToString();
                timeIntervalArray[index] = ushort.MaxValue;
            }
            // Resetting the index to 0 makes the next add write the first slot, matching the now
            // empty list.
            timeIntervalArrayIndex = 0;
            removeButton.Enabled = false;
            clearButton.Enabled = false;

            messageListBox.Visible = true;   //show message to only add config parameters  
        }
    }
}
