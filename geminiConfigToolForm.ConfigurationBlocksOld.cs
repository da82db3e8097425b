/*
 * Validates configuration bytes loaded from a file, resets the form's controls to defaults,
 * gathers the control values into three parameter objects, and packs them for download or for
 * writing to a file. sendConfigurationParameters_old calls retrieveOperationalConfigParameters,
 * retrieveMotionCOLConfigParameters and retrieveAccumCountConfigParameters. These fill the shared
 * geminiOperationalConfigParameters, geminiMotionCOLParameters and geminiAccumCountParameters
 * objects, which are then handed to ProgrammingData before a programming dialog opens on a
 * separate thread. updateFileWriteBuffer_old lays out a 67-byte image: a marker byte, three blocks
 * each copied from index 3 of a Get() array, and a 24-bit CRC. parameterChecking_old reads a block
 * in that same offset-3 layout by padding its input with three leading bytes. Most intervals are
 * built in minutes from day, hour and minute spinners.
 */
using System;
using System.Windows.Forms;

namespace SMARTONE
{
        public partial class geminiConfigToolForm : Form
        {
        #region "parameterChecking"
        /// <summary>
        /// parameterChecking()
        /// This function checks all parameters read in from a file if they are invalid it returns a false. If they
        /// are all valid it returns true.
        /// </summary>
        
