using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Drawing;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : Form
    {
        /// <summary>
        /// Keeps the Position Check Interval (the COLDetermination spinners) within its limits and
        /// no larger than the Message Interval inside the Change of Location area (the
        /// intervalInsideCOL spinners). All six spinner handlers are detached first, so the
        /// corrections made here do not re-enter this handler or intervalInsideCOL_NUD halfway
        /// through.
        /// </summary>
        void COLDeterminationInterval_NUD(object sender, EventArgs e)
        {
            intervalInsideCOLDaysNUD.ValueChanged -= new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged -= new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged -= new EventHandler(intervalInsideCOL_NUD);
            COLDeterminationIntervalDaysNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);

            // The day rule runs only when the days spinner raised the event. With one or more
            // days, the hour and minute maxima drop to 0, and NumericUpDown lowers a Value above a
            // new Maximum, so the interval becomes whole days only.
            if (sender.Equals(COLDeterminationIntervalDaysNUD))
            {
                if (COLDeterminationIntervalDaysNUD.Value >= 1)
                {
                    COLDeterminationIntervalHoursNUD.Maximum = 0;
                    COLDeterminationIntervalMinsNUD.Maximum = 0;
                }
                else
                {
                    COLDeterminationIntervalHoursNUD.Maximum = 23;
                    COLDeterminationIntervalMinsNUD.Maximum = 59;
                }
            }
            // Sets a floor of 5 minutes when days and hours are both zero; for example, 0 days 0
            // hours 3 minutes becomes 0/0/5.
            if (COLDeterminationIntervalDaysNUD.Value == 0 && COLDeterminationIntervalHoursNUD.Value == 0 && COLDeterminationIntervalMinsNUD.Value < 5)
            {
                COLDeterminationIntervalMinsNUD.Value = 5;
            }
            // Totals are in minutes: days*1440 + hours*60 + minutes. For example, 0 days 2 hours
            // 30 minutes gives 150, and 1 day gives 1440.
            last_COL_Determination_time_in_minutes = (COLDeterminationIntervalDaysNUD.Value * 24 * 60) + (COLDeterminationIntervalHoursNUD.Value * 60) + (COLDeterminationIntervalMinsNUD.Value);
            last_COL_Interval_Inside_time_in_minutes = (intervalInsideCOLDaysNUD.Value * 24 * 60) + (intervalInsideCOLHoursNUD.Value * 60) + (intervalInsideCOLMinsNUD.Value);
            // The handlers are hooked back here, before the comparison below. Because of that, the
            // days write at the end of this method raises this handler again; the hour and minute
            // writes there are made with it unhooked.
            intervalInsideCOLDaysNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);
            COLDeterminationIntervalDaysNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);

            // These totals are taken after the 5-minute floor, so they match the values stored
            // above.
            decimal determination = (COLDeterminationIntervalDaysNUD.Value * 24 * 60) + (COLDeterminationIntervalHoursNUD.Value * 60) + COLDeterminationIntervalMinsNUD.Value;
            decimal location = (intervalInsideCOLDaysNUD.Value * 24 * 60) + (intervalInsideCOLHoursNUD.Value * 60) + intervalInsideCOLMinsNUD.Value;

            // For the comparison only, zero or anything above one day counts as 1440. For example,
            // 2 days (2880) is compared as 1440, so it passes against an inside interval of 1440.
            if (determination == 0 || determination > 1440)
            {
                determination = 1440;
            }
            // On failure, the warning is shown unless loadOrReset is set; the inside-COL days,
            // hours and minutes are copied into the determination spinners in either case.
            if (determination > location)
            {
                determination = (COLDeterminationIntervalDaysNUD.Value * 24 * 60) + (COLDeterminationIntervalHoursNUD.Value * 60) + COLDeterminationIntervalMinsNUD.Value;
                location = (intervalInsideCOLDaysNUD.Value * 24 * 60) + (intervalInsideCOLHoursNUD.Value * 60) + intervalInsideCOLMinsNUD.Value;
                // Hides the helper message box and repaints before the modal warning appears.
                newMessageMessBox.Hide();
                this.Refresh();
                if (loadOrReset == false)
                {
                    MessageBox.Show("It is invalid to have the Position Check Interval larger than the Message Interval inside Change of Location Area");
                }
                COLDeterminationIntervalDaysNUD.Value = intervalInsideCOLDaysNUD.Value;

                //Maximum is set to 0 to show that user has not enabled motion settings, but motion settings should be enabled if COL is enabled
                //this should only occur for 2012 and higher devices with motion to which is disabled for all other systems
                if (intervalOutsideCOLInMotionHoursNUD.Maximum == 0 || intervalOutsideCOLInMotionMinsNUD.Maximum == 0)
                {
                    // When either outside-COL in-motion maximum is 0 and the inside interval is
                    // non-zero, the hour and minute maxima are reopened so the copies below can
                    // hold non-zero values.
                    if (intervalInsideCOLDaysNUD.Value > 0 || intervalInsideCOLHoursNUD.Value > 0 || intervalInsideCOLMinsNUD.Value > 0)
                    {
                        COLDeterminationIntervalHoursNUD.Maximum = 23;
                        COLDeterminationIntervalMinsNUD.Maximum = 59;
                    }
                }
                // Unhooked so a half-copied value (new hours, old minutes) is not checked and
                // warned about again.
                COLDeterminationIntervalHoursNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);
                COLDeterminationIntervalMinsNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);
                COLDeterminationIntervalHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                COLDeterminationIntervalMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                COLDeterminationIntervalHoursNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);
                COLDeterminationIntervalMinsNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);
            }
        }

        /// <summary>
        /// Opens the device testing dialog on the ESNs now listed. An empty list only produces an
        /// info box. Otherwise the timer is stopped and this form is hidden while the dialog is
        /// open, and both are restored after the dialog closes.
        /// </summary>
        private void deviceTestingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int count = firmwareESNListView.Items.Count;
            if (count == 0)
            {
                myMessageBox mb = new myMessageBox("Please Refresh ESNs\n", "Info", true);
                mb.ShowDialog();
                mb.Dispose();
                return;
            }
            counter = 0;
            TalteviaTimer.Stop();
            this.Hide();
            // The array holds references to the same ListViewItem objects, not copies of them.
            ListViewItem[] items = new ListViewItem[count];
            firmwareESNListView.Items.CopyTo(items, 0);
            deviceTestingForm deviceTestForm = new deviceTestingForm(items);
            deviceTestForm.ShowDialog();
            deviceTestForm.Dispose();
            this.Show();
            TalteviaTimer.Start();
        }

        /// <summary>
        /// Sets _shouldStop, which the load handler clears, before the form is disposed.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _shouldStop = true;
            this.Dispose();
        }

        private void Form_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        // now the mouse events, in the event that a mouse button is pressed down, then we are in "drag" mode.
        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            drag = true;
            // start_point is the press position in client coordinates, i.e. the offset of the
            // cursor from the form's top-left corner.
            start_point = new Point(e.X, e.Y);
        }

        // If in drag mode, we need to calculate how much the form must move along with the mouse.
        private void Form_MouseMove(object sender, MouseEventArgs e)
        {

            if (drag)
            {
                Point p = new Point(e.X, e.Y);
                // Converts the cursor to screen coordinates and subtracts the press offset, so the
                // grabbed point stays under the cursor. For example, pressed at (30,10) with the
                // cursor now at screen (530,210), the form moves to (500,200).
                Point q = this.PointToScreen(p);
                Point q2 = new Point(q.X - start_point.X, q.Y - start_point.Y);
                this.Location = q2;
            }

        }
        /// <summary>
        /// Releasing the button ends the drag, so later moves no longer relocate the form.
        /// </summary>
        private void Form_MouseUp(object sender, MouseEventArgs e)
        {
            drag = false;
        }



        // The methods that handles the form events. (close, minimize, etc)
        private void geminiConfigToolForm_Load(object sender, EventArgs e)
        {
            // setup gui
            loading = true;
            // loading stays true until the end of this method, so handlers raised by the settings
            // written here (e.g. inputSendMessage_ComboBox_SelectedIndexChanged) skip their
            // messages.
            _shouldStop = false;
            modeOfOperation = Mode_Of_Operation.StandardWO;
            // The tool message box is placed at the form's bottom-right corner. The new-message
            // box's X is half of the form's right-edge X, not the form's centre: a form at X 100
            // with width 600 gives 350. Each box is shown once and then hidden.
            toolMessageBox.Location = new Point(this.Location.X + this.Width, this.Location.Y + this.Height);
            toolMessageBox.Show();
            toolMessageBox.Hide();
            newMessageMessBox.Location = new Point((this.Location.X + this.Width) / 2, this.Location.Y + this.Height);
            newMessageMessBox.Show();
            newMessageMessBox.Hide();
            this.Refresh();
            
            // Setup Drawings
            geminiOperationalConfigParameters.initParameters();
            geminiMotionCOLParameters.initParameters();
            geminiAccumCountParameters.initParameters();
            
            //set this to devices that do not have IO order radio buttons selected
            mainTabControl.TabPages.Remove(insideSquareTabPage);
            mainTabControl.TabPages.Remove(motionSettingsTabPage);

            // The vibration page is removed from all three input tab controls together, so their
            // page counts stay equal. The two SelectedIndexChanged handlers below copy one
            // control's index onto the others.
            if (accumulateCountMessageTabControl.TabPages.Count == 3)
            {
                inputStateMessageTabControl.TabPages.Remove(inputStateMessageVibTabPage);
                inputMessageIntervalTabControl.TabPages.Remove(inputMessageIntervalVibTabPage);
                accumulateCountMessageTabControl.TabPages.Remove(accumulateCountMessageVibTabPage);
            }

            // make sure Error.log2 file exist, Debugging purpose
            if (!File.Exists(@"C:/Taltevia/Files/Error.Log2"))
                File.Create(@"C:/Taltevia/Files/Error.Log2").Dispose();

            this.Show();
            // The abort button takes the refresh button's place on the form.
            abortSearchButton.Location = refreshESNButton.Location;
            // Runs each caption button's enter and leave handlers once, so each ends in its leave
            // appearance.
            Button_MouseEnter(redXButton, EventArgs.Empty);
            Button_MouseLeave(redXButton, EventArgs.Empty);
            Button_MouseEnter(minimizeButton, EventArgs.Empty);
            Button_MouseLeave(minimizeButton, EventArgs.Empty);
            Button_MouseEnter(questionMarkButton, EventArgs.Empty);
            Button_MouseLeave(questionMarkButton, EventArgs.Empty);

            insideSquareDistanceComboBox.Text = "meters";
            input1SendMessage_ComboBox.Text = "With GPS";
            input2SendMessage_ComboBox.Text = "With GPS";
            accumIntervalLabel.Text = "Message Interval for both Inputs:";
            // A ListView column width of -2 sizes the column to its header text.
            COMSColumnHeader.Width = -2;
            myGemFormVibSensorMotion = "12";
            myGemFormVibMotion = 5;
            myGemFormLackingVibMotion = 5;
            changeOfLocationMessagePanel.Location = new Point(relocationRecenteringMessagePanel.Location.X, relocationRecenteringMessagePanel.Location.Y - 20);
            leavingGeoRangeGroupBox.Size = new Size(578, 172);

            //reset all parameters
            for (int i = 0; i < timeIntervalArray.Length; i++)
            {
                // Every slot of both arrays is set to 65535, the numeric and text forms kept in
                // step. The loop is bounded by timeIntervalArray, so GMT_TimesArray must be at
                // least as long.
                timeIntervalArray[i] = 65535;
                GMT_TimesArray[i] = "65535";
            }
            // Sets the at-rest spinners to 12 hours (720 minutes) before calling addButton_Click
            // as if it had been clicked.
            daysNUD.Value = 0;
            hoursNUD.Value = 12;
            minsNUD.Value = 0;
            addButton_Click(this, EventArgs.Empty);
            // If an argument is pass into this function, it will try to load that *gcfg2 file.
            // For .gcfg patch, its being used to create EXE for changing .cfg files [Read-only]
            if (fileName != null)
            {
                // fileName is set before Load runs when a file is passed in. A directory or a name
                // without the extension text is reported and not loaded.
                FileInfo fileinfo = new FileInfo(fileName);

                // show error message if attribute has set that directory to a file with the same format.
                if ((fileinfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                    MessageBox.Show("This is a directory.");

                else if (!(fileinfo.Name.Contains(".gcfg2") || fileinfo.Name.Contains(".gcfg")))
                {
                    MessageBox.Show("Wrong file type");
                }
                else
                {
                    // begin loading contents of file
                    handleDragedFile(fileinfo.FullName);
                }
            }

            // The timer starts only after the settings above are in place, and loading is cleared
            // last.
            TalteviaTimer.Start();
            loading = false;
        }
        private void geminiConfigToolForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, as a Move. Any other data gets None, so DragDrop is
            // not raised for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;

        }
        private void geminiConfigToolForm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] droppedFiles = (string[])e.Data.GetData(DataFormats.FileDrop);

                // Exactly one file is loaded per drop. With one item, droppedFiles[0] is that file.
                if (droppedFiles.Length > 1)
                {
                    MessageBox.Show("Please Drag only one file into Application.");
                    return;
                }
                // The checks below are the same as in Load, except that each failure returns at
                // once. The extension test matches the text anywhere in the name, not only at its
                // end.
                FileInfo fileinfo = new FileInfo(droppedFiles[0].ToString());

                // show error message if attribute has set that directory to a file with the same format.
                if ((fileinfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    MessageBox.Show("This is a directory.");
                    return;
                }

                if (!(fileinfo.Name.Contains(".gcfg2") || fileinfo.Name.Contains(".gcfg")))
                {
                    MessageBox.Show("Wrong file type");
                    return;
                }

                // begin loading contents of file
                handleDragedFile(fileinfo.FullName);

            }

        }
        private void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows a fixed placeholder box with a stop icon.
            MessageBox.Show("Marketing will add something later!", "Marketing will add something later!",
                MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Keeps the in-motion interval below the at-rest interval and at or above the shared input
        /// interval. This handler detaches itself from its three spinners so that its own
        /// corrections do not re-enter it, and it reattaches them only at the end.
        /// </summary>
        private void inMotionInterval_NUD(object sender, EventArgs e)
        {
            inMotionIntervalDaysNUD.ValueChanged -= new EventHandler(inMotionInterval_NUD);
            inMotionIntervalHoursNUD.ValueChanged -= new EventHandler(inMotionInterval_NUD);
            inMotionIntervalMinsNUD.ValueChanged -= new EventHandler(inMotionInterval_NUD);
            decimal inMotion;
            decimal atRest;
            try
            {
                // The at-rest check applies only in interval message mode with at least one entry
                // in the time interval list.
                if (intervalMessageRadioButton.Checked == true && timeIntervalListBox.Items.Count > 0)
                {                    
                    inMotion = (inMotionIntervalDaysNUD.Value * 24 * 60) + (inMotionIntervalHoursNUD.Value * 60) + inMotionIntervalMinsNUD.Value;
                    atRest = (daysNUD.Value * 24 * 60) + (hoursNUD.Value * 60) + minsNUD.Value;
                    // An at-rest interval of 0 skips the check. Otherwise the in-motion interval
                    // is set one minute below at-rest and split back into days, hours and minutes;
                    // for example, an at-rest interval of 720 becomes 719, which is 0 days 11
                    // hours 59 minutes.
                    if (atRest <= inMotion && atRest > 0)
                    {
                        MessageBox.Show("It is invalid to have the In Motion Interval greater than or equal to the At Rest Interval");
                        if (atRest > 0)
                        {
                            atRest--;
                        }
                        inMotionIntervalDaysNUD.Value = Math.Floor(atRest / 24 / 60);
                        if (inMotionIntervalDaysNUD.Value >= 1)
                        {
                            inMotionIntervalHoursNUD.Maximum = 0;
                            inMotionIntervalMinsNUD.Maximum = 0;
                            atRest = inMotionIntervalDaysNUD.Value * 24 * 60;   // whole days only, e.g. 1559 becomes 1440 (1 day)
                        }
                        else
                        {
                            inMotionIntervalHoursNUD.Maximum = 23;
                            inMotionIntervalMinsNUD.Maximum = 59;
                        }
                        inMotionIntervalHoursNUD.Value = Math.Floor((atRest - inMotionIntervalDaysNUD.Value * 24 * 60) / 60);
                        inMotionIntervalMinsNUD.Value = Math.Floor(atRest - inMotionIntervalDaysNUD.Value * 24 * 60 - inMotionIntervalHoursNUD.Value * 60);
                    }
                }
            }
            catch(Exception)
            {
                // We probably has problem with casting if we ever get here.
            }
            // Same day rule as the COL handler: one or more days forces hours and minutes to 0.
            if (sender.Equals(inMotionIntervalDaysNUD))
            {
                if (inMotionIntervalDaysNUD.Value >= 1)
                {
                    inMotionIntervalHoursNUD.Maximum = 0;
                    inMotionIntervalMinsNUD.Maximum = 0;
                }
                else
                {
                    inMotionIntervalHoursNUD.Maximum = 23;
                    inMotionIntervalMinsNUD.Maximum = 59;
                }
            }

            // Same 5-minute floor as the COL handler.
            if (inMotionIntervalDaysNUD.Value == 0 && inMotionIntervalHoursNUD.Value == 0 && inMotionIntervalMinsNUD.Value < 5)
            {
                inMotionIntervalMinsNUD.Value = 5;
            }
            this.last_Regular_In_Motion_time_in_minutes = (inMotionIntervalDaysNUD.Value * 24 * 60) + (inMotionIntervalHoursNUD.Value * 60) + inMotionIntervalMinsNUD.Value;
            this.last_Regular_At_Rest_time_in_minutes = (daysNUD.Value * 24 * 60) + (hoursNUD.Value * 60) + (minsNUD.Value);
            // The two locals are reused here. inMotion now holds the shared input interval, and
            // atRest holds the in-motion interval.
            inMotion = (inputIntervalDaysNUD.Value * 60 * 24) + (inputIntervalHoursNUD.Value * 60) + inputIntervalMinsNUD.Value;
            atRest = (inMotionIntervalDaysNUD.Value * 60 * 24) + (inMotionIntervalHoursNUD.Value * 60) + inMotionIntervalMinsNUD.Value;

            // When any interval message is enabled, the in-motion interval may not be shorter than
            // the input interval. For example, an input interval of 60 minutes with in-motion at
            // 30 resets in-motion to 0/1/0.
            if (input1Interval_EnabledCheckBox.Checked || input2Interval_EnabledCheckBox.Checked || vibInterval_EnabledCheckBox.Checked)
            {
                if (atRest < inMotion)
                {
                    MessageBox.Show("It is invalid to have the In Motion Interval less than the Undesired State Interval");
                    inMotionIntervalDaysNUD.Value = inputIntervalDaysNUD.Value;
                    inMotionIntervalHoursNUD.Value = inputIntervalHoursNUD.Value;
                    inMotionIntervalMinsNUD.Value = inputIntervalMinsNUD.Value;
                }
            }
            inMotionIntervalDaysNUD.ValueChanged += new EventHandler(inMotionInterval_NUD);
            inMotionIntervalHoursNUD.ValueChanged += new EventHandler(inMotionInterval_NUD);
            inMotionIntervalMinsNUD.ValueChanged += new EventHandler(inMotionInterval_NUD);
        }

        /// <summary>
        /// Resets the interval to 10 minutes whether the box was checked or cleared. Days are
        /// written first; when inMotionInterval_NUD is attached, the days change reopens the hour
        /// and minute maxima before the minutes are written.
        /// </summary>
        private void inMotionMessageCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            inMotionMessagePanel.Enabled = inMotionMessageCheckBox.Checked;
            inMotionIntervalDaysNUD.Value = 0;
            inMotionIntervalHoursNUD.Value = 0;
            inMotionIntervalMinsNUD.Value = 10;
        }
        private void inputMessageIntervalTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            //This looks weird but since there are 3 tabs, it has to be done
            //to prevent an exception
            int x = inputMessageIntervalTabControl.SelectedIndex;
            // Keeps all three input tab controls on the same tab. Any index other than 0 or 1,
            // including -1, selects tab 2.
            if (x == 0) //standard tab
            {
                inputStateMessageTabControl.SelectedIndex = 0;
                accumulateCountMessageTabControl.SelectedIndex = 0;
            }
            else if (x == 1) //retro tab
            {
                inputStateMessageTabControl.SelectedIndex = 1;
                accumulateCountMessageTabControl.SelectedIndex = 1;
            }
            else //vibration tab
            {
                inputStateMessageTabControl.SelectedIndex = 2;
                accumulateCountMessageTabControl.SelectedIndex = 2;
            }
        }
        /// <summary>
        /// Keeps the GPS setting the same for every input whose state-change message is enabled.
        /// All three combo handlers are detached so that the mirrored writes below do not re-enter
        /// this method.
        /// </summary>
        private void inputSendMessage_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            input1SendMessage_ComboBox.SelectedIndexChanged -= new EventHandler(inputSendMessage_ComboBox_SelectedIndexChanged);
            input2SendMessage_ComboBox.SelectedIndexChanged -= new EventHandler(inputSendMessage_ComboBox_SelectedIndexChanged);
            vibSendMessage_ComboBox.SelectedIndexChanged -= new EventHandler(inputSendMessage_ComboBox_SelectedIndexChanged);
            // When at least two state-change messages are enabled, the info box appears at most
            // once, and never during Load. gps_error_shown_once is set even when loadOrReset
            // suppresses the box, so it is not shown later either.
            if ((input1ChangeState_EnabledCheckBox.Checked == true && input2ChangeState_EnabledCheckBox.Checked == true) ||
                    (input1ChangeState_EnabledCheckBox.Checked == true && vibChangeState_EnabledCheckBox.Checked == true) ||
                        (input2ChangeState_EnabledCheckBox.Checked == true && vibChangeState_EnabledCheckBox.Checked == true))
            {
                if (loading == false && gps_error_shown_once == false)
                {
                    gps_error_shown_once = true;
                    if (loadOrReset == false)
                    {
                        MessageBox.Show("Inputs must have same configuration for GPS setting!", "Info");
                    }
                }
            }
            // Only the combo box that changed is copied, and only when its own state-change box is
            // checked; a vibration source also needs its panel visible. A sender that is not a
            // ComboBox leaves cb null and copies nothing.
            if (cb == input1SendMessage_ComboBox && input1ChangeState_EnabledCheckBox.Checked)
            {
                input2SendMessage_ComboBox.SelectedIndex = input1SendMessage_ComboBox.SelectedIndex;
                vibSendMessage_ComboBox.SelectedIndex = input1SendMessage_ComboBox.SelectedIndex;
            }
            else if (cb == input2SendMessage_ComboBox && input2ChangeState_EnabledCheckBox.Checked)
            {
                input1SendMessage_ComboBox.SelectedIndex = input2SendMessage_ComboBox.SelectedIndex;
                vibSendMessage_ComboBox.SelectedIndex = input2SendMessage_ComboBox.SelectedIndex;
            }
            else if (cb == vibSendMessage_ComboBox && vibSendMessagePanel.Visible && vibChangeState_EnabledCheckBox.Checked)
            {
                input1SendMessage_ComboBox.SelectedIndex = vibSendMessage_ComboBox.SelectedIndex;
                input2SendMessage_ComboBox.SelectedIndex = vibSendMessage_ComboBox.SelectedIndex;
            }
            input1SendMessage_ComboBox.SelectedIndexChanged += new EventHandler(inputSendMessage_ComboBox_SelectedIndexChanged);
            input2SendMessage_ComboBox.SelectedIndexChanged += new EventHandler(inputSendMessage_ComboBox_SelectedIndexChanged);
            vibSendMessage_ComboBox.SelectedIndexChanged += new EventHandler(inputSendMessage_ComboBox_SelectedIndexChanged);
        }

        private void inputStateMessageTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            //This looks weird but since there are 3 tabs, it has to be done
            //to prevent an exception
            int x = inputStateMessageTabControl.SelectedIndex;
            if (x == 0)
            {
                inputMessageIntervalTabControl.SelectedIndex = 0;
                accumulateCountMessageTabControl.SelectedIndex = 0;
            }
            else if (x == 1)
            {
                inputMessageIntervalTabControl.SelectedIndex = 1;
                accumulateCountMessageTabControl.SelectedIndex = 1;
            }
            else
            {
                inputMessageIntervalTabControl.SelectedIndex = 2;
                accumulateCountMessageTabControl.SelectedIndex = 2;
            }
        }

        private void input1BothRadioButton_Click(object sender, EventArgs e)
        {            
            // Adds Bold to each label's current style to mark both edges as chosen; the
            // Opens/Closes click handler below sets them back to Regular.
            input1OpensRadioButton.Font = new Font(input1OpensRadioButton.Font, input1OpensRadioButton.Font.Style | FontStyle.Bold);
            input1ClosesRadioButton.Font = new Font(input1ClosesRadioButton.Font, input1ClosesRadioButton.Font.Style | FontStyle.Bold);
        }

        private void input1ChangeState_EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A time-of-day accumulation excludes state-change messages. The box is cleared with
            // this handler detached, so the unchecked branch below does not run for that change.
            if(TimeOfDay_CB.Checked)
            {
                if (loadOrReset == false)
                {
                    MessageBox.Show("Accumulate Time of Day Messages cannot be combined with\nUndesired State Message or State Change Message!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                input1ChangeState_EnabledCheckBox.CheckedChanged -= new EventHandler(input1ChangeState_EnabledCheckBox_CheckedChanged);
                input1ChangeState_EnabledCheckBox.Checked = false;
                input1ChangeState_EnabledCheckBox.CheckedChanged += new EventHandler(input1ChangeState_EnabledCheckBox_CheckedChanged);
            }
            else if (input1ChangeState_EnabledCheckBox.Checked == false)
            {
                // Clearing the box resets input 1 to Both, disables its panel and allows its
                // interval message. Checking it does the reverse, so the state-change and interval
                // messages for input 1 exclude each other.
                input1BothRadioButton_Click(this, EventArgs.Empty);
                input1BothRadioButton.Checked = true;
                input1Panel.Enabled = false;
                input1Interval_EnabledCheckBox.Enabled = true;
            }
            else
            {
                input1Panel.Enabled = true;
                input1Interval_EnabledCheckBox.Enabled = false;
            }
        }

        private void input1OpensClosesRadioButton_Click(object sender, EventArgs e)
        {
            // FontStyle.Regular drops every style, not only Bold.
            input1OpensRadioButton.Font = new Font(input1OpensRadioButton.Font, FontStyle.Regular);
            input1ClosesRadioButton.Font = new Font(input1ClosesRadioButton.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Handles input1Interval_EnabledCheckBox; it applies the same time-of-day exclusion,
        /// detaching in the same way.
        /// </summary>
        private void input1SendMessage_EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (TimeOfDay_CB.Checked)
            {
                if (loadOrReset == false)
                {
                    MessageBox.Show("Accumulate Time of Day Messages cannot be combined with\nUndesired State Message or State Change Message!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                input1Interval_EnabledCheckBox.CheckedChanged -= new EventHandler(input1SendMessage_EnabledCheckBox_CheckedChanged);
                input1Interval_EnabledCheckBox.Checked = false;
                input1Interval_EnabledCheckBox.CheckedChanged += new EventHandler(input1SendMessage_EnabledCheckBox_CheckedChanged);
            }
            else if (input1Interval_EnabledCheckBox.Checked == false)
            {
                input1IntervalClosedRadioButton.Checked = true;
                input1SendMessagePanel.Enabled = false;
                // The shared interval goes back to 0 days 1 hour 0 minutes (60 minutes), and its
                // panel is disabled, only when no other input's interval message is still enabled.
                if (input2Interval_EnabledCheckBox.Checked == false && vibInterval_EnabledCheckBox.Checked == false)
                {
                    inputIntervalDaysNUD.Value = 0;
                    inputIntervalHoursNUD.Value = 1;
                    inputIntervalMinsNUD.Value = 0;
                }
                if (input2Interval_EnabledCheckBox.Checked == false && vibInterval_EnabledCheckBox.Checked == false)
                {
                    InputIntervalWhilePanel.Enabled = false;
                }
                input1ChangeState_EnabledCheckBox.Enabled = true;
            }
            else
            {
                // The shared interval panel is enabled, and input 1's state-change box is locked
                // while its interval message is on.
                input1SendMessagePanel.Enabled = true;
                InputIntervalWhilePanel.Enabled = true;
                input1ChangeState_EnabledCheckBox.Enabled = false;
            }
        }

        private void input2BothRadioButton_Click(object sender, EventArgs e)
        {            
            // Input 2 counterpart of input1BothRadioButton_Click.
            input2OpensRadioButton.Font = new Font(input2OpensRadioButton.Font, input2OpensRadioButton.Font.Style | FontStyle.Bold);
            input2ClosesRadioButton.Font = new Font(input2ClosesRadioButton.Font, input2ClosesRadioButton.Font.Style | FontStyle.Bold);
        }

        private void input2ChangeState_EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Input 2 counterpart of input1ChangeState_EnabledCheckBox_CheckedChanged, with the
            // same exclusion and detached clearing.
            if (TimeOfDay_CB.Checked)
            {
                if (loadOrReset == false)
                {
                    MessageBox.Show("Accumulate Time of Day Messages cannot be combined with\nUndesired State Message or State Change Message!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                input2ChangeState_EnabledCheckBox.CheckedChanged -= new EventHandler(input2ChangeState_EnabledCheckBox_CheckedChanged);
                input2ChangeState_EnabledCheckBox.Checked = false;
                input2ChangeState_EnabledCheckBox.CheckedChanged += new EventHandler(input2ChangeState_EnabledCheckBox_CheckedChanged);
            }
            else if (input2ChangeState_EnabledCheckBox.Checked == false)
            {
                input2BothRadioButton_Click(this, EventArgs.Empty);
                input2BothRadioButton.Checked = true;
                input2Panel.Enabled = false;
                input2Interval_EnabledCheckBox.Enabled = true;
            }
            else
            {
                input2Panel.Enabled = true;
                input2Interval_EnabledCheckBox.Enabled = false;
            }
        }

        private void input2OpensClosesRadioButton_Click(object sender, EventArgs e)
        {
            input2OpensRadioButton.Font = new Font(input2OpensRadioButton.Font, FontStyle.Regular);
            input2ClosesRadioButton.Font = new Font(input2ClosesRadioButton.Font, FontStyle.Regular);
        }

        private void input2SendMessage_EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Input 2 counterpart of the input 1 interval handler. Here the reset to 60 minutes
            // depends on input 1 and vibration both being off.
            if (TimeOfDay_CB.Checked)
            {
                if (loadOrReset == false)
                {
                    MessageBox.Show("Accumulate Time of Day Messages cannot be combined with\nUndesired State Message or State Change Message!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                input2Interval_EnabledCheckBox.CheckedChanged -= new EventHandler(input2SendMessage_EnabledCheckBox_CheckedChanged);
                input2Interval_EnabledCheckBox.Checked = false;
                input2Interval_EnabledCheckBox.CheckedChanged += new EventHandler(input2SendMessage_EnabledCheckBox_CheckedChanged);
            }
            else if (input2Interval_EnabledCheckBox.Checked == false)
            {
                input2IntervalClosedRadioButton.Checked = true;
                input2SendMessagePanel.Enabled = false;
                if (input1Interval_EnabledCheckBox.Checked == false && vibInterval_EnabledCheckBox.Checked == false)
                {
                    inputIntervalDaysNUD.Value = 0;
                    inputIntervalHoursNUD.Value = 1;
                    inputIntervalMinsNUD.Value = 0;
                }
                if (input1Interval_EnabledCheckBox.Checked == false && vibInterval_EnabledCheckBox.Checked == false)
                {
                    InputIntervalWhilePanel.Enabled = false;
                }
                input2ChangeState_EnabledCheckBox.Enabled = true;
            }
            else
            {
                input2SendMessagePanel.Enabled = true;
                InputIntervalWhilePanel.Enabled = true;
                input2ChangeState_EnabledCheckBox.Enabled = false;
            }
        }
    }
}
