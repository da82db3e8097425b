using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : Form
    {
        /// <summary>
        /// This method sets the GUI to allow for the setting up of Time(s) of
        /// Day type message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timesOfDayMessageRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both checking and unchecking; only the newly checked radio
            // button sets up the Time(s) of Day layout.
            if ((timesOfDayMessageRadioButton.Checked))
            {
                // Clears the interval list before Sorted is turned on and the layout changes, so
                // entries from the interval mode are not carried over.
                clearButton_Click(this, EventArgs.Empty);

                timeIntervalListBox.Sorted = true;

                daysNUD.Visible = false;
                minsNUD.Enabled = true;
                hoursNUD.Enabled = true;
                daysLabel.Visible = false;
                hoursLabel.Enabled = true;
                minsLabel.Enabled = true;
                minsNUD.Value = 0;
                hoursNUD.Value = 0;
                daysNUD.Value = 0;

                localTimeListBox.Items.Clear();
                localTimeListBox.Items.Add(DateTime.Now.ToString("HH:mm"));

                GMTTimeListBox2.Items.Clear();
                GMTTimeListBox2.Items.Add(DateTime.UtcNow.ToString("HH:mm"));

                localTimeListBox.Refresh();
                GMTTimeListBox2.Refresh();

                CPU_TimePanel.Visible = true;
                locationRadioButton.Checked = true;
                // Sizes the list to hold about 11 items plus an 18 pixel margin, and widens it to
                // the right edge of the Add button; the Remove and Clear buttons and the group box
                // are then placed relative to it, so this order must be kept.
                timeIntervalListBox.Size = new Size((addButton.Location.X + addButton.Width) - 11, 18 + timeIntervalListBox.ItemHeight * 11);
                removeButton.Location = new Point(daysNUD.Location.X, timeIntervalListBox.Location.Y + timeIntervalListBox.Size.Height + 6);
                clearButton.Location = new Point(removeButton.Location.X + removeButton.Size.Width + 6, removeButton.Location.Y);
                messageIntervalGroupBox.Size = new Size((addButton.Location.X + addButton.Width) + 11, (removeButton.Location.Y + removeButton.Size.Height) + 10);
                messageIntervalGroupBox.Text = "Time(s) of Day";
                messageListBox.Text = "Add a Time of Day to enable Location messages";
                // The GMT warning is shown only for user-driven changes, not while settings are
                // being loaded from the device.
                if (UpdateFromDevice == false)
                {
                    MessageBox.Show("The SMARTONE follows a schedule based on GMT times.  It will NOT adjust for any daylight savings time or time zone changes under any circumstance.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Resets the write position for the times array and clears again so the list and
                // array start empty together.
                timeIntervalArrayIndex = 0;
                clearButton_Click(this, EventArgs.Empty);



                // Starts the entry fields at 00:00 before GMT_ModeChanged recomputes the displayed
                // times.
                hours = "00";
                minutes = "00";
                GMT_ModeChanged();
            }
        }

        /// <summary>
        /// This timer is used to initiate the refresh of the GUI time displays,
        /// and the re-enabling of GUI controls after data programming has finished.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            // When programming has finished, this re-enables the device controls once and clears
            // both status flags, so this block runs only once per programming run.
            if (ProgrammingStatus.GetProgrammingStatus() == true)
            {
                talkToDeviceEnable(true);
                openProgrammingHistoryToolStripMenuItem.Enabled = true;
                refreshESNButton.Enabled = true;
                ProgrammingStatus.SetProgrammingStatus(false);
                ProgrammingStatus.SetHasStarted(false);
                TalteviaTimer.Interval = 10000;

            }

            // The clock displays refresh every 7th tick: counter resets to -1 and the increment
            // below brings it back to 0, so it climbs from 0 to 6 before the next refresh.
            if (counter >= 6)
            {
                if (timesOfDayMessageRadioButton.Checked)
                {
                    localTimeListBox.Items.Clear();
                    localTimeListBox.Items.Add(DateTime.Now.ToString("HH:mm"));

                    GMTTimeListBox2.Items.Clear();
                    GMTTimeListBox2.Items.Add(DateTime.UtcNow.ToString("HH:mm"));

                    localTimeListBox.Refresh();
                    GMTTimeListBox2.Refresh();
                }
                counter = -1;
            }

            counter++;
        }

        /// <summary>
        /// This method is triggered to check on the time the message window
        /// has been displayed.  When it has been displayed for n sec, the
        /// message window is removed from view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolTipTimer_Tick(object sender, EventArgs e)
        {
            // Counts ticks until toolTimerDelaySecs is reached, then hides the message, stops the
            // timer and zeroes the count for the next display.
            toolTimerCounter++;
            if (toolTimerCounter >= toolTimerDelaySecs)
            {
                toolMessageBox.Hide();
                toolTipTimer.Stop();
                toolTimerCounter = 0;
            }
        }

        /// <summary>
        /// This method initializes the setup the Tracking Mode.
        /// This mode has two remaining sub setups:  No motion sensor,
        /// and w/motion and theft settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackingModeRadioButton_Click(object sender, EventArgs e)
        {
            // Saves the caller's loadOrReset and forces it true so the nested handlers treat their
            // work as a reset and suppress info popups; it is restored at the end so nested calls
            // do not leave it set.
            bool savedLoadOrReset = loadOrReset;
            loadOrReset = true;

            // The mode group box is disabled while the mode is rebuilt so another mode cannot be
            // picked halfway through.
            modeOfOperationGroupBox.Enabled = false;
            // Tracking mode rebuilds the form only when coming from a motion-based mode; coming
            // from StandardWO or Unselected skips the rebuild.
            if ((trackingModeRadioButton.Checked == true) && (modeOfOperation != Mode_Of_Operation.StandardWO ) && (modeOfOperation != Mode_Of_Operation.Unselected))
            {
                if ((modeOfOperation == Mode_Of_Operation.Theft) || (modeOfOperation == Mode_Of_Operation.Reduced))
                {
                    motionModePanel.Visible = true;
                    switchTab(locationMessagesTabPage, insideSquareTabPage);
                }
                resetFormParameters();
                // Both sub-mode handlers are called, and each acts only if its own radio button is
                // checked, so whichever sub-mode is selected is applied.
                wMotionReportingRadioButton_Click(this, EventArgs.Empty);
                woMotionReportingRadioButton_Click(this, EventArgs.Empty);
            }

            // UpdateFromDevice is set true around the TimeOfDay_CB change so dependent handlers
            // skip their user popups.
            UpdateFromDevice = true;
            TimeOfDay_CB.Checked = true;
            TimeOfDay_CB.Visible = true;
            UpdateFromDevice = false;
            modeOfOperationGroupBox.Enabled = true;
            gps_error_shown_once = false;
            loadOrReset = savedLoadOrReset;
        }

        /// <summary>
        /// This method sets the vibration message label fonts to BOLD to indicate that
        /// they have been selected as the method of choice for a vibration sensor
        /// message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vibBothRadioButton_Click(object sender, EventArgs e)
        {
            // Bold on both labels shows that both directions (enters and exits) are selected.
            vibEntersRadioButton.Font = new Font(vibEntersRadioButton.Font, vibEntersRadioButton.Font.Style | FontStyle.Bold);
            vibExitsRadioButton.Font = new Font(vibExitsRadioButton.Font, vibExitsRadioButton.Font.Style | FontStyle.Bold);
        }

        /// <summary>
        /// Cannot have Time Of Day Accumlate Messages enabled while
        /// Vibration State Change message is set.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vibChangeState_EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Accumulate Time of Day cannot coexist with a vibration state-change message, so the
            // box is forced back off.
            if (TimeOfDay_CB.Checked)
            {
                if (loadOrReset == false)
                {
                    MessageBox.Show("Accumulate Time of Day Messages cannot be combined with\nUndesired State Message or State Change Message!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Unhooks this handler before clearing the box so the programmatic uncheck does
                // not re-enter this method, then hooks it back on.
                vibChangeState_EnabledCheckBox.CheckedChanged -= new EventHandler(vibChangeState_EnabledCheckBox_CheckedChanged);

                vibChangeState_EnabledCheckBox.Checked = false;
                vibChangeState_EnabledCheckBox.CheckedChanged += new System.EventHandler(this.vibChangeState_EnabledCheckBox_CheckedChanged);
                return;
            }

            // Unchecking resets the selection to "both", and the interval message box is enabled
            // again because the two vibration message types exclude each other.
            if (vibChangeState_EnabledCheckBox.Checked == false)
            {
                vibBothRadioButton_Click(this, EventArgs.Empty);
                vibBothRadioButton.Checked = true;
                vibPanel.Enabled = false;
                vibInterval_EnabledCheckBox.Enabled = true;
            }
            else
            {
                vibPanel.Enabled = true;
                vibInterval_EnabledCheckBox.Enabled = false;
            }
        }

        /// <summary>
        /// This method resets the message send on vibration state change
        /// message clear the bold font
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vibEntersExitsRadioButton_Click(object sender, EventArgs e)
        {
            vibEntersRadioButton.Font = new Font(vibEntersRadioButton.Font, FontStyle.Regular);
            vibExitsRadioButton.Font = new Font(vibExitsRadioButton.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Cannot have Time Of Day Accumlate Messages enabled while
        /// Vibration Sensor Lacking or Vibration Message(s) While Motion are set.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vibSendMessage_EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (TimeOfDay_CB.Checked)
            {
                if (loadOrReset == false)
                {
                    MessageBox.Show("Accumulate Time of Day Messages cannot be combined with\nUndesired State Message or State Change Message!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Unhooks this handler while forcing the interval box off so the change does not
                // re-enter here; the handler is re-attached right after, so each call leaves
                // exactly one subscription.
                vibInterval_EnabledCheckBox.CheckedChanged -= new EventHandler(vibSendMessage_EnabledCheckBox_CheckedChanged);
                vibInterval_EnabledCheckBox.Checked = false;
                vibInterval_EnabledCheckBox.CheckedChanged += new EventHandler(vibSendMessage_EnabledCheckBox_CheckedChanged);
                return;
            }

            if (vibInterval_EnabledCheckBox.Checked == false)
            {
                vibIntervalSOVRadioButton.Checked = true;
                vibSendMessagePanel.Enabled = false;
                // Restores the default input interval of 1 hour only when neither input interval
                // message still uses it.
                if ((input1Interval_EnabledCheckBox.Checked == false) && (input2Interval_EnabledCheckBox.Checked == false))
                {
                    inputIntervalDaysNUD.Value = 0;
                    inputIntervalHoursNUD.Value = 1;
                    inputIntervalMinsNUD.Value = 0;
                } //end if both input interval messages are both disabled

                if ((input1Interval_EnabledCheckBox.Checked == false) && (input2Interval_EnabledCheckBox.Checked == false))
                {
                    InputIntervalWhilePanel.Enabled = false;
                }

                

                vibChangeState_EnabledCheckBox.Enabled = true;
            }
            else
            {
                vibSendMessagePanel.Enabled = true;
                InputIntervalWhilePanel.Enabled = true;
                // The state-change and interval vibration messages are mutually exclusive.
                vibChangeState_EnabledCheckBox.Enabled = false;
            }
        }

        /// <summary>
        /// This method loads the Vibration parameter setting form, and displays it.
        /// Then, if the user OKs the settings it sets our new settings.
        /// If the form is canceled, the original settings are retained.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vibrationFormButton_Click(object sender, EventArgs e)
        {
            using (vibrationSettingsForm vibSetForm = new vibrationSettingsForm(myGemFormVibSensorMotion, myGemFormLackingVibMotion, myGemFormVibMotion))
            {
                // Any result other than Cancel keeps the dialog's values; on Cancel the form's
                // current settings are left unchanged.
                if (vibSetForm.ShowDialog() != DialogResult.Cancel)
                {
                    myGemFormVibSensorMotion = vibSetForm.vibrationSensorMotion;
                    myGemFormLackingVibMotion = vibSetForm.stateOfLackingVibrationMotion;
                    myGemFormVibMotion = vibSetForm.stateOfVibrationMotion;
                }
            }
        }

        /// <summary>
        /// This method is launched when the View Config Summary button is clicked.
        /// It causes a dialog to be displayed that contains a table listing the
        /// parameters that have been changed.  The table contains a 'defaulted'
        /// column, an 'old value' column (which refers to what is stored on the device),
        /// and a 'new value parameter (which refers to what the GUI parameters say is the
        /// current value(s).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewConfigSummaryButton_Click(object sender, EventArgs e)
        {
            // Collects the current GUI values into the parameter objects first, so the summary
            // compares against fresh values.
            retrieveOperationalConfigParameters();
            retrieveMotionCOLConfigParameters();
            retrieveAccumCountConfigParameters();
            using (displayParametersForm dp = new displayParametersForm(geminiOperationalConfigParameters,
                                                                        this.GMT_TimesArray, 
                                                                        this.geminiMotionCOLParameters,
                                                                        this.geminiAccumCountParameters))
            {
                dp.ShowDialog();
            }
            daysNUD.Select();
        }

        /// <summary>
        /// This method sets the GUI to reflect the tracking mode with standard motion settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wMotionReportingRadioButton_Click(object sender, EventArgs e)
        {
            bool savedLoadOrReset = loadOrReset;
            loadOrReset = true;
            modeOfOperationGroupBox.Enabled = false;
            if ((wMotionReportingRadioButton.Checked == true) && (modeOfOperation != Mode_Of_Operation.Unselected))
            {
                resetInputPage();
                resetOptionsPage();
                // Coming from StandardWO, the motion settings tab and the vibration sub-tabs are
                // added back before the locations tab and at index 2, where the without-motion
                // handler removed them.
                if ((modeOfOperation == Mode_Of_Operation.StandardWO) && (!mainTabControl.TabPages.Contains(motionSettingsTabPage)))
                {
                    mainTabControl.TabPages.Insert(mainTabControl.TabPages.IndexOf(locationMessagesTabPage), motionSettingsTabPage);
                    if (!(accumulateCountMessageTabControl.TabPages.Contains(accumulateCountMessageVibTabPage)))
                    {
                        inputStateMessageTabControl.TabPages.Insert(2, inputStateMessageVibTabPage);
                        inputMessageIntervalTabControl.TabPages.Insert(2, inputMessageIntervalVibTabPage);
                        accumulateCountMessageTabControl.TabPages.Insert(2, accumulateCountMessageVibTabPage);
                    }
                }
                modeOfOperation = Mode_Of_Operation.StandardW;
                // Default motion settings for this mode; these overwrite any values chosen earlier
                // in the vibration dialog.
                myGemFormLackingVibMotion = 5;
                myGemFormVibMotion = 5;
                myGemFormVibSensorMotion = "12";
                inMotionIntervalDaysNUD.Value = 0;
                inMotionIntervalHoursNUD.Value = 0;
                inMotionIntervalMinsNUD.Value = 10;
                accumIntervalLabel.Text = "Message Interval for Inputs and Vibration:";
                this.BackgroundImage = SMARTONE.Properties.Resources.quataZaG_AMWM;
                intervalMessageRadioButton.Checked = true;
                // Applies the interval message layout right after checking the radio button so the
                // GUI matches the interval mode.
                intervalMessageRadioButton_CheckedChanged(woMotionReportingRadioButton, EventArgs.Empty);
                if (mainTabControl.TabPages.Contains(insideSquareTabPage))
                {
                    mainTabControl.TabPages.Remove(insideSquareTabPage);
                }
            }
            loadOrReset = savedLoadOrReset;
            modeOfOperationGroupBox.Enabled = true;
            gps_error_shown_once = false;
        }

        /// <summary>
        /// This method sets the GUI to reflect the tracking mode w/o motion.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void woMotionReportingRadioButton_Click(object sender, EventArgs e)
        {
            bool savedLoadOrReset = loadOrReset;
            loadOrReset = true;
            modeOfOperationGroupBox.Enabled = false;
            if ((woMotionReportingRadioButton.Checked == true) && (modeOfOperation != Mode_Of_Operation.StandardWO))
            {
                resetInputPage();
                resetOptionsPage();
                // Coming from tracking with motion reporting (Unselected), the motion tab is removed.
                if ((modeOfOperation == Mode_Of_Operation.Unselected) && (mainTabControl.TabPages.Contains(motionSettingsTabPage)))
                {
                    mainTabControl.TabPages.Remove(motionSettingsTabPage);
                }
                // A count of 3 means the vibration sub-tab is still present, so all three
                // vibration sub-tabs are removed together to keep the tab controls in step.
                if (accumulateCountMessageTabControl.TabPages.Count == 3)
                {
                    inputStateMessageTabControl.TabPages.Remove(inputStateMessageVibTabPage);
                    inputMessageIntervalTabControl.TabPages.Remove(inputMessageIntervalVibTabPage);
                    accumulateCountMessageTabControl.TabPages.Remove(accumulateCountMessageVibTabPage);
                }

                modeOfOperation = Mode_Of_Operation.StandardWO;
                inMotionIntervalDaysNUD.Value = 0;
                inMotionIntervalHoursNUD.Value = 0;
                inMotionIntervalMinsNUD.Value = 10;
                accumIntervalLabel.Text = "Message Interval for both Inputs:";
                this.BackgroundImage = SMARTONE.Properties.Resources.quataZaG_AMWOM;
                intervalMessageRadioButton_CheckedChanged(woMotionReportingRadioButton, EventArgs.Empty);
                if (mainTabControl.TabPages.Contains(insideSquareTabPage))
                {
                    mainTabControl.TabPages.Remove(insideSquareTabPage);
                }
            }
            loadOrReset = savedLoadOrReset;
            modeOfOperationGroupBox.Enabled = true;
            gps_error_shown_once = false;
        }
    }
}
