/*
 * Collects the form's settings into three parameter blocks and hands them to the programming step.
 * sendConfigurationParameters fills the operational block first, then the motion and
 * accumulate/count blocks. The order matters because the operational step rebuilds and sorts the
 * per-slot accumulate flags that the accumulate/count step then packs into its message-type bytes.
 * Most flag bytes are built by setting or clearing single bits on their current value, so a bit
 * that a branch does not touch keeps what it held from the previous call. Day, hour and minute
 * controls become one count: days times 1440, plus hours times 60, plus minutes.
 * updateFileWriteBuffer separately packs the three encoded configurations into the first 74 bytes
 * of fileWriteBuffer, with a CRC-24 at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : Form
    {
        /// <summary>
        /// Builds geminiAccumCountParameters from the accumulate/count controls. An accumulate
        /// modulo is the hours value times six, so 2.5 hours gives 15, and an unchecked box gives
        /// 0. Convert.ToUInt16 rounds a fractional result to the nearest even integer and throws
        /// OverflowException above 65535. The transmit rate is also 0 while TimeOfDay_CB is
        /// checked; otherwise 1 day 2 hours 30 minutes gives 1440 + 120 + 30 = 1590.
        /// </summary>
        private void retrieveAccumCountConfigParameters()
        {
            // Get values for intervals from text boxes
            geminiAccumCountParameters.Contact1AccumModulo = accumulateInput1CheckBox.Checked ? Convert.ToUInt16((input1AccumHoursNUD.Value) * 6) : Convert.ToUInt16(0);
            // Event counts go into a byte, so a count above 255 makes Convert.ToByte throw
            // OverflowException rather than wrap.
            geminiAccumCountParameters.Contact1CountModulo = countInput1CheckBox.Checked ? Convert.ToByte(input1CountEventsNUD.Value) : Convert.ToByte(0);
            geminiAccumCountParameters.Contact2AccumModulo = accumulateInput2CheckBox.Checked ? Convert.ToUInt16((input2AccumHoursNUD.Value) * 6) : Convert.ToUInt16(0);
            geminiAccumCountParameters.Contact2CountModulo = countInput2CheckBox.Checked ? Convert.ToByte(input2CountEventsNUD.Value) : Convert.ToByte(0);
            // Vibration has an accumulate modulo here but no count modulo.
            geminiAccumCountParameters.VibrationAccumModulo = accumulateCountVibrationCheckBox.Checked ? Convert.ToUInt16((vibrationAccumHoursNUD.Value) * 6) : Convert.ToUInt16(0);
            //accumulateCountDaysNUD, accumulateCountHoursNUD, and accumualteCountMinsNUD
            geminiAccumCountParameters.AccumTXRate = (accumCountMessageIntervalCheckBox.Checked && !TimeOfDay_CB.Checked) ? Convert.ToUInt16(accumulateCountDaysNUD.Value * 60 * 24 + accumulateCountHoursNUD.Value * 60 + accumulateCountMinsNUD.Value) : Convert.ToUInt16(0);
            // When any vibration feature is enabled, VibInputSetup is edited bit by bit on its
            // current value; when none is, the whole byte is reset instead.
            if (vibChangeState_EnabledCheckBox.Checked || accumulateCountVibrationCheckBox.Checked || vibInterval_EnabledCheckBox.Checked)
            {
                // Bit 0 marks the enters transition and bit 1 the exits transition, and the Both
                // option sets the two bits together. Bit 2 is set only when the combo box text is
                // exactly "Without GPS", compared case-sensitively.
                if (vibChangeState_EnabledCheckBox.Checked)
                {
                    if (vibEntersRadioButton.Checked)
                    {
                        geminiAccumCountParameters.VibInputSetup |= 1;
                    }
                    else
                    {
                        geminiAccumCountParameters.VibInputSetup &= 254;
                    }
                    if (vibExitsRadioButton.Checked)
                    {
                        geminiAccumCountParameters.VibInputSetup |= 2;
                    }
                    else
                    {
                        geminiAccumCountParameters.VibInputSetup &= 253;
                    }
                    if (vibBothRadioButton.Checked)
                    {
                        geminiAccumCountParameters.VibInputSetup |= 3;  //this bit forces Both message to be sent, regardless of input contact state changes...must uncheck the close/open radiobuttons above
                    }
                    if (vibSendMessage_ComboBox.Text == "Without GPS")
                    {
                        geminiAccumCountParameters.VibInputSetup |= 4;
                    }
                    else
                    {
                        geminiAccumCountParameters.VibInputSetup &= 251;
                    }
                }
                else
                {
                    // 252 clears bits 0 and 1 together and leaves bit 2 as it was.
                    geminiAccumCountParameters.VibInputSetup &= 252;
                }
                // Bit 3 enables vibration accumulation and bit 4 selects its SOLV variant.
                if (accumulateCountVibrationCheckBox.Checked)
                {
                    geminiAccumCountParameters.VibInputSetup |= 8;
                    if (accumulateCountVibSOLVRadioButton.Checked)
                    {
                        geminiAccumCountParameters.VibInputSetup |= 16;
                    }
                    else
                    {
                        geminiAccumCountParameters.VibInputSetup &= 239;
                    }
                }
                else
                {
                    // 247 clears bit 3 and 239 clears bit 4, the SOLV variant.
                    geminiAccumCountParameters.VibInputSetup &= 247;
                    geminiAccumCountParameters.VibInputSetup &= 239;
                }
                // Bit 6 enables the vibration interval message and bit 7 selects its SOLV variant.
                // Disabling the interval clears only bit 6, so bit 7 keeps its earlier value.
                if (vibInterval_EnabledCheckBox.Checked)
                {
                    geminiAccumCountParameters.VibInputSetup |= 64;
                    if (vibIntervalSOLVRadioButton.Checked)
                    {
                        geminiAccumCountParameters.VibInputSetup |= 128;
                    }
                    else
                    {
                        geminiAccumCountParameters.VibInputSetup &= 127;
                    }
                }
                else
                {
                    geminiAccumCountParameters.VibInputSetup &= 191;
                }
            }
            else
            {
                geminiAccumCountParameters.VibInputSetup = 0;             // uncheck all boxes including Accum/Count checkbox
            }
            // This is applied after every branch, so even the all-disabled case yields 32 rather
            // than 0.
            geminiAccumCountParameters.VibInputSetup |= 32;         // always set as per firmware instructions for setting Vib sensor to measure 0-3.75 Gs
            // All six message-type bytes are cleared first so flags from a previous call cannot
            // linger. Each byte then carries two slots: the even slot in bit 0 and the odd slot in
            // bit 4.
            geminiAccumCountParameters.MessageTypeToD01 = 0;
            geminiAccumCountParameters.MessageTypeToD23 = 0;
            geminiAccumCountParameters.MessageTypeToD45 = 0;
            geminiAccumCountParameters.MessageTypeToD67 = 0;
            geminiAccumCountParameters.MessageTypeToD89 = 0;
            geminiAccumCountParameters.MessageTypeToD1011 = 0;
            // Slot i is packed only while the time list holds more than i entries, so flags in
            // accum_loc_array past the list length are ignored. For example, with three entries
            // and sorted slots 0 and 2 flagged, MessageTypeToD01 becomes 1 and MessageTypeToD23
            // becomes 1.
            if (timeIntervalListBox.Items.Count > 0)
            {
                if (accum_loc_array[0] == true) geminiAccumCountParameters.MessageTypeToD01 |= 1;
            }
            if (timeIntervalListBox.Items.Count > 1)
            {
                if (accum_loc_array[1] == true) geminiAccumCountParameters.MessageTypeToD01 |= 16;
            }
            if (timeIntervalListBox.Items.Count > 2)
            {
                if (accum_loc_array[2] == true) geminiAccumCountParameters.MessageTypeToD23 |= 1;
            }
            if (timeIntervalListBox.Items.Count > 3)
            {
                if (accum_loc_array[3] == true) geminiAccumCountParameters.MessageTypeToD23 |= 16;
            }
            if (timeIntervalListBox.Items.Count > 4)
            {
                if (accum_loc_array[4] == true) geminiAccumCountParameters.MessageTypeToD45 |= 1;
            }
            if (timeIntervalListBox.Items.Count > 5)
            {
                if (accum_loc_array[5] == true) geminiAccumCountParameters.MessageTypeToD45 |= 16;
            }
            if (timeIntervalListBox.Items.Count > 6)
            {
                if (accum_loc_array[6] == true) geminiAccumCountParameters.MessageTypeToD67 |= 1;
            }
            if (timeIntervalListBox.Items.Count > 7)
            {
                if (accum_loc_array[7] == true) geminiAccumCountParameters.MessageTypeToD67 |= 16;
            }
            if (timeIntervalListBox.Items.Count > 8)
            {
                if (accum_loc_array[8] == true) geminiAccumCountParameters.MessageTypeToD89 |= 1;
            }
            if (timeIntervalListBox.Items.Count > 9)
            {
                if (accum_loc_array[9] == true) geminiAccumCountParameters.MessageTypeToD89 |= 16;
            }
            if (timeIntervalListBox.Items.Count > 10)
            {
                if (accum_loc_array[10] == true) geminiAccumCountParameters.MessageTypeToD1011 |= 1;
            }
            if (timeIntervalListBox.Items.Count > 11)
            {
                if (accum_loc_array[11] == true) geminiAccumCountParameters.MessageTypeToD1011 |= 16;
            }
        }

        /// <summary>
        /// Builds geminiMotionCOLParameters from the motion and change-of-location controls.
        /// Whether tracking mode is selected decides which controls feed each interval, and in
        /// tracking mode several fields are fixed to constants.
        /// </summary>
        private void retrieveMotionCOLConfigParameters()
        {
            // Get values for intervals from text boxes

            // Get values for In Motion Interval.  It is always present but don't add to message unless Tracking Mode is immobile needs this
            if (trackingModeRadioButton.Checked)
            {
                // In tracking mode the in-motion interval is sent only when its checkbox and
                // motion reporting are both on; otherwise it is 0.
                geminiMotionCOLParameters.InMotionInterval = (inMotionMessageCheckBox.Checked && wMotionReportingRadioButton.Checked) ? Convert.ToUInt16(inMotionIntervalDaysNUD.Value * 60 * 24 + inMotionIntervalHoursNUD.Value * 60 + inMotionIntervalMinsNUD.Value) : Convert.ToUInt16(0);
            }
            else
            {
                // Outside tracking mode the outside-COL in-motion interval is always taken, with
                // no checkbox gating it.
                geminiMotionCOLParameters.InMotionInterval = Convert.ToUInt16(intervalOutsideCOLInMotionDaysNUD.Value * 60 * 24 + intervalOutsideCOLInMotionHoursNUD.Value * 60 + intervalOutsideCOLInMotionMinsNUD.Value);
            }
            // Unchecked boxes give 0 for the statistics and battery intervals, and the same
            // 65535-minute ceiling applies before Convert.ToUInt16 throws.
            geminiMotionCOLParameters.StatisticsInterval = (statisticsIntervalCheckBox.Checked) ? Convert.ToUInt16(statisticsIntervalDaysNUD.Value * 60 * 24 + statisticsIntervalHoursNUD.Value * 60 + statisticsIntervalMinsNUD.Value) : Convert.ToUInt16(0);
            geminiMotionCOLParameters.ReplaceBatteryInterval = (replaceBatteryIntervalCheckBox.Checked) ? Convert.ToUInt16(replaceBatteryIntervalDaysNUD.Value * 60 * 24 + replaceBatteryIntervalHoursNUD.Value * 60 + replaceBatteryIntervalMinsNUD.Value) : Convert.ToUInt16(0);
            geminiMotionCOLParameters.MotionBitFlags = 0;        // always write bits, regardless of mode. C/OL not active if Tracking mode is selected
            // The mode is encoded in the low and top bits. Tracking with motion reporting gives
            // 128 and change of location gives 129. Relocation gives 130, or 131 when the at-rest
            // message box is checked. Tracking without motion reporting leaves the byte at 0 at
            // this point.
            if (trackingModeRadioButton.Checked && wMotionReportingRadioButton.Checked)     // Continuous Tracking with motion messaging
            {
                geminiMotionCOLParameters.MotionBitFlags |= 128;
            }
            else if (trackingModeRadioButton.Checked && woMotionReportingRadioButton.Checked)       // Continuous Tracking without motion messaging
            {
                geminiMotionCOLParameters.MotionBitFlags &= 127;
            }
            else if (changeOfLocationModeRadioButton.Checked)          // Change of location, disregard radiobuttons below...Gemini firmware will ignore sent messages for that.
            {
                geminiMotionCOLParameters.MotionBitFlags |= 129;
            }
            else if (relocationModeRadioButton.Checked)        // GSGP version combined CIM and C/OL...if MSB is not set, then not in motion (aka C/OL)
            {
                if (!relocationAtRestMessageCheckBox.Checked) geminiMotionCOLParameters.MotionBitFlags |= 130;
                else geminiMotionCOLParameters.MotionBitFlags |= 131;
            }
            // In every case except tracking without motion reporting, the vibration sensor setting
            // is shifted left two places by multiplying by four and ORed in. For example, tracking
            // with motion reporting and a setting of 2 gives 128 | 8 = 136. The product must fit
            // in a byte or Convert.ToByte throws.
            if ((this.trackingModeRadioButton.Checked && this.wMotionReportingRadioButton.Checked) || !this.trackingModeRadioButton.Checked)   // vibration sensor setting aka Tracking without GPS > Motion Reporting is controlled via Tracking Setup tab
            {
                geminiMotionCOLParameters.MotionBitFlags |= Convert.ToByte(Convert.ToInt32(myGemFormVibSensorMotion) * 4);     // when firmware mode GSGP, set in Gemini form, need to add bit x 4 to existing MotionBitFlags
            }
            else
            {
                // Tracking without motion reporting sets bits 4 and 5 as a fixed value instead.
                geminiMotionCOLParameters.MotionBitFlags |= 48;
            }
            // Retrieve inCOL SOLV interval (see firmware spec, Aug 12, 2014)  First field in Motion Determination Messaging
            // Tracking without GPS tab, intervalInsideCOLDaysNUD and intervalInsideCOLHoursNUD
            geminiMotionCOLParameters.InCOLSOLVInterval = (!trackingModeRadioButton.Checked && insideCOLIntervalEnabledCheckBox.Checked) ? Convert.ToUInt16(intervalInsideCOLDaysNUD.Value * 60 * 24 + intervalInsideCOLHoursNUD.Value * 60 + intervalInsideCOLMinsNUD.Value) : Convert.ToUInt16(0);
            // inCOLSOV determinationIntervalHoursNUD and determinationIntervalMinsNUD.
            if (trackingModeRadioButton.Checked)
            {
                // In tracking mode these change-of-location fields get fixed values rather than
                // reading their controls.
                geminiMotionCOLParameters.InCOLSOVInterval = 0;
                geminiMotionCOLParameters.COLSquareSize = 200;
                geminiMotionCOLParameters.TXTimesHighPriority = 0;
            }
            else
            {
                // Other modes take the determination interval from its day, hour and minute
                // controls and the square size from insideCOLSquareMeters.
                geminiMotionCOLParameters.InCOLSOVInterval = Convert.ToUInt16(COLDeterminationIntervalDaysNUD.Value * 60 * 24 + COLDeterminationIntervalHoursNUD.Value * 60 + COLDeterminationIntervalMinsNUD.Value);
                geminiMotionCOLParameters.COLSquareSize = Convert.ToUInt16(insideCOLSquareMeters);
                geminiMotionCOLParameters.TXTimesHighPriority = 1;
            }
            // Attack and Decay come from form-level fields converted to bytes, so values above 255
            // throw.
            geminiMotionCOLParameters.Attack = Convert.ToByte(myGemFormVibMotion);  // Attack threshold
            geminiMotionCOLParameters.Decay = Convert.ToByte(myGemFormLackingVibMotion);  //Decay threshold
            geminiMotionCOLParameters.MotionSquareSize = 200;  // always as of GSGP version
        }

        /// <summary>
        /// Builds geminiOperationalConfigParameters: the Channel_Interval flags, the two contact
        /// setup bytes, the shared not-normal interval and the twelve time-of-day intervals. In
        /// tracking mode with times of day selected, it also refreshes and sorts accum_loc_array,
        /// which retrieveAccumCountConfigParameters reads afterward.
        /// </summary>
        private void retrieveOperationalConfigParameters()
        {
            // Bit 7 marks times-of-day messaging and is set only when tracking mode is also on.
            if (timesOfDayMessageRadioButton.Checked && trackingModeRadioButton.Checked)
            {
                geminiOperationalConfigParameters.Channel_Interval |= 128;
            }
            else
            {
                geminiOperationalConfigParameters.Channel_Interval &= 127;
            }
            // Bit 4 is set on every call. The version nibble in bits 0 to 3 is overwritten later
            // by sendConfigurationParameters.
            geminiOperationalConfigParameters.Channel_Interval |= 16;     // Always set for programming changes
            // Bit 5 follows the vibration accumulate box, the same box that drives bit 3 of
            // VibInputSetup.
            if (accumulateCountVibrationCheckBox.Checked)
            {
                geminiOperationalConfigParameters.Channel_Interval |= 32;
            }
            else
            {
                geminiOperationalConfigParameters.Channel_Interval &= 223;
            }
            // Bits 0 to 2 and 6 to 7 follow the same scheme as VibInputSetup. Bit 3 is accumulate,
            // bit 5 is count, and bit 4 picks the opened state for either. When no contact 1
            // feature is enabled, the byte is reset to 0.
            if (input1ChangeState_EnabledCheckBox.Checked || accumulateInput1CheckBox.Checked || input1Interval_EnabledCheckBox.Checked || countInput1CheckBox.Checked)
            {
                if (input1ChangeState_EnabledCheckBox.Checked)
                {
                    if (input1ClosesRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 1;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 254;
                    }
                    if (input1OpensRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 2;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 253;
                    }
                    if (input1BothRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 3;  //this bit forces Both message to be sent, regardless of input contact state changes...must uncheck the close/open radiobuttons above
                    }
                    if (input1SendMessage_ComboBox.Text == "Without GPS")
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 4;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 251;
                    }
                }
                else
                {
                    // Turning change-of-state off clears bits 0 and 1 but keeps bit 2.
                    geminiOperationalConfigParameters.Input1Setup &= 252;
                }
                if (accumulateInput1CheckBox.Checked || countInput1CheckBox.Checked)
                {
                    if (accumulateInput1CheckBox.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 8;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 247;   // bit 3 is unset when countInput1CheckBox.Checked==true
                    }
                    if (countInput1CheckBox.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 32;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 223;      // bit 5 is set when countInput1CheckBox.Checked==true
                    }
                    // Bit 4 follows the opened radio button whenever accumulate or count is on, so
                    // one setting serves both features.
                    if (accumulateCountInput1OpenedRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 16;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 239;  // bit 4 is unset when accumulateCountInput1OpenedRadioButton.Checked==false
                    }
                }
                else
                {
                    // With neither accumulate nor count, bits 3 and 5 are cleared while bit 4
                    // keeps its old value.
                    geminiOperationalConfigParameters.Input1Setup &= 247;     // force bits off
                    geminiOperationalConfigParameters.Input1Setup &= 223;     // force bits off
                }
                // Disabling the interval clears only bit 6, so bit 7 keeps its previous value.
                if (input1Interval_EnabledCheckBox.Checked)
                {
                    geminiOperationalConfigParameters.Input1Setup |= 64;
                    if (input1IntervalOpenedRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input1Setup |= 128;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input1Setup &= 127;
                    }
                }
                else
                {
                    geminiOperationalConfigParameters.Input1Setup &= 191;
                }
            }
            else
            {
                geminiOperationalConfigParameters.Input1Setup = 0;             // uncheck all boxes including Accum/Count checkbox
            }
            //Contact 2
            // Contact 2. See firmware spec for bit defs
            if (input2ChangeState_EnabledCheckBox.Checked || accumulateInput2CheckBox.Checked || input2Interval_EnabledCheckBox.Checked || countInput2CheckBox.Checked)
            {
                // Contact 2 uses the contact 1 bit layout on Input2Setup.
                if (input2ChangeState_EnabledCheckBox.Checked)
                {
                    if (input2ClosesRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 1;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 254;
                    }
                    if (input2OpensRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 2;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 253;
                    }
                    if (input2BothRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 3;  //this bit forces Both message to be sent, regardless of input contact state changes...must uncheck the close/open radiobuttons above
                    }
                    if (input2SendMessage_ComboBox.Text == "Without GPS")
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 4;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 251;
                    }
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 252;
                }
                if (accumulateInput2CheckBox.Checked || countInput2CheckBox.Checked)
                {
                    if (accumulateInput2CheckBox.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 8;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 247;   // bit 3 is unset when countInput2CheckBox.Checked==true
                    }
                    if (countInput2CheckBox.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 32;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 223;      // bit 5 is set when countInput2CheckBox.Checked==true
                    }
                    if (accumulateCountInput2OpenedRadioButton.Checked)
                    {
                        geminiOperationalConfigParameters.Input2Setup |= 16;
                    }
                    else
                    {
                        geminiOperationalConfigParameters.Input2Setup &= 239;  // bit 4 is unset when accumulateCountInput2OpenedRadioButton.Checked==false
                    }
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 247;     // force bits off
                    geminiOperationalConfigParameters.Input2Setup &= 223;     // force bits off
                }
                if (accumulateCountInput2OpenedRadioButton.Checked)
                {
                    geminiOperationalConfigParameters.Input2Setup |= 16;
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 239;
                }
                if (input2Interval_EnabledCheckBox.Checked)
                {
                    geminiOperationalConfigParameters.Input2Setup |= 64;
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 191;
                }
                // For contact 2, bit 7 follows the opened radio button only while the interval is
                // enabled, as for contact 1.
                if (input2Interval_EnabledCheckBox.Checked && input2IntervalOpenedRadioButton.Checked)
                {
                    geminiOperationalConfigParameters.Input2Setup |= 128;
                }
                else
                {
                    geminiOperationalConfigParameters.Input2Setup &= 127;
                }
            }
            else
            {
                geminiOperationalConfigParameters.Input2Setup = 0;
            }

            // Get frequency between messaging when contact inputs are enabled
            geminiOperationalConfigParameters.ContactNotNormalInterval = (input1Interval_EnabledCheckBox.Checked || input2Interval_EnabledCheckBox.Checked || vibInterval_EnabledCheckBox.Checked) ? Convert.ToUInt16(inputIntervalDaysNUD.Value * 60 * 24 + inputIntervalHoursNUD.Value * 60 + inputIntervalMinsNUD.Value) : Convert.ToUInt16(0);

            // DelayToStart is always sent as 0.
            geminiOperationalConfigParameters.DelayToStart = 0;

            // Get values for Time of Day Interval Settings
            if (!trackingModeRadioButton.Checked)
            {
                // Outside tracking mode, Interval1 carries the outside-COL at-rest interval. It is
                // 0 in relocation mode or when its box is unchecked.
                geminiOperationalConfigParameters.Interval1 = (outsideCOLAtRestIntervalCheckBox.Checked && !relocationModeRadioButton.Checked) ? Convert.ToUInt16(intervalOutsideCOLAtRestDaysNUD.Value * 60 * 24 + intervalOutsideCOLAtRestHoursNUD.Value * 60 + intervalOutsideCOLAtRestMinsNUD.Value) : Convert.ToUInt16(0);
            }
            else
            {
                // Tracking mode starts from the first unsorted time-of-day entry; the times-of-day
                // branch below replaces it with the smallest entry after sorting.
                geminiOperationalConfigParameters.Interval1 = (timeIntervalListBox.Items.Count > 0) ? timeIntervalArray[0] : Convert.ToUInt16(0);
            }
            // accum_loc_array and timeIntervalArray are rewritten only here. In every other mode
            // they keep their earlier contents, and retrieveAccumCountConfigParameters still reads
            // accum_loc_array.
            if (this.trackingModeRadioButton.Checked && this.timesOfDayMessageRadioButton.Checked)
            {
                // Reset or clear the accum_state array
                for (int i = 0; i < accum_loc_array.Length; i++)
                {
                    // An entry is flagged for accumulate when its list text contains "Accumulate".
                    // Indices past the list length keep their old flag.
                    if (timeIntervalListBox.Items.Count > i)
                    {
                        if (timeIntervalListBox.Items[i].ToString().Contains("Accumulate"))
                        {
                            accum_loc_array[i] = true;
                        }
                        else
                        {
                            accum_loc_array[i] = false;
                        }
                    }
                }

                // Reset zero items to 1440 mins or 24 hrs
                for (int i = 0; i < timeIntervalArray.Length; i++)
                {
                    // Because this runs before sorting, a zero entry sorts as 1440 instead of
                    // ahead of every other entry.
                    if (timeIntervalArray[i] == 0) timeIntervalArray[i] = 1440;
                }

                // Sort the time interval array puting the smallest time first.  This assumes the list is already somewhat ordered
                // A bubble sort is preformed
                uint N = 12;
                // buffer to use for swap
                ushort swap;
                bool swapb;

                // The bubble sort reads indices 0 to 11 of both arrays, so each must hold at least
                // 12 entries. Each flag is swapped with its time so the two stay paired. For
                // example, times 600, 300, 1440 with flags false, true, false end as 300, 600,
                // 1440 with flags true, false, false.
                for (int j = 0; j < (N - 1); ++j)
                {
                    for (int i = 0; i < N - j - 1; ++i)
                    {
                        if (timeIntervalArray[i] > timeIntervalArray[i + 1])
                        {
                            swap = timeIntervalArray[i];
                            timeIntervalArray[i] = timeIntervalArray[i + 1];
                            timeIntervalArray[i + 1] = swap;

                            // Do the same for accum loc array
                            swapb = accum_loc_array[i];
                            accum_loc_array[i] = accum_loc_array[i + 1];
                            accum_loc_array[i + 1] = swapb;
                        }
                    }
                }

                // After sorting, Interval1 takes the smallest time whenever the list has entries,
                // without the 65535 check used for the rest.
                geminiOperationalConfigParameters.Interval1 = (timeIntervalListBox.Items.Count > 0) ? timeIntervalArray[0] : Convert.ToUInt16(0);
                // Intervals 2 to 12 pass sorted entries through unchanged, except that an entry
                // equal to 65535 is sent as 0.
                geminiOperationalConfigParameters.Interval2 = (timeIntervalArray[1] != 65535) ? timeIntervalArray[1] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval3 = (timeIntervalArray[2] != 65535) ? timeIntervalArray[2] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval4 = (timeIntervalArray[3] != 65535) ? timeIntervalArray[3] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval5 = (timeIntervalArray[4] != 65535) ? timeIntervalArray[4] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval6 = (timeIntervalArray[5] != 65535) ? timeIntervalArray[5] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval7 = (timeIntervalArray[6] != 65535) ? timeIntervalArray[6] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval8 = (timeIntervalArray[7] != 65535) ? timeIntervalArray[7] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval9 = (timeIntervalArray[8] != 65535) ? timeIntervalArray[8] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval10 = (timeIntervalArray[9] != 65535) ? timeIntervalArray[9] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval11 = (timeIntervalArray[10] != 65535) ? timeIntervalArray[10] : Convert.ToUInt16(0);
                geminiOperationalConfigParameters.Interval12 = (timeIntervalArray[11] != 65535) ? timeIntervalArray[11] : Convert.ToUInt16(0);
            }
            else    // Zero times of day when not in Tracking Mode
            {
                // Send 2-12 as 0, which disables time of day feature:
                geminiOperationalConfigParameters.Interval2 = 0;
                // Interval1 keeps the value assigned above; only intervals 2 through 12 are
                // cleared.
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
        }

        /// <summary>
        /// Encodes the current form state and launches the programming dialog. The operational
        /// block must be retrieved before the accumulate/count block, because it sorts the
        /// accum_loc_array that the latter packs.
        /// </summary>
        private void sendConfigurationParameters()
        {
            myProgrammingInfo geminiProgConfigInfo = new myProgrammingInfo();

            retrieveOperationalConfigParameters();
            retrieveMotionCOLConfigParameters();
            retrieveAccumCountConfigParameters();

            // The mask 240 keeps bits 4 to 7, so flags set earlier survive while the low nibble is
            // replaced with 1; for example, 0xB7 becomes 0xB1.
            geminiOperationalConfigParameters.Channel_Interval &= 240; // clear ver
            geminiOperationalConfigParameters.Channel_Interval |= 1;   // set ver 1
            //Prog COnfig

            int myTotalItems = firmwareESNListView.Items.Count;
            // The ESN list items are copied into a new array, so later additions or removals in
            // the list view do not change which items were captured. The item objects themselves
            // are shared, not duplicated.
            ListViewItem[] LVITmp = new ListViewItem[myTotalItems];
            firmwareESNListView.Items.CopyTo(LVITmp, 0);
            geminiProgConfigInfo.pLVIA = LVITmp;
            geminiProgConfigInfo.OpParameters = geminiOperationalConfigParameters;
            geminiProgConfigInfo.MotionParameters = geminiMotionCOLParameters;
            geminiProgConfigInfo.AccumParameters = geminiAccumCountParameters;

            // ProgrammingData receives the package before the three update calls, which run in the
            // order accumulate/count, operational, motion.
            ProgrammingData.Set(geminiProgConfigInfo);
            ProgrammingData.updateAccumCountConfig();
            ProgrammingData.updateOpCfg();
            ProgrammingData.updateMotCfg();

            // The dialog runs on a new thread, so this method returns at once without waiting for
            // programming to finish.
            Thread programmingThread = new Thread(new ThreadStart(programmingThreadStart));
            programmingThread.Start();
        }

        /// <summary>
        /// Runs on the thread started by sendConfigurationParameters. ShowDialog blocks that thread
        /// until the dialog closes, and the using block then disposes the form.
        /// </summary>
        private void programmingThreadStart()
        {
            using (programmingGeminisForm proggeminiForm = new programmingGeminisForm())
            {
                proggeminiForm.ShowDialog();
            }
        }

        /// <summary>
        /// Replaces oldTab with newTab at the same position. Inserting at oldTab's index pushes
        /// oldTab one place right, and removing it leaves newTab where oldTab was. oldTab must be
        /// in mainTabControl for IndexOf to return a valid position.
        /// </summary>
        private void switchTab(TabPage newTab, TabPage oldTab)  //allows for easy switching of tabs on the existing form...
        {
            int oldTabIndex = mainTabControl.TabPages.IndexOf(oldTab);
            this.mainTabControl.TabPages.Insert(oldTabIndex, newTab);
            this.mainTabControl.TabPages.Remove(oldTab);
        }

        // Method to update buffer holding file data
        private void updateFileWriteBuffer()
        {
            // Byte 0 holds 0xAB, bytes 1 to 36 come from the operational configuration, 37 to 53
            // from motion, and 54 to 70 from accumulate/count. Each copy starts at offset 3 of its
            // source.
            fileWriteBuffer[0] = 0xAB;
            // ConstrainedCopy throws, leaving the destination unchanged, if a source is shorter
            // than 3 plus its copy length or the buffer is too small. The buffer must hold at
            // least 74 bytes.
            Array.ConstrainedCopy(myOpConfig.Get(), 3, fileWriteBuffer, 1, 36);
            Array.ConstrainedCopy(myMotionConfig.Get(), 3, fileWriteBuffer, 37, 17);
            Array.ConstrainedCopy(myAccumConfig.Get(), 3, fileWriteBuffer, 54, 17);

            // The CRC covers bytes 0 to 70: the marker and all three blocks.
            uint crc_result = CRCFunctions.CalcCRC24(fileWriteBuffer, Convert.ToUInt16(71));

            // The 24-bit result is stored low byte first; for example, 0x123456 places 0x56, 0x34
            // and 0x12 at bytes 71, 72 and 73.
            fileWriteBuffer[71] = Convert.ToByte(crc_result & 0x000000ff);
            fileWriteBuffer[72] = Convert.ToByte((crc_result >> 8) & 0x000000ff);
            fileWriteBuffer[73] = Convert.ToByte((crc_result >> 16) & 0x000000ff);
        }

    }
}
