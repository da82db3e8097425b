/*
 * Loads a saved device configuration profile from a dropped file and provides a few form helpers.
 * handleDragedFile_old reads 67 bytes into the shared fileReadBuffer and checks the start byte and
 * a 24-bit CRC. It then validates three slices of the buffer with parameterChecking and pushes a
 * copy into updateParams and on to the form, keeping loadOrReset true for the whole load.
 * updateParams_old decodes that same byte layout into the operational, motion and accum/count
 * parameter objects. The other helpers shift a minutes-of-day value by the local UTC offset, empty
 * the time interval list, and keep the back/next buttons in step with the selected tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Threading;

namespace SMARTONE
{
    //--------------------------------------------------------------------------
    /// <summary>
    /// geminiConfigToolForm
    /// </summary>
    //--------------------------------------------------------------------------
    public partial class geminiConfigToolForm : Form
    {
        #region Variables
        #endregion
        #region Controls
        private Label delayToStartLabel;
        private Label DTSIntervalMinsLAbel;
        private Label DTSIntervalHoursLAbel;
        private Label DTSIntervalDaysLAbel;
        private CheckBox unitTurnedOnEnabledCheckBox;
        private Label COL_AlertMessageLabel;
        private myNUD delayToStartMinsNUD;
        private myNUD delayToStartHoursNUD;
        private myNUD delayToStartDaysNUD;
        private myNUD numberOfHighPriorityMessagesNUD;
        #endregion
        #region GUI Methods
        //----------------------------------------------------------------------
        /// <summary>
        /// helper for the distance between two coordinates;
        /// always reports a distance of zero
        /// </summary>
        /// <param name="lat1"></param>
        /// <param name="lon1"></param>
        /// <param name="lat2"></param>
        /// <param name="lon2"></param>
        //----------------------------------------------------------------------
        private void distVincenty_old(double lat1, double lon1, double lat2, double lon2, out double distance)
        {
            // The inputs are never read; every caller receives 0.0.
            distance = 0.0;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// function used to shift a time of day (in minutes) by the local
        /// UTC offset, wrapping it into the range of one day
        /// </summary>
        /// <param name="OldTime"></param>
        //---------------------------------------------------------------------
        private void GMT_Calc2_old(ref ushort OldTime)
        {
            // The offset is split into its Hours and Minutes parts, and both carry the sign, so an
            // offset of -3:30 adds -3 * 60 + -30 = -210 minutes. The offset is taken for the
            // current moment, so daylight saving follows today's date, not the stored time.
            decimal NewTime = Convert.ToDecimal(OldTime + (TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Minutes + 
                                                           TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Hours * 60));
            
            // Only one wrap is applied. For example, 1380 (23:00) with a +2 hour offset gives
            // 1500, and 1500 - 1440 = 60 (01:00). The result stays within 0-1439 only when the
            // input plus the offset is less than one day out of range.
            if (NewTime >= 1440)
            {
                NewTime -= 1440;
            }
            else if (NewTime < 0)
            {
                // For example, 120 (02:00) with a -5 hour offset gives -180, and -180 + 1440 =
                // 1260 (21:00).
                NewTime += 1440;
            }

            // The wrapped value is written back through the ref parameter, replacing the caller's
            // value.
            OldTime = (ushort)(NewTime);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// helper function for when the GMT/Local radio buttons are changed.
        /// This clears the time interval list and re-enables the add button.
        /// </summary>
        //---------------------------------------------------------------------
        private void GMT_ModeChanged_old()
        {
            // Clearing the list drops every interval already entered, because intervals in one
            // time mode no longer apply in the other.
            timeIntervalListBox.Items.Clear();
            timeIntervalListBox.Refresh();
            // Count is 0 right after Clear, so the next added interval goes into slot zero of the
            // interval array.
            timeIntervalArrayIndex = timeIntervalListBox.Items.Count;

            // The list is now empty, so the add button is enabled again whatever state it was left
            // in.
            addButton.Enabled = true;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// For when a file gets dropped onto the main form
        /// </summary>
        /// <param name="fileName"></param>
        //------------------------------------------------------------------------
        private void handleDragedFile_old(string fileName)
        {
            // This flag stays true for the whole load. It is set back to false when the load ends,
            // on the successful path and on each refusal.
            loadOrReset = true;
            // Any failure while opening or reading the file shows the exception text, clears
            // loadOrReset and returns before the progress box appears.
            try
            {
                using (FileStream fs = File.OpenRead(fileName))
                {
                    // The bytes go straight from the stream into fileReadBuffer at offset zero.
                    // The count actually read is not checked, so with a shorter file the remaining
                    // positions keep whatever they held before.
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // read in the bytes, should be 67
                        fs.Read(fileReadBuffer, 0, 67);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                loadOrReset = false;
                return;
            }

            //let the user know the data is being loaded
            newMessageMessBox.Location = new System.Drawing.Point
                (
                Location.X + (Width - newMessageMessBox.Width) / 2,
                Location.Y + (Height - newMessageMessBox.Height) / 2
                );
            // The box is centred over the form using the difference in sizes. For a form 800 wide
            // and a box 300 wide, it is placed at the form's X + 250.
            newMessageMessBox.myMessageBoxLabel.Text = "Unit loading Configuration from file." +
                                                       "\nPlease wait until operation is complete.";
            // Show, Activate and Refresh force the box to paint at once, because the rest of the
            // load runs on the UI thread without pumping messages, and the Sleep below holds that
            // thread.
            newMessageMessBox.Show();
            newMessageMessBox.Activate();
            newMessageMessBox.Refresh();
            
            // give some time for newMessageMessBox to become visible - before calling parameterChecking()
            Thread.Sleep(100);

            // check the first packet for the start byte and the CRC
            if ((fileReadBuffer[0] == 0xAA) && CRCFunctions.Check24CRC(fileReadBuffer))
            {
                // extract the first packet
                byte[] tempArray1 = new byte[36];
                // Packet one is the 36 bytes at indices 1-36, skipping the start byte at index 0.
                Array.ConstrainedCopy(fileReadBuffer, 1, tempArray1, 0, tempArray1.Length);

                //check if the parameters are valid
                if (!parameterChecking(tempArray1, "OpConfig"))
                {
                    // Every refusal hides the progress box, repaints the form and clears
                    // loadOrReset before returning. Because updateParams has not been reached, the
                    // parameters and the form keep their previous values.
                    MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    newMessageMessBox.Hide();
                    this.Refresh();
                    loadOrReset = false;
                    return;
                }

                // extract second packet
                Array.Resize<byte>(ref tempArray1, 27);
                // Resizing to 27 keeps the first 27 old bytes, but ConstrainedCopy overwrites all
                // of them with indices 37-63 of the buffer.
                Array.ConstrainedCopy(fileReadBuffer, 37, tempArray1, 0, tempArray1.Length);

                if (!parameterChecking(tempArray1, "Motion"))
                {
                    MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    newMessageMessBox.Hide();
                    this.Refresh();
                    loadOrReset = false;
                    return;
                }

                // extract the third packet
                Array.Resize<byte>(ref tempArray1, 10);
                // Packet three is the 10 bytes at indices 54-63.
                Array.ConstrainedCopy(fileReadBuffer, 54, tempArray1, 0, tempArray1.Length);

                if (!parameterChecking(tempArray1, "Accum/Count"))
                {
                    MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    newMessageMessBox.Hide();
                    this.Refresh();
                    loadOrReset = false;
                    return;
                }

                // update the local array
                updateParams((byte[])fileReadBuffer.Clone());
                // update the form values
                updateFormParametersFromDevice();

                // Before this check, updateParams receives a clone of the buffer, so later reads
                // into fileReadBuffer cannot alter the copy it was given. The form is then
                // refreshed from those values. The Change of Location warning is shown only in
                // Reduced or Theft mode.
                if (IsOldParameter)
                {
                    if (modeOfOperation == Mode_Of_Operation.Reduced || modeOfOperation == Mode_Of_Operation.Theft)
                    {
                        MessageBox.Show("Change of Location Range of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }

                if (IsOldParameter1)
                {
                    // Unlike the location warning, this one does not depend on the mode of
                    // operation.
                    MessageBox.Show("Motion Distance of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

                newMessageMessBox.Hide();
                this.Refresh();
                // Both flags are cleared only here, after their warnings, so the next load warns
                // only about what it sets itself. On the refusal paths the flags are left as they
                // were.
                IsOldParameter = false;
                IsOldParameter1 = false;
                loadOrReset = false;
            }
            else
            {
                // This branch is reached when byte 0 is not 0xAA or the CRC over the buffer fails.
                // In that case nothing from the file is applied.
                MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                newMessageMessBox.Hide();
                this.Refresh();
                loadOrReset = false;
                return;
            }
        }
        //----------------------------------------------------------
        /// <summary>
        /// used to update the parameter objects from the configuration bytes:
        /// bytes 1-36 hold the operational configuration,
        /// bytes 37-53 the motion configuration
        /// and bytes 54-63 the accum/count configuration
        /// </summary>
        /// <param name="passedArray"></param>
        //----------------------------------------------------------
        private void updateParams_old(byte[] passedArray)
        {
            // op configuration
            geminiOperationalConfigParameters.Channel_Interval = passedArray[1];
            // Index 0 (the start byte) is never read. Indices 1-8 are copied one byte each into
            // the single-byte settings.
            geminiOperationalConfigParameters.NumTries = passedArray[2];
            geminiOperationalConfigParameters.MinInterval = passedArray[3];
            geminiOperationalConfigParameters.MaxInterval = passedArray[4];
            geminiOperationalConfigParameters.Dither = passedArray[5];
            geminiOperationalConfigParameters.Hysteresis = passedArray[6];
            geminiOperationalConfigParameters.Input1Setup = passedArray[7];
            geminiOperationalConfigParameters.Input2Setup = passedArray[8];
            // Two-byte values are stored high byte first. For example, bytes 0x01 and 0x2C give (1
            // << 8) + 44 = 300. The largest possible sum is 65535, which fits a UInt16, so
            // Convert.ToUInt16 cannot overflow here.
            geminiOperationalConfigParameters.ContactNotNormalInterval =
                Convert.ToUInt16((passedArray[9] << 8) + passedArray[10]);
            geminiOperationalConfigParameters.DelayToStart =
                Convert.ToUInt16((passedArray[11] << 8) + passedArray[12]);
            geminiOperationalConfigParameters.Interval1 =
                Convert.ToUInt16((passedArray[13] << 8) + passedArray[14]);
            geminiOperationalConfigParameters.Interval2 =
                Convert.ToUInt16((passedArray[15] << 8) + passedArray[16]);
            geminiOperationalConfigParameters.Interval3 =
                Convert.ToUInt16((passedArray[17] << 8) + passedArray[18]);
            geminiOperationalConfigParameters.Interval4 =
                Convert.ToUInt16((passedArray[19] << 8) + passedArray[20]);
            geminiOperationalConfigParameters.Interval5 =
                Convert.ToUInt16((passedArray[21] << 8) + passedArray[22]);
            geminiOperationalConfigParameters.Interval6 =
                Convert.ToUInt16((passedArray[23] << 8) + passedArray[24]);
            geminiOperationalConfigParameters.Interval7 =
                Convert.ToUInt16((passedArray[25] << 8) + passedArray[26]);
            geminiOperationalConfigParameters.Interval8 =
                Convert.ToUInt16((passedArray[27] << 8) + passedArray[28]);
            geminiOperationalConfigParameters.Interval9 =
                Convert.ToUInt16((passedArray[29] << 8) + passedArray[30]);
            geminiOperationalConfigParameters.Interval10 =
                Convert.ToUInt16((passedArray[31] << 8) + passedArray[32]);
            geminiOperationalConfigParameters.Interval11 =
                Convert.ToUInt16((passedArray[33] << 8) + passedArray[34]);
            geminiOperationalConfigParameters.Interval12 =
                Convert.ToUInt16((passedArray[35] << 8) + passedArray[36]);

            // motion configuration
            geminiMotionCOLParameters.InMotionInterval =
                Convert.ToUInt16((passedArray[37] << 8) + passedArray[38]);
            // Motion fields continue the same layout from index 37. Indices 47-50 and 53 are
            // single bytes, and the rest are high-byte-first pairs.
            geminiMotionCOLParameters.StatisticsInterval =
                Convert.ToUInt16((passedArray[39] << 8) + passedArray[40]);
            geminiMotionCOLParameters.ReplaceBatteryInterval =
                Convert.ToUInt16((passedArray[41] << 8) + passedArray[42]);
            geminiMotionCOLParameters.InCOLSOLVInterval =
                Convert.ToUInt16((passedArray[43] << 8) + passedArray[44]);
            geminiMotionCOLParameters.InCOLSOVInterval =
                Convert.ToUInt16((passedArray[45] << 8) + passedArray[46]);
            geminiMotionCOLParameters.MotionBitFlags = passedArray[47];
            geminiMotionCOLParameters.Attack = passedArray[48];
            geminiMotionCOLParameters.Decay = passedArray[49];
            geminiMotionCOLParameters.MotionSquareSize = passedArray[50];
            geminiMotionCOLParameters.COLSquareSize =
                Convert.ToUInt16((passedArray[51] << 8) + passedArray[52]);
            geminiMotionCOLParameters.TXTimesHighPriority = passedArray[53];

            // accum_count
            geminiAccumCountParameters.Contact1AccumModulo =
                Convert.ToUInt16((passedArray[54] << 8) + passedArray[55]);
            // Accum/count fields start at index 54. Indices 60 and 61 are single-byte count
            // moduli.
            geminiAccumCountParameters.Contact2AccumModulo =
                Convert.ToUInt16((passedArray[56] << 8) + passedArray[57]);
            geminiAccumCountParameters.VibrationAccumModulo =
                Convert.ToUInt16((passedArray[58] << 8) + passedArray[59]);
            geminiAccumCountParameters.Contact1CountModulo = passedArray[60];
            geminiAccumCountParameters.Contact2CountModulo = passedArray[61];
            // Index 63 is the last one read, so passedArray needs at least 64 elements. A shorter
            // array throws IndexOutOfRangeException partway through, leaving the earlier fields
            // already updated.
            geminiAccumCountParameters.AccumTXRate = 
                Convert.ToUInt16((passedArray[62] << 8) + passedArray[63]);
        }
        //------------------------------------------------------------------------
        /// <summary>
        /// controls the enable/disable and hide/show features 
        /// for the three buttons on the tab control.
        /// </summary>
        //-----------------------------------------------------------------------
        private void mainTabControlIndexProcessing_old()
        {
            // this will hold the tabPageIndex number
            int tabPageIndex;

            // update tabPageIndex with the selected tab from the control
            tabPageIndex = mainTabControl.SelectedIndex;

            // disable the back button
            if (tabPageIndex <= 0)
            {
                // SelectedIndex is -1 when no tab is selected, so this branch covers that case as
                // well as the first tab.
                backButton.Enabled = false;
                nextButton.Enabled = true;
            }
            //check the selected index to see if it is between the 0 and maximum amount of selected tabs
            else if (tabPageIndex > 0 && tabPageIndex < mainTabControl.TabCount - 1)
            {
                // Any tab strictly between the first and the last can move both ways.
                backButton.Enabled = true;
                nextButton.Enabled = true;
            }
            //disable the next button
            else if (tabPageIndex == mainTabControl.TabCount - 1)
            {
                // On the last tab only backward movement is offered.
                backButton.Enabled = true;
                nextButton.Enabled = false;
            }

            // The vibration page belongs with the accumulate/count tabs whenever either
            // motion-related page is present on the main tab control.
            if (mainTabControl.TabPages.Contains(motionSettingsTabPage) || mainTabControl.TabPages.Contains(insideSquareTabPage))
            {
                if (!accumulateCountMessageTabControl.TabPages.Contains(accumulateCountMessageVibTabPage))
                {
                    // The Contains check keeps repeated calls from inserting the page twice. It is
                    // placed at position 2 of the inner tab control, and nothing here removes it
                    // when both motion pages are absent.
                    accumulateCountMessageTabControl.TabPages.Insert(2, accumulateCountMessageVibTabPage);
                }
            }
        }
        #endregion
    }
}