        private bool parameterChecking_old(byte[] myArray1, string passedString)
        {
            // Pads the input with three leading bytes so that myArray[n] holds input byte n-3,
            // matching a block read from index 3 as the Get() arrays are in
            // updateFileWriteBuffer_old. The input must be long enough for the block tested: 36
            // bytes for OpConfig, 17 for Motion and 10 for Accum/Count. A shorter input makes the
            // indexing below throw IndexOutOfRangeException.
            byte[] myArray = new byte[myArray1.Length + 3];
            Array.ConstrainedCopy(myArray1, 0, myArray, 3, myArray1.Length);

            // The three block names are tested by separate if statements, not else-if, and a name
            // matching none of them falls through to return true.
            if (passedString == "OpConfig")
            {
                // Rejects the block when the low four bits of its first byte are all zero.
                if ((myArray[3] & 0x0F) == 0) return (false);
                // The second byte must be 1 to 15.
                if (myArray[4] == 0 || myArray[4] >= 16) return (false);
                // The third byte must be 24 to 120.
                if (myArray[5] <= 23 || myArray[5] >= 121) return (false);
                // The fourth byte must be 60 to 240.
                if (myArray[6] <= 59 || myArray[6] >= 241) return (false);
                // The fourth byte must also be strictly greater than the third, so 60 and 60 fails
                // while 30 and 60 passes.
                if (myArray[6] <= myArray[5]) return (false);
                // The fifth byte must be at least 5.
                if (myArray[7] <= 4) return (false);
                if (((myArray[8] & 0xFC) >> 2) >= 64) return (false);
                // With bit 7 of the first byte set, bytes 15 to 38 are read as twelve big-endian
                // 16-bit words, and each must be below 1441, one more than the 1440 minutes in a
                // day. The list must also be packed: once a word is zero, the word after it must
                // be zero. So 360, 720, 0, 0 passes, but 360, 0, 720 fails.
                if ((myArray[3] & 0x80) != 0)
                {
                    // The first entry has the same 1441 limit as the ones after it.
                    if (((myArray[3] & 0x80) == 0x80) && ((UInt16)((myArray[15] << 8) + myArray[16]) >= 1441)) return (false);
                    // Each block pairs one word with the next and fails when the earlier word is
                    // zero and the later is not, or when the later word is 1441 or more. Example:
                    // bytes 0x05, 0xA0 give (5 << 8) + 0xA0 = 1440, which is accepted. Bytes 0x05,
                    // 0xA1 give 1441, which is rejected.
                    if (
                            (((UInt16)((myArray[15] << 8) + myArray[16]) == 0) && ((UInt16)((myArray[17] << 8) + myArray[18]) >= 1)) ||
                            ((UInt16)((myArray[17] << 8) + myArray[18]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[17] << 8) + myArray[18]) == 0) && ((UInt16)((myArray[19] << 8) + myArray[20]) >= 1)) ||
                            ((UInt16)((myArray[19] << 8) + myArray[20]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[19] << 8) + myArray[20]) == 0) && ((UInt16)((myArray[21] << 8) + myArray[22]) >= 1))
                            || ((UInt16)((myArray[21] << 8) + myArray[22]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[21] << 8) + myArray[22]) == 0) && ((UInt16)((myArray[23] << 8) + myArray[24]) >= 1))
                            || ((UInt16)((myArray[23] << 8) + myArray[24]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[23] << 8) + myArray[24]) == 0) && ((UInt16)((myArray[25] << 8) + myArray[26]) >= 1)) ||
                            ((UInt16)((myArray[25] << 8) + myArray[26]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[25] << 8) + myArray[26]) == 0) && ((UInt16)((myArray[27] << 8) + myArray[28]) >= 1)) ||
                            ((UInt16)((myArray[27] << 8) + myArray[28]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[27] << 8) + myArray[28]) == 0) && ((UInt16)((myArray[29] << 8) + myArray[30]) >= 1)) ||
                            ((UInt16)((myArray[29] << 8) + myArray[30]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[29] << 8) + myArray[30]) == 0) && ((UInt16)((myArray[31] << 8) + myArray[32]) >= 1)) ||
                            ((UInt16)((myArray[31] << 8) + myArray[32]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[31] << 8) + myArray[32]) == 0) && ((UInt16)((myArray[33] << 8) + myArray[34]) >= 1)) ||
                            ((UInt16)((myArray[33] << 8) + myArray[34]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[33] << 8) + myArray[34]) == 0) && ((UInt16)((myArray[35] << 8) + myArray[36]) >= 1)) ||
                            ((UInt16)((myArray[35] << 8) + myArray[36]) >= 1441)
                        ) return (false);
                    if (
                            (((UInt16)((myArray[35] << 8) + myArray[36]) == 0) && ((UInt16)((myArray[37] << 8) + myArray[38]) >= 1)) ||
                            ((UInt16)((myArray[37] << 8) + myArray[38]) >= 1441)
                        ) return (false);
                }
                else
                {
                    // Without bit 7 only the first word is checked: 0 is accepted, 1 to 29 is
                    // rejected, and 30 or more is accepted.
                    if (((UInt16)((myArray[15] << 8) + myArray[16]) >= 1) && ((UInt16)((myArray[15] << 8) + myArray[16]) <= 29)) return (false);
                }
            }

            if (passedString == "Motion")
            {
                // Five big-endian words follow, and each may be zero. Otherwise the first and last
                // words (bytes 3-4 and 11-12) must be at least 5, and the three between must be at
                // least 30.
                if (((UInt16)((myArray[3] << 8) + myArray[4]) >= 1) && ((UInt16)((myArray[3] << 8) + myArray[4]) <= 4)) return (false);
                if (((UInt16)((myArray[5] << 8) + myArray[6]) >= 1) && ((UInt16)((myArray[5] << 8) + myArray[6]) <= 29)) return (false);
                if (((UInt16)((myArray[7] << 8) + myArray[8]) >= 1) && ((UInt16)((myArray[7] << 8) + myArray[8]) <= 29)) return (false);
                if (((UInt16)((myArray[9] << 8) + myArray[10]) >= 1) && ((UInt16)((myArray[9] << 8) + myArray[10]) <= 29)) return (false);
                if (((UInt16)((myArray[11] << 8) + myArray[12]) >= 1) && ((UInt16)((myArray[11] << 8) + myArray[12]) <= 4)) return (false);
                // Bits 2 to 6 of this byte, read as a number, must not be zero.
                if (((myArray[13] & 0x7C) >> 2) == 0 || ((myArray[13] & 0x7C) >> 2) >= 32) return (false);
                // This byte and the next must both be nonzero.
                if (myArray[14] == 0) return (false);
                if (myArray[15] == 0) return (false);
                // A value of 50 to 99 is accepted but rewritten to 100 in fileReadBuffer and
                // flagged through IsOldParameter. A value below 50 is rejected, and 100 or more
                // passes unchanged. In the image updateFileWriteBuffer_old builds, the motion
                // block starts at index 37, so this byte (input index 13) sits at 37 + 13 = 50.
                if (myArray[16] <= 99)
                {
                if (myArray[16] >= 50)
                    {
                        // This writes the shared fileReadBuffer field directly, so the rewrite
                        // stays in place even when a later test in this block returns false.
                        fileReadBuffer[50] = 100;
                        IsOldParameter = true;
                    }
                    else return (false);
                }
                // The big-endian word at 17-18 follows the same rule: 50 to 99 becomes 100 and
                // sets IsOldParameter1, while below 50 fails. Only the low byte at
                // fileReadBuffer[52] (37 + 15) is written. Any value from 50 to 99 has a zero high
                // byte, so that byte alone yields 100.
                if (((UInt16)((myArray[17] << 8) + myArray[18]) <= 99) )
                {
                if (((UInt16)((myArray[17] << 8) + myArray[18]) >= 50))
                    {
                        fileReadBuffer[52] = 100;
                        IsOldParameter1 = true;
                    }
                    else return (false);
                }
                    // The last motion byte must be 0 to 3.
                    if (myArray[19] >= 4) return (false);
            }
            if (passedString == "Accum/Count")
            {
                // The word at bytes 11-12 (input bytes 8-9) may be 0 and must otherwise be at
                // least 10.
                if (((UInt16)((myArray[11] << 8) + myArray[12]) >= 1) && ((UInt16)((myArray[11] << 8) + myArray[12]) <= 9)) return (false);
            }
            return (true);
        }
        #endregion

        #region "Reset Form"
        /// <summary>
        /// resetFormParameters()
        /// This function is used to reset the form back to the default value. After new parameters are read from
        /// a file or back from the Gemini.
        /// </summary>
        private void resetFormParameters_old()
        {
            #region "ESN/Page Tracking"
            // Selects the first tab before the pages are reset.
            mainTabControl.SelectedIndex = 0;
            #endregion
            #region "Page 2"
            // Only in tracking mode are the interval-message and without-motion buttons selected.
            // Their handlers are called directly because setting Checked raises no Click event,
            // and raises CheckedChanged only when the value actually changes. Without these calls,
            // the dependent controls would not be refreshed when the buttons were already
            // selected.
            if (trackingModeRadioButton.Checked == true)
            {
                intervalMessageRadioButton.Checked = true;
                intervalMessageRadioButton_CheckedChanged(this, EventArgs.Empty);
                woMotionReportingRadioButton.Checked = true;
                woMotionReportingRadioButton_Click(this, EventArgs.Empty);
            }
            #endregion
            #region "Page 3"
            // The page resets go through resetInputPage, resetOptionsPage and resetCOLPage, not
            // the _old variants in this file.
            this.resetInputPage();
            #endregion
            #region "Page 4"
            this.resetOptionsPage();
            #endregion
            #region "Page 5"
            this.resetCOLPage();
            #endregion
            #region "Page 6"
            // Turn OFF In Motion
            inMotionMessageCheckBox.Checked = false;
            // Clearing and then setting the box raises CheckedChanged twice, so its handlers run
            // and leave the page in the checked state even if the box was already checked.
            inMotionMessageCheckBox.Checked = true;
            // Turn ON In Motion
            myGemFormVibSensorMotion = "12";
            // These values feed retrieveMotionCOLConfigParameters_old. The string "12" set just
            // above becomes 12 * 4 = 48 (0x30) in MotionBitFlags. myGemFormVibMotion becomes
            // Attack, and myGemFormLackingVibMotion becomes Decay.
            myGemFormLackingVibMotion = 5;
            myGemFormVibMotion = 5;

            #endregion
        }
        /// <summary>
        /// Restores the change-of-location page. Each checkbox is cleared and then set so that its
        /// CheckedChanged handler runs even when it was already checked.
        /// </summary>
        private void resetCOLPage_old()
        {
            relocationAtRestMessageCheckBox.Checked = false;
            relocationAtRestMessageCheckBox.Checked = true;
            this.insideCOLIntervalEnabledCheckBox.Checked = false;
            this.insideCOLIntervalEnabledCheckBox.Checked = true;
            this.outsideCOLAtRestIntervalCheckBox.Checked = false;
            this.outsideCOLAtRestIntervalCheckBox.Checked = true;
            // Only the Reduced and Theft modes change the in-motion interval spinners, to 1 hour
            // and 30 minutes respectively. Any other mode leaves them as they are.
            if (this.modeOfOperation == Mode_Of_Operation.Reduced)
            {
                this.intervalOutsideCOLInMotionDaysNUD.Value = 0;
                this.intervalOutsideCOLInMotionHoursNUD.Value = 1;
                this.intervalOutsideCOLInMotionMinsNUD.Value = 0;
            }
            if (this.modeOfOperation == Mode_Of_Operation.Theft)
            {
                this.intervalOutsideCOLInMotionDaysNUD.Value = 0;
                this.intervalOutsideCOLInMotionHoursNUD.Value = 0;
                this.intervalOutsideCOLInMotionMinsNUD.Value = 30;
            }
            // Selects the first item of insideSquareDistanceComboBox with a value of 100, sets one
            // high-priority message, and sets a 1-hour determination interval.
            this.insideSquareDistanceComboBox.SelectedIndex = 0;
            this.insideSquareDistanceNUD.Value = 100;
            this.numberOfHighPriorityMessagesNUD.Value = 1;
            this.COLDeterminationIntervalDaysNUD.Value = 0;
            this.COLDeterminationIntervalHoursNUD.Value = 1;
            this.COLDeterminationIntervalMinsNUD.Value = 0;
        }

        /// <summary>
        /// Zeroes the delay to start. It then toggles three checkboxes off and on so that their
        /// handlers run and all three end up checked.
        /// </summary>
        private void resetOptionsPage_old()
        {
            this.delayToStartDaysNUD.Value = 0;
            this.delayToStartHoursNUD.Value = 0;
            this.delayToStartMinsNUD.Value = 0;
            this.unitTurnedOnEnabledCheckBox.Checked = false;
            this.unitTurnedOnEnabledCheckBox.Checked = true;
            this.replaceBatteryIntervalCheckBox.Checked = false;
            this.replaceBatteryIntervalCheckBox.Checked = true;
            this.statisticsIntervalCheckBox.Checked = false;
            this.statisticsIntervalCheckBox.Checked = true;
        }

        /// <summary>
        /// Restores both contact inputs, their interval and accumulate/count options, and the
        /// message periods. After each group, the matching handler is called directly, because
        /// assigning a value a control already holds raises no event.
        /// </summary>
        private void resetInputPage_old()
        {
            #region "Contact 1"
            this.input1BothRadioButton.Checked = true;
            this.input1SendMessage_ComboBox.Text = "With GPS";
            // Change-state starts disabled, and the following handler call refreshes the dependent
            // controls even if the box was already clear.
            this.input1ChangeState_EnabledCheckBox.Checked = false;
            this.input1SendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);
            #endregion
            #region "Contact 2"
            this.input2BothRadioButton.Checked = true;
            this.input2SendMessage_ComboBox.Text = "With GPS";
            this.input2ChangeState_EnabledCheckBox.Checked = false;
            this.input2SendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);
            #endregion
            #region "Message Intervals"
            this.input1IntervalClosedRadioButton.Checked = true;
            this.input1Interval_EnabledCheckBox.Checked = false;
            this.input1SendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);
            this.input2IntervalClosedRadioButton.Checked = true;
            this.input2Interval_EnabledCheckBox.Checked = false;
            this.input2SendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);
            #endregion
            #region "Contact 1 On Close Messages"
            // Both accumulate and count start off with zero hours and zero events, so
            // retrieveAccumCountConfigParameters_old would then produce 0 for contact 1.
            this.accumulateInput1CheckBox.Checked = false;
            this.countInput1CheckBox.Checked = false;
            this.input1AccumHoursNUD.Value = 0;
            this.input1CountEventsNUD.Value = 0;
            this.accumulateCountMessageInput1CheckBox_CheckedChanged(this, EventArgs.Empty);
            #endregion
            #region "Contact 2 On Close Massages"
            this.accumulateInput2CheckBox.Checked = false;
            this.countInput2CheckBox.Checked = false;
            this.input2AccumHoursNUD.Value = 0;
            this.input2CountEventsNUD.Value = 0;
            this.accumulateCountMessageInput2CheckBox_CheckedChanged(this, EventArgs.Empty);
            #endregion
            #region "Vibration"
            this.accumulateCountVibrationCheckBox.Checked = false;
            this.vibrationAccumHoursNUD.Value = 0;
            this.accumulateCountMessageVibrationCheckBox_CheckedChanged(this, EventArgs.Empty);
            #endregion
            #region "Accumulation/Count Message Periods"
            // Sets the contact interval to 1 hour and the accumulate/count period to 7 days.
            // retrieveAccumCountConfigParameters_old turns the 7 days into 7 * 1440 = 10080
            // minutes.
            this.inputIntervalDaysNUD.Value = 0;
            this.inputIntervalHoursNUD.Value = 1;
            this.inputIntervalMinsNUD.Value = 0;
            this.accumulateCountDaysNUD.Value = 7;
            this.accumulateCountHoursNUD.Value = 0;
            this.accumulateCountMinsNUD.Value = 0; 
            #endregion
            // Leaves the first tab of the input message interval control selected.
            this.inputMessageIntervalTabControl.SelectedIndex = 0;
        }

        #endregion

        #region "retrieveConfigurationParameters"

        /// <summary>
        /// Converts the accumulate/count controls into geminiAccumCountParameters, and any
        /// unchecked option yields 0. Accumulate hours are multiplied by 6, so 2 hours becomes 12,
        /// one unit per ten minutes. Counts are stored as single bytes.
        /// </summary>
        private void retrieveAccumCountConfigParameters_old()
        {
            #region "Accum/Count"
            // Convert.ToUInt16 and Convert.ToByte throw OverflowException above 65535 or 255. They
            // round a fractional decimal to the nearest whole number, with ties going to the even
            // value.
            geminiAccumCountParameters.Contact1AccumModulo = accumulateInput1CheckBox.Checked ? Convert.ToUInt16(this.input1AccumHoursNUD.Value * 6) : Convert.ToUInt16(0);
            geminiAccumCountParameters.Contact1CountModulo = countInput1CheckBox.Checked ? Convert.ToByte(this.input1CountEventsNUD.Value) : Convert.ToByte(0);
            geminiAccumCountParameters.Contact2AccumModulo = accumulateInput2CheckBox.Checked ? Convert.ToUInt16(this.input2AccumHoursNUD.Value * 6) : Convert.ToUInt16(0);
            geminiAccumCountParameters.Contact2CountModulo = countInput2CheckBox.Checked ? Convert.ToByte(this.input2CountEventsNUD.Value) : Convert.ToByte(0);
            geminiAccumCountParameters.VibrationAccumModulo = this.accumulateCountVibrationCheckBox.Checked ? Convert.ToUInt16(this.vibrationAccumHoursNUD.Value * 6) : Convert.ToUInt16(0);
            // The transmit rate is in minutes: days * 1440 + hours * 60 + minutes. For example, 1
            // day 2 hours 30 minutes gives 1590. It is 0 when the interval box is unchecked.
            geminiAccumCountParameters.AccumTXRate = this.accumCountMessageIntervalCheckBox.Checked ?
                Convert.ToUInt16(this.accumulateCountDaysNUD.Value * 60 * 24 + this.accumulateCountHoursNUD.Value * 60 + this.accumulateCountMinsNUD.Value) : Convert.ToUInt16(0);
            #endregion

        }
        /// <summary>
        /// Fills geminiMotionCOLParameters from the mode buttons and from the motion, statistics,
        /// battery and change-of-location controls.
        /// </summary>
        private void retrieveMotionCOLConfigParameters_old()
        {
            // In tracking mode, the in-motion interval comes from the in-motion spinners only when
            // both with-motion reporting and the in-motion message are on; otherwise it is 0.
            // Outside tracking mode it is always the outside-COL in-motion interval, in minutes.
            if (this.trackingModeRadioButton.Checked)
            {
                if (this.wMotionReportingRadioButton.Checked)
                {
                    if (this.inMotionMessageCheckBox.Checked)
                    {
                        geminiMotionCOLParameters.InMotionInterval = Convert.ToUInt16(this.inMotionIntervalDaysNUD.Value * 60 * 24 + this.inMotionIntervalHoursNUD.Value * 60 + this.inMotionIntervalMinsNUD.Value);
                    }
                    else
                    {
                        geminiMotionCOLParameters.InMotionInterval = 0;
                    }
                }
                else
                {
                    geminiMotionCOLParameters.InMotionInterval = 0;
                }
            }
            else
            {
                geminiMotionCOLParameters.InMotionInterval = Convert.ToUInt16(this.intervalOutsideCOLInMotionDaysNUD.Value * 60 * 24 + this.intervalOutsideCOLInMotionHoursNUD.Value * 60 + this.intervalOutsideCOLInMotionMinsNUD.Value);
            }
            // Statistics and battery intervals are in minutes, or 0 when their checkbox is clear.
            // A total above 65535 minutes, about 45 days, makes Convert.ToUInt16 throw.
            if (this.statisticsIntervalCheckBox.Checked)
            {
                geminiMotionCOLParameters.StatisticsInterval = Convert.ToUInt16(this.statisticsIntervalDaysNUD.Value * 60 * 24 + this.statisticsIntervalHoursNUD.Value * 60 + this.statisticsIntervalMinsNUD.Value);
            }
            else
            {
                geminiMotionCOLParameters.StatisticsInterval = 0;
            }
            if (this.replaceBatteryIntervalCheckBox.Checked)
            {
                geminiMotionCOLParameters.ReplaceBatteryInterval = Convert.ToUInt16(this.replaceBatteryIntervalDaysNUD.Value * 60 * 24 + this.replaceBatteryIntervalHoursNUD.Value * 60 + this.replaceBatteryIntervalMinsNUD.Value);
            }
            else
            {
                geminiMotionCOLParameters.ReplaceBatteryInterval = 0;
            }
            // Building starts from 0, so the &= 0x7F below leaves the flags at 0. Bit 7 marks
            // tracking with motion and the two non-tracking modes. Bits 0-1 hold 1 for change of
            // location, and 2 or 3 for relocation without or with the at-rest message.
            geminiMotionCOLParameters.MotionBitFlags = 0;
            if (this.trackingModeRadioButton.Checked && this.wMotionReportingRadioButton.Checked)
            {
                geminiMotionCOLParameters.MotionBitFlags |= 0x80;
            }
            else if (this.trackingModeRadioButton.Checked && this.woMotionReportingRadioButton.Checked)
            {
                geminiMotionCOLParameters.MotionBitFlags &= 0x7F;
            }
            else if (this.changeOfLocationModeRadioButton.Checked)
            {
                geminiMotionCOLParameters.MotionBitFlags |= 0x81;
            }
            else if (this.relocationModeRadioButton.Checked)
            {
                if (this.relocationAtRestMessageCheckBox.Checked == false)
                {
                    geminiMotionCOLParameters.MotionBitFlags |= 0x82;
                }
                else
                {
                    geminiMotionCOLParameters.MotionBitFlags |= 0x83;
                }
            }
            // The sensitivity string is multiplied by 4 to place it above bits 0-1. The default
            // "12" gives 48 (0x30), so relocation with the at-rest message yields 0x83 | 0x30 =
            // 0xB3. A non-numeric string makes Convert.ToInt32 throw FormatException, and a value
            // of 64 or more overflows Convert.ToByte.
            if ((this.trackingModeRadioButton.Checked && this.wMotionReportingRadioButton.Checked) || this.trackingModeRadioButton.Checked == false)
            {
                geminiMotionCOLParameters.MotionBitFlags |= Convert.ToByte(Convert.ToInt32(myGemFormVibSensorMotion)*4);
            }
            else
            {
                // Tracking without motion reporting always uses 0x30, the same bits the default
                // sensitivity produces.
                geminiMotionCOLParameters.MotionBitFlags |= Convert.ToByte(0x30);
            }
            // The inside-COL interval is used only outside tracking mode, and only with its
            // checkbox on.
            if (this.trackingModeRadioButton.Checked == false && this.insideCOLIntervalEnabledCheckBox.Checked)
            {
                geminiMotionCOLParameters.InCOLSOLVInterval = Convert.ToUInt16(this.intervalInsideCOLDaysNUD.Value * 60 * 24 + this.intervalInsideCOLHoursNUD.Value * 60 + this.intervalInsideCOLMinsNUD.Value);
            }
            else
            {
                geminiMotionCOLParameters.InCOLSOLVInterval = 0;
            }
            // Tracking mode writes fixed change-of-location values. Other modes take them from the
            // determination interval, insideCOLSquareMeters and the high-priority message count.
            if (this.trackingModeRadioButton.Checked)
            {
                geminiMotionCOLParameters.InCOLSOVInterval = 0;
                geminiMotionCOLParameters.COLSquareSize = 100;
                geminiMotionCOLParameters.TXTimesHighPriority = 0;
            }
            else
            {
                geminiMotionCOLParameters.InCOLSOVInterval = Convert.ToUInt16(this.COLDeterminationIntervalDaysNUD.Value * 60 * 24 + this.COLDeterminationIntervalHoursNUD.Value * 60 + this.COLDeterminationIntervalMinsNUD.Value);
                geminiMotionCOLParameters.COLSquareSize = Convert.ToUInt16(insideCOLSquareMeters);
                geminiMotionCOLParameters.TXTimesHighPriority = Convert.ToByte(numberOfHighPriorityMessagesNUD.Value);
            }
            // Attack, decay and motion square size are set the same way in every mode.
            geminiMotionCOLParameters.Attack = Convert.ToByte(myGemFormVibMotion);
            geminiMotionCOLParameters.Decay = Convert.ToByte(myGemFormLackingVibMotion);
            
            geminiMotionCOLParameters.MotionSquareSize = 100;
        }

        /// <summary>
        /// Sets bits of Channel_Interval and builds Input1Setup and Input2Setup bit by bit. It then
        /// fills the contact interval, the delay and the twelve reporting intervals in
        /// geminiOperationalConfigParameters. Bits it does not touch keep the value the fields
        /// already held.
        /// </summary>
        private void retrieveOperationalConfigParameters_old()
        {
            #region "Operational"
            // In Channel_Interval, bit 7 is times-of-day reporting in tracking mode, bit 4 is the
            // unit-turned-on message, and bit 5 is vibration accumulate/count. Bits 0-3 and 6 are
            // left alone here, and sendConfigurationParameters_old later rewrites bits 0-3.
            if (this.timesOfDayMessageRadioButton.Checked && this.trackingModeRadioButton.Checked)
            {
                geminiOperationalConfigParameters.Channel_Interval |= 0x80;
            }
            else
            {
                geminiOperationalConfigParameters.Channel_Interval &= 0x7F;
            }
            if (this.unitTurnedOnEnabledCheckBox.Checked)
            {
                geminiOperationalConfigParameters.Channel_Interval |= 0x10;
            }
            else
            {
                geminiOperationalConfigParameters.Channel_Interval &= 0xEF;
            }
            if (this.accumulateCountVibrationCheckBox.Checked)
            {
                geminiOperationalConfigParameters.Channel_Interval |= 0x20;
            }
            else
            {
                geminiOperationalConfigParameters.Channel_Interval &= 0xDF;
            }
            #endregion

            #region "Contact Input"
            // Input1Setup uses this layout: bit 0 closes, 1 opens, 2 without GPS, 3 accumulate, 4
            // accumulate/count on opened, 5 count, 6 interval enabled, 7 interval on opened. With
            // nothing enabled for the contact, the whole byte is set to 0.
            if (this.input1ChangeState_EnabledCheckBox.Checked || accumulateInput1CheckBox.Checked || input1Interval_EnabledCheckBox.Checked || countInput1CheckBox.Checked)
            {

                if (this.input1ChangeState_EnabledCheckBox.Checked)
                {
                    if (this.input1ClosesRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 0x01;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 0xFE;
                    }
                    if (this.input1OpensRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 0x02;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 0xFD;
                    }
                    // With Both selected, the closes and opens buttons are clear. Bits 0 and 1 are
                    // therefore first cleared and then set together here, giving 0x03.
                    if (this.input1BothRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 0x03;
                    }
                    // The GPS bit compares the combo box text exactly, so any text other than
                    // "Without GPS" clears bit 2.
                    if (this.input1SendMessage_ComboBox.Text == "Without GPS")
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 0x04;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 0xFB;
                    }
                }
                else
                {
                    // Only bits 0 and 1 are cleared; bit 2 keeps the value the field already had.
                    geminiOperationalConfigParameters.Input1Setup &= 0xFC;
                }
                if (this.accumulateInput1CheckBox.Checked || countInput1CheckBox.Checked)
                {
                    if (this.accumulateInput1CheckBox.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 0x08;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 0xF7;
                    }
                    if (this.countInput1CheckBox.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 0x20;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 0xDF;
                    }
                    if (this.accumulateCountInput1OpenedRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 0x10;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 0xEF;
                    }
                }
                else
                {
                    // Clears accumulate and count only; bit 4 keeps its previous value on this
                    // path.
                    geminiOperationalConfigParameters.Input1Setup &= 0xF7;
                    geminiOperationalConfigParameters.Input1Setup &= 0xDF;
                }
                // Example: with the interval enabled and the opened button selected, 0x40 | 0x80
                // sets the top bits to 0xC0.
                if (this.input1Interval_EnabledCheckBox.Checked)
                {
                    geminiOperationalConfigParameters.Input1Setup |= 0x40;
                    if (this.input1IntervalOpenedRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 0x80;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 0x7F;
                    }
                }
                else
                {
                    geminiOperationalConfigParameters.Input1Setup &= 0xBF;
                }
            }
            else
            {
                geminiOperationalConfigParameters.Input1Setup = 0;
            }
            // Contact 2 is built with the same bit layout as contact 1.
            if (this.input2ChangeState_EnabledCheckBox.Checked || accumulateInput2CheckBox.Checked || input2Interval_EnabledCheckBox.Checked || countInput2CheckBox.Checked)
            {
                if (this.input2ChangeState_EnabledCheckBox.Checked)
                {
                    if (this.input2ClosesRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 0x01;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 0xFE;
                    }
                    if (this.input2OpensRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 0x02;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 0xFD;
                    }
                    if (this.input2BothRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 0x03;
                    }
                    if (this.input2SendMessage_ComboBox.Text == "Without GPS")
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 0x04;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 0xFB;
                    }
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 0xFC;
                }
                if (this.accumulateInput2CheckBox.Checked || countInput2CheckBox.Checked)
                {
                    if (this.accumulateInput2CheckBox.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 0x08;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 0xF7;
                    }
                    if (this.countInput2CheckBox.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 0x20;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 0xDF;
                    }
                    if (this.accumulateCountInput2OpenedRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 0x10;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 0xEF;
                    }
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 0xF7;
                    geminiOperationalConfigParameters.Input2Setup &= 0xDF;
                }
                // Contact 2 applies the opened bit 4 a second time, outside the accumulate/count
                // branch, so its result can differ from contact 1 for the same choices. Bit 7 is
                // set only while the interval is enabled.
                if (this.accumulateCountInput2OpenedRadioButton.Checked)
                {
                    geminiOperationalConfigParameters.Input2Setup |= 0x10;
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 0xEF;
                }
                if (this.input2Interval_EnabledCheckBox.Checked)
                {
                    geminiOperationalConfigParameters.Input2Setup |= 0x40;
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 0xBF;
                }
                if (this.input2Interval_EnabledCheckBox.Checked && this.input2IntervalOpenedRadioButton.Checked)
                {
                    geminiOperationalConfigParameters.Input2Setup |= 0x80;
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 0x7F;
                }
            }
            else
            {
                geminiOperationalConfigParameters.Input2Setup = 0;
            }
            // One shared contact interval, in minutes, is sent when either contact's interval is
            // enabled.
            if (this.input1Interval_EnabledCheckBox.Checked || this.input2Interval_EnabledCheckBox.Checked)
            {
                geminiOperationalConfigParameters.ContactNotNormalInterval = Convert.ToUInt16(this.inputIntervalDaysNUD.Value * 60 * 24 + this.inputIntervalHoursNUD.Value * 60 + this.inputIntervalMinsNUD.Value);
            }
            else
            {
                geminiOperationalConfigParameters.ContactNotNormalInterval = 0;
            }
            #endregion

            #region "Other Parameters"

            // The delay to start is always taken from its spinners, in minutes.
            geminiOperationalConfigParameters.DelayToStart = Convert.ToUInt16(this.delayToStartDaysNUD.Value * 60 * 24 + this.delayToStartHoursNUD.Value * 60 + this.delayToStartMinsNUD.Value);
            // Outside tracking mode, Interval1 is 0 for relocation, or the outside-COL at-rest
            // interval when that box is checked.
            if (!this.trackingModeRadioButton.Checked)
            {
                if (this.relocationModeRadioButton.Checked)
                {
                    geminiOperationalConfigParameters.Interval1 = 0;
                }
                else
                {
                    if (this.outsideCOLAtRestIntervalCheckBox.Checked)
                    {
                        geminiOperationalConfigParameters.Interval1 = Convert.ToUInt16(this.intervalOutsideCOLAtRestDaysNUD.Value * 60 * 24 + this.intervalOutsideCOLAtRestHoursNUD.Value * 60 + this.intervalOutsideCOLAtRestMinsNUD.Value);
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Interval1 = 0;
                    }
                }
            }
            else
            {
                // In tracking mode, Interval1 is the first entry of timeIntervalArray, or 0 when
                // the list box is empty.
                if (this.timeIntervalListBox.Items.Count == 0)
                {
                    geminiOperationalConfigParameters.Interval1 = 0;
                }
                else
                {
                    geminiOperationalConfigParameters.Interval1 = this.timeIntervalArray[0];
                }
                    // For times-of-day reporting, a zero first slot is replaced by 1440 and the
                    // shared array is sorted in place. Interval1 becomes the smallest value, and
                    // Interval2-12 below read the sorted order. Example: {0, 360, 720, 0xFFFF,
                    // ...} becomes {360, 720, 1440, 0xFFFF, ...}, giving Interval1 = 360 and
                    // Interval2 = 720.
                    if (geminiOperationalConfigParameters.Interval1 == 0 && this.timesOfDayMessageRadioButton.Checked == true)
                    {
                        this.timeIntervalArray[0] = 1440;
                        Array.Sort(this.timeIntervalArray);
                        geminiOperationalConfigParameters.Interval1 = this.timeIntervalArray[0];
                    }
            }
                    // This test runs in every mode, not only after the tracking branch. 0xFFFF
                    // marks an unused slot and is sent as 0, and timeIntervalArray needs at least
                    // twelve entries.
                    if (this.trackingModeRadioButton.Checked && this.timesOfDayMessageRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Interval2 = (this.timeIntervalArray[1] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[1];
                        geminiOperationalConfigParameters.Interval3 = (this.timeIntervalArray[2] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[2];
                        geminiOperationalConfigParameters.Interval4 = (this.timeIntervalArray[3] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[3];
                        geminiOperationalConfigParameters.Interval5 = (this.timeIntervalArray[4] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[4];
                        geminiOperationalConfigParameters.Interval6 = (this.timeIntervalArray[5] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[5];
                        geminiOperationalConfigParameters.Interval7 = (this.timeIntervalArray[6] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[6];
                        geminiOperationalConfigParameters.Interval8 = (this.timeIntervalArray[7] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[7];
                        geminiOperationalConfigParameters.Interval9 = (this.timeIntervalArray[8] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[8];
                        geminiOperationalConfigParameters.Interval10 = (this.timeIntervalArray[9] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[9];
                        geminiOperationalConfigParameters.Interval11 = (this.timeIntervalArray[10] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[10];
                        geminiOperationalConfigParameters.Interval12 = (this.timeIntervalArray[11] == 0xFFFF) ? Convert.ToUInt16(0) : this.timeIntervalArray[11];

                    }
                    else
                    {
                        // Without times-of-day reporting in tracking mode, Interval2 through
                        // Interval12 are all 0.
                        geminiOperationalConfigParameters.Interval2 = 0;
                        geminiOperationalConfigParameters.Interval3 = 0;
                        geminiOperationalConfigParameters.Interval4 = 0;
                        geminiOperationalConfigParameters.Interval5 = 0;
                        geminiOperationalConfigParameters.Interval6 = 0;
                        geminiOperationalConfigParameters.Interval7 = 0;
                        geminiOperationalConfigParameters.Interval8 = 0;
                        geminiOperationalConfigParameters.Interval9 = 0;
                        geminiOperationalConfigParameters.Interval10 = 0;
                        geminiOperationalConfigParameters.Interval11 = 0;
                        geminiOperationalConfigParameters.Interval12 = 0;
                    }
            #endregion
        }
        #endregion

        #region "Download"
        /// <summary>
        /// Reads the form into the three parameter objects and passes them, with a copy of the
        /// items of firmwareESNListView, to ProgrammingData. It then starts the programming dialog
        /// on a new thread.
        /// </summary>
        private void sendConfigurationParameters_old()
        {
            #region "Setup Programming Data parameters"
            myProgrammingInfo myPI = new myProgrammingInfo();
            // These call the retrieve methods without the _old suffix, in the order operational,
            // motion, then accumulate/count.
            this.retrieveOperationalConfigParameters();
            this.retrieveMotionCOLConfigParameters();
            this.retrieveAccumCountConfigParameters();
            // After retrieval, bits 0-3 of Channel_Interval end up as 0001 whatever they held
            // before, and bits 4-7 are kept. For example, 0xB6 becomes 0xB0 and then 0xB1.
            geminiOperationalConfigParameters.Channel_Interval &= 0xF0;
            geminiOperationalConfigParameters.Channel_Interval |= 0x01;
            int myTotalItems = firmwareESNListView.Items.Count;
            ListViewItem[] myItemsArray = new ListViewItem[myTotalItems];
            // CopyTo places the ListViewItem references into a separate array, so later changes to
            // the ListView's collection do not change the array passed on.
            firmwareESNListView.Items.CopyTo(myItemsArray, 0);
            myPI.pLVIA = myItemsArray;
            myPI.OpParameters = geminiOperationalConfigParameters;
            myPI.MotionParameters = geminiMotionCOLParameters;
            myPI.AccumParameters = geminiAccumCountParameters;

            // ProgrammingData.Set receives the data before the three update calls run.
            ProgrammingData.Set(myPI);

            ProgrammingData.updateAccumCountConfig();
            ProgrammingData.updateOpCfg();
            ProgrammingData.updateMotCfg();
            #endregion
            // The method returns right after starting the thread; nothing here waits for
            // programming to finish.
            System.Threading.Thread programmingThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.programmingThreadStart));
            programmingThread.Start();
        }

        private void programmingThreadStart_old()
        {
            // ShowDialog blocks only this worker thread, and the using statement disposes the form
            // when the dialog closes.
            using (programmingGeminisForm programmingForm = new programmingGeminisForm())
            {
                programmingForm.ShowDialog();
            }
        }
        #endregion

        #region "Switch Tabs"
        /// <summary>
        /// Inserts newTab at oldTab's index before removing oldTab, so the new page takes the old
        /// one's place and the other tabs keep their order.
        /// </summary>
        private void switchTab_old(TabPage newTab, TabPage oldTab)
        {
            int oldIndex = this.mainTabControl.TabPages.IndexOf(oldTab);
            this.mainTabControl.TabPages.Insert(oldIndex, newTab);
            this.mainTabControl.TabPages.Remove(oldTab);
        }
        #endregion

        #region "updateFileWriteBuffer"
        private void updateFileWriteBuffer_old()
        {
            // The image is laid out as follows: marker 0xAA at index 0, 36 operational bytes at
            // 1-36, 17 motion bytes at 37-53, 10 accumulate/count bytes at 54-63, and the CRC at
            // 64-66. The buffer must hold at least 67 bytes.
            fileWriteBuffer[0] = (byte)'\xAA';

            // Each block is copied from index 3 of its Get() array, skipping its first three
            // bytes. The copy throws if a source array is shorter than 3 plus the block length.
            Array.ConstrainedCopy(myOpConfig.Get(), 3, fileWriteBuffer, 1, 36);
            Array.ConstrainedCopy(myMotionConfig.Get(), 3, fileWriteBuffer, 37, 17);
            Array.ConstrainedCopy(myAccumConfig.Get(), 3, fileWriteBuffer, 54, 10);

            // Add CRC to array
            UInt32 CRCVal = CRCFunctions.CalcCRC24(fileWriteBuffer, (System.UInt16)(64));
            // CalcCRC24 covers the first 64 bytes, marker and blocks, and the 24-bit result is
            // stored low byte first. For example, 0x123456 is written as 0x56, 0x34, 0x12.
            fileWriteBuffer[64] = Convert.ToByte(CRCVal & 0xFF);
            fileWriteBuffer[65] = Convert.ToByte(((CRCVal & 0xFF00) >> 8));
            fileWriteBuffer[66] = Convert.ToByte(((CRCVal & 0xFF0000) >> 16));
        }
        #endregion
    }
}
