/*
 * Reads a device's configuration over a serial port and handles the form's remaining controls:
 * mode radio buttons, the time-of-day list, interval spinners, saving to a file, and opening the
 * vibration and summary dialogs. The read handler sends three request frames in a fixed order
 * (operational, motion, accumulate/count) on one open port. Each reply goes into the shared
 * RXBuffer and is decoded into the matching parameter object. updateFormParametersFromDevice then
 * pushes the values to the controls. The save and summary handlers go the other way: they pull
 * values out of the controls through the retrieve…Parameters methods before using them. Several
 * handlers share state with other code, namely _shouldStop, counter, timeIntervalArrayIndex and
 * modeOfOperation.
 */
namespace SMARTONE
{
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Management;
    using System.Threading;
    using SMARTONE.Properties;

    public partial class geminiConfigToolForm : System.Windows.Forms.Form
    {
        #region readConfigurationFromDeviceToolStripMenuItem_Click

        /// <summary>
        /// Talks to one selected unit. It picks the ESN row and uses its COM port, then shows a
        /// wait box and opens the port at 115200 8N1. It sends the three configuration requests one
        /// after another and decodes each reply. A CRC failure or a wrong command byte only shows
        /// an error, and the next request is still sent. A failed parameterChecking ends the whole
        /// read instead. Any exception, including a read timeout, lands in the single catch, and
        /// the finally closes the port.
        /// </summary>
        private void readConfigurationFromDeviceToolStripMenuItem_Click_old(object sender, EventArgs e)
        {
            // Each request's second element doubles as the number of bytes passed to Write, and
            // its third element is what the reply's third byte must match.
            byte[] retrieveOperationalExtToolCommand = { 0xAA, 0x05, 0x43, 0x46, 0xb4 };
            byte[] retrieveMotionExtToolCommand = { 0xAA, 0x05, 0x46, 0xeb, 0xe3 };
            byte[] retrieveAccumCountExtToolCommand = { 0xAA, 0x05, 0x48, 0x95, 0x0a };

            // Repaints the form and pauses briefly so the menu closes before the blocking serial
            // work starts.
            Refresh();
            System.Threading.Thread.Sleep(100);

            string comPort = string.Empty;

            // Placeholder instance, replaced below by the single row or the first selected row.
            ListViewItem deviceESNLVI = new ListViewItem();

            // A byte-sized counter, used both as the write index into RXBuffer and as the count of
            // bytes received in the current frame.
            byte bytesReceived = 0;
            int packetSize = 0;
            bool Successfully_read_conf_from_device = false;

            // Check the number of COM ports
            if (firmwareESNListView.Items.Count == 0)
            {
                using (myMessageBox messageBox = new myMessageBox("Please Refresh ESNs\n", "Info", true))
                { messageBox.ShowDialog(); }

                // All done here return
                return;
            }
            else if (firmwareESNListView.Items.Count == 1)
            {
                // With exactly one ESN listed, it is used whether or not it is selected.
                deviceESNLVI = firmwareESNListView.Items[0];
            }
            else
            {
                if (firmwareESNListView.SelectedItems.Count == 0)
                {
                    using (myMessageBox messageBox = new myMessageBox("Please Select an ESN\nbefore continuing!!!", "Info", true))
                    { messageBox.ShowDialog(); }

                    // All done here return
                    return;
                }
                else
                {
                    // With several rows, the first selected one in list order is used.
                    foreach (ListViewItem lvi in firmwareESNListView.Items)
                    {
                        if (lvi.Selected)
                        {
                            deviceESNLVI = lvi;
                            break;
                        }
                    }
                }
            }

            // The third column of the ESN row holds the port name passed to SerialPort.
            comPort = deviceESNLVI.SubItems[2].Text;

            // Resolve problem of user clicking on this function too fast
            deviceESNLVI.Selected = false;

            // Display a message saying the communication is going on
            newMessageMessBox.Location = new Point(Location.X + (Width - newMessageMessBox.Width) / 2,
                    Location.Y + (Height - newMessageMessBox.Height) / 2);

            // The box is centered on the form: with the form at X=100, width 800, and a box width
            // 300, it lands at X=100+(800-300)/2=350.
            newMessageMessBox.myMessageBoxLabel.Text = "Unit attempting to retrieve SMARTONE Configuration.\n" +
                                                "Please wait until communication is completed.";
            newMessageMessBox.Show();
            newMessageMessBox.Activate();
            newMessageMessBox.Refresh();
            // The label text is set and the box shown before the thread blocks on the port, so the
            // message is visible during the wait.
            Thread.Sleep(100); // 100 ms pause

            // start the serial port
            byte[] configArray = new byte[36];

            // The using block disposes the port even if an early return or exception leaves the
            // block.
            using (SerialPort myPort = new SerialPort(comPort, 115200, Parity.None, 8, StopBits.One))
            {
                try
                {
                    // DTR is driven low, then raised just before Open, so the line changes state
                    // as the port opens.
                    myPort.DtrEnable = false;

                    try
                    {
                        //try to open
                        myPort.DtrEnable = true;
                        myPort.Open();
                        // The first command is written only after a four-second wait following
                        // Open.
                        System.Threading.Thread.Sleep(4000);

                        // read the configuration from the device 
                        bytesReceived = 0;
                        // Writes only the number of bytes given in the command's second element,
                        // not the array length.
                        myPort.Write(retrieveOperationalExtToolCommand, 0, retrieveOperationalExtToolCommand[1]);
                        // Read throws TimeoutException if no byte arrives within 3 s. That
                        // exception is caught below, and the remaining requests are then skipped.
                        myPort.ReadTimeout = 3000;  //esn /fw goes through RE, and needs a longer timeout

                        // Frame assembler: one byte per Read, stored at RXBuffer[bytesReceived].
                        // If byte 0 is not 0xAA, the index goes back to 0, so junk before the
                        // header is overwritten. Byte 1 is the frame length, and the loop ends
                        // once that many bytes are in. For example, a length of 40 gives
                        // packetSize 35 and stops after 40 bytes. A length above 50 (packetSize >
                        // 45) stops at once after two bytes.
                        while (!Successfully_read_conf_from_device)
                        {
                            // bytesReceived is post-incremented, so after this call it equals the
                            // number of bytes now stored.
                            myPort.Read(RXBuffer, bytesReceived++, 1);
                            if (RXBuffer[0] == 0xAA)
                            {
                                if (bytesReceived >= 2)
                                {
                                    if (bytesReceived == 2)
                                    {
                                        // packetSize is taken once, when the length byte has just
                                        // arrived, and is reused for the rest of the frame.
                                        packetSize = RXBuffer[1] - 5;
                                    }

                                    if (packetSize > 45)
                                    {
                                        bytesReceived = 0;
                                        Successfully_read_conf_from_device = true;
                                    }
                                    else
                                    {
                                        // A zero length byte never satisfies the end test, so the
                                        // loop keeps reading until a timeout.
                                        if (RXBuffer[1] > 0) // Added a check for 0 size
                                        {
                                            if (bytesReceived >= RXBuffer[1])
                                            {
                                                bytesReceived = 0;
                                                Successfully_read_conf_from_device = true;
                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                bytesReceived = 0;
                            }
                        }

                        // Check to see if received packet could have come from the device
                        if (CRCFunctions.Check16CRC(RXBuffer))
                        {
                            // make sure the command byte matches that was sent
                            if (RXBuffer[2] != retrieveOperationalExtToolCommand[2])
                            {
                                // A valid frame for a different command is reported but not
                                // decoded. The loop still continues with the motion request.
                                MessageBox.Show("A communication error occurred.  Please try again.", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else // Process the response and fill in the Supercharged Window
                            {
                                // Get the Operational Config Data
                                this.geminiOperationalConfigParameters.Channel_Interval = RXBuffer[3];

                                // Parameter Checking for Bad Settings that have been modified by the Smart User
                                Array.Clear(configArray, 0, configArray.Length);
                                // Copies the 36 bytes after the three header bytes
                                // (RXBuffer[3..38]) so parameterChecking sees the same bytes
                                // decoded below.
                                Array.ConstrainedCopy(RXBuffer, 3, configArray, 0, configArray.Length);

                                // On a failed check the method returns here. The finally still
                                // closes the port, and the wait box is hidden before returning.
                                if (!parameterChecking(configArray, "OpConfig"))
                                {
                                    MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    // Close the Programming Message Box and reset GUI parameters
                                    this.newMessageMessBox.Hide();
                                    this.Refresh();
                                    return;
                                }

                                // Fields after the first are assigned only after the check passes,
                                // while Channel_Interval was already written above.
                                this.geminiOperationalConfigParameters.NumTries = RXBuffer[4];
                                this.geminiOperationalConfigParameters.MinInterval =
                                        RXBuffer[5];
                                this.geminiOperationalConfigParameters.MaxInterval =
                                        RXBuffer[6];
                                this.geminiOperationalConfigParameters.Dither = RXBuffer[7];
                                this.geminiOperationalConfigParameters.Hysteresis = RXBuffer[8];

                                // In order to use Contact Config Inputs can't be 0xff (255 Dec)
                                this.geminiOperationalConfigParameters.Input1Setup = RXBuffer[9];
                                this.geminiOperationalConfigParameters.Input2Setup = RXBuffer[10];

                                // Two-byte fields are big-endian: for example, RXBuffer[11]=0x01
                                // and RXBuffer[12]=0x2C give 256+44=300. Convert.ToUInt16 accepts
                                // the sum because it is at most 65535.
                                this.geminiOperationalConfigParameters.ContactNotNormalInterval =
                                        Convert.ToUInt16(
                                        (RXBuffer[11] << 8) +
                                        RXBuffer[12]);

                                this.geminiOperationalConfigParameters.DelayToStart =
                                        Convert.ToUInt16((RXBuffer[13] << 8) +
                                        RXBuffer[14]);

                                // Uses OR instead of plus, which gives the same value because the
                                // low byte never overlaps the shifted high byte.
                                this.geminiOperationalConfigParameters.Interval1 =
                                        Convert.ToUInt16((RXBuffer[15] << 8) |
                                        RXBuffer[16]);

                                this.geminiOperationalConfigParameters.Interval2 =
                                        Convert.ToUInt16((RXBuffer[17] << 8) +
                                        RXBuffer[18]);

                                this.geminiOperationalConfigParameters.Interval3 =
                                        Convert.ToUInt16((RXBuffer[19] << 8) +
                                        RXBuffer[20]);

                                this.geminiOperationalConfigParameters.Interval4 =
                                        Convert.ToUInt16((RXBuffer[21] << 8) +
                                        RXBuffer[22]);

                                this.geminiOperationalConfigParameters.Interval5 =
                                        Convert.ToUInt16((RXBuffer[23] << 8) +
                                        RXBuffer[24]);

                                this.geminiOperationalConfigParameters.Interval6 =
                                        Convert.ToUInt16((RXBuffer[25] << 8) +
                                        RXBuffer[26]);

                                this.geminiOperationalConfigParameters.Interval7 =
                                        Convert.ToUInt16((RXBuffer[27] << 8) +
                                        RXBuffer[28]);

                                this.geminiOperationalConfigParameters.Interval8 =
                                        Convert.ToUInt16((RXBuffer[29] << 8) +
                                        RXBuffer[30]);

                                this.geminiOperationalConfigParameters.Interval9 =
                                        Convert.ToUInt16((RXBuffer[31] << 8) +
                                        RXBuffer[32]);

                                this.geminiOperationalConfigParameters.Interval10 =
                                        Convert.ToUInt16((RXBuffer[33] << 8) +
                                        RXBuffer[34]);

                                this.geminiOperationalConfigParameters.Interval11 =
                                        Convert.ToUInt16((RXBuffer[35] << 8) +
                                        RXBuffer[36]);

                                this.geminiOperationalConfigParameters.Interval12 =
                                        Convert.ToUInt16((RXBuffer[37] << 8) +
                                        RXBuffer[38]);

                            }

                        }
                        else
                        {
                            // This CRC message uses the custom modal box, while the third
                            // request's CRC failure below uses MessageBox.
                            using (myMessageBox messageBox = new myMessageBox("CRC Error -> 0x" + retrieveOperationalExtToolCommand[2].ToString("X"), "Error", true))
                            { messageBox.ShowDialog(); }
                        }

                        // Get the Motion Config Data
                        Array.Clear(RXBuffer, 0, RXBuffer.Length);

                        Successfully_read_conf_from_device = false;  // Reset for next reading
                        bytesReceived = 0; // Reset for next reading
                        // Clearing RXBuffer and resetting the counters first means a shorter reply
                        // leaves no bytes from the previous frame beyond its end.
                        Thread.Sleep(300);  // Some Delay in between commands

                        // Sent on the same open port as the first request, 300 ms after the
                        // previous reply was handled.
                        myPort.Write(retrieveMotionExtToolCommand, 0, retrieveMotionExtToolCommand[1]);
                        myPort.ReadTimeout = 3000;  //esn /fw goes through RE, and needs a longer timeout

                        // Same frame assembly as the first reply: resync on 0xAA, then stop on the
                        // length byte or on an oversize length.
                        while (!Successfully_read_conf_from_device)
                        {
                            myPort.Read(RXBuffer, bytesReceived++, 1);
                            if (RXBuffer[0] == 0xAA)
                            {
                                if (bytesReceived >= 2)
                                {
                                    if (bytesReceived == 2)
                                    {
                                        packetSize = RXBuffer[1] - 5;
                                    }

                                    // extract the packet size
                                    if (packetSize > 45)
                                    {
                                        bytesReceived = 0;
                                        Successfully_read_conf_from_device = true;
                                    }
                                    else
                                    {
                                        if (RXBuffer[1] > 0) // Added a check for 0 size
                                        {
                                            if (bytesReceived >= RXBuffer[1])
                                            {
                                                bytesReceived = 0;
                                                Successfully_read_conf_from_device = true;
                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                bytesReceived = 0;
                            }
                        }

                        // Check to see if received packet could have come from the device
                        if (CRCFunctions.Check16CRC(RXBuffer))
                        {
                            // make sure the command byte matches that was sent
                            if (RXBuffer[2] != retrieveMotionExtToolCommand[2])
                            {
                                MessageBox.Show("A communication error occurred.  Please try again.", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                            }
                            else // Process the response and fill in the Supercharged Window
                            {
                                // Shrinks the shared copy buffer to the 27 bytes that
                                // parameterChecking validates under the "Motion" key.
                                Array.Resize(ref configArray, 27);

                                Array.Clear(configArray, 0, configArray.Length);
                                Array.ConstrainedCopy(RXBuffer, 3, configArray, 0, configArray.Length);

                                // Parameter Checking for Bad Settings that have been modified by the Smart User
                                if (!parameterChecking(configArray, "Motion"))
                                {
                                    MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    // Close the Programming Message Box and reset GUI parameters
                                    this.newMessageMessBox.Hide();
                                    this.Refresh();
                                    return;
                                }

                                // Motion fields are read straight from RXBuffer starting at offset
                                // 3, the same bytes handed to parameterChecking.
                                this.geminiMotionCOLParameters.InMotionInterval =
                                        Convert.ToUInt16((RXBuffer[3] << 8) +
                                        RXBuffer[4]);

                                this.geminiMotionCOLParameters.StatisticsInterval =
                                        Convert.ToUInt16((RXBuffer[5] << 8) +
                                        RXBuffer[6]);

                                this.geminiMotionCOLParameters.ReplaceBatteryInterval =
                                        Convert.ToUInt16((RXBuffer[7] << 8) +
                                        RXBuffer[8]);

                                this.geminiMotionCOLParameters.InCOLSOLVInterval =
                                        Convert.ToUInt16((RXBuffer[9] << 8) +
                                        RXBuffer[10]);

                                this.geminiMotionCOLParameters.InCOLSOVInterval =
                                        Convert.ToUInt16((RXBuffer[11] << 8) +
                                        RXBuffer[12]);

                                // gets the Motion Sensitivty, Location change/recentering reports, Motion_Enable, Vib_Square_Enable, and VibSensor_Override bits info                             
                                this.geminiMotionCOLParameters.MotionBitFlags = RXBuffer[13];

                                this.geminiMotionCOLParameters.Attack = RXBuffer[14];
                                this.geminiMotionCOLParameters.Decay = RXBuffer[15];

                                this.geminiMotionCOLParameters.MotionSquareSize = RXBuffer[16];
                                // The one two-byte field among the single-byte motion values,
                                // decoded big-endian like the intervals.
                                this.geminiMotionCOLParameters.COLSquareSize = Convert.ToUInt16(
                                        (RXBuffer[17] << 8) +
                                        RXBuffer[18]);
                                this.geminiMotionCOLParameters.TXTimesHighPriority = RXBuffer[19];

                            }

                        }
                        else
                        {
                            using (myMessageBox messageBox = new myMessageBox("CRC Error -> 0x" + retrieveMotionExtToolCommand[2].ToString("X"), "Error", true))
                            { messageBox.ShowDialog(); }
                        }

                        // Get the Accum/Count Config Data
                        Array.Clear(RXBuffer, 0, RXBuffer.Length);

                        Successfully_read_conf_from_device = false;  // Reset for next reading   			
                        bytesReceived = 0; // Reset for next reading
                        Thread.Sleep(300);  // Some Delay in between commands

                        // Third request, sent after another 300 ms pause and buffer reset.
                        myPort.Write(retrieveAccumCountExtToolCommand, 0, retrieveAccumCountExtToolCommand[1]);
                        myPort.ReadTimeout = 3000;  //esn /fw goes through RE, and needs a longer timeout

                        // Same frame assembly as the first two replies.
                        while (!Successfully_read_conf_from_device)
                        {
                            myPort.Read(RXBuffer, bytesReceived++, 1);
                            if (RXBuffer[0] == 0xAA)
                            {
                                if (bytesReceived >= 2)
                                {
                                    if (bytesReceived == 2)
                                    {
                                        packetSize = RXBuffer[1] - 5;
                                    }

                                    if (packetSize > 45)
                                    {
                                        bytesReceived = 0;
                                        Successfully_read_conf_from_device = true;
                                    }
                                    else
                                    {
                                        if (RXBuffer[1] > 0) // Added a check for 0 size
                                        {
                                            if (bytesReceived >= RXBuffer[1])
                                            {
                                                bytesReceived = 0;
                                                Successfully_read_conf_from_device = true;
                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                bytesReceived = 0;
                            }
                        }

                        // Check to see if received packet could have come from the device
                        if (CRCFunctions.Check16CRC(RXBuffer))
                        {
                            // make sure the command byte matches that was sent
                            if (RXBuffer[2] != retrieveAccumCountExtToolCommand[2])
                            {
                                MessageBox.Show("A communication error occurred.  Please try again.", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                            }
                            else // Process the response and fill in the Supercharged Window
                            {
                                // Only the first 10 payload bytes (RXBuffer[3..12]) are checked
                                // for accumulate/count, which covers every field decoded below.
                                Array.Resize(ref configArray, 10);
                                Array.Clear(configArray, 0, configArray.Length);
                                Array.ConstrainedCopy(RXBuffer, 3, configArray,
                                        0, configArray.Length);

                                // Parameter Checking for Bad Settings that have been modified by the Smart User
                                if (!parameterChecking(configArray, "Accum/Count"))
                                {
                                    MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    // Close the Programming Message Box and reset GUI parameters
                                    this.newMessageMessBox.Hide();
                                    this.Refresh();
                                    return;
                                }

                                // Three big-endian 16-bit moduli, two single-byte count moduli,
                                // then a 16-bit transmit rate, in that byte order.
                                geminiAccumCountParameters.Contact1AccumModulo =
                                        Convert.ToUInt16((RXBuffer[3] << 8) +
                                        RXBuffer[4]);

                                geminiAccumCountParameters.Contact2AccumModulo =
                                        Convert.ToUInt16((RXBuffer[5] << 8) +
                                        RXBuffer[6]);

                                geminiAccumCountParameters.VibrationAccumModulo =
                                        Convert.ToUInt16((RXBuffer[7] << 8) +
                                        RXBuffer[8]);

                                geminiAccumCountParameters.Contact1CountModulo = RXBuffer[9];
                                geminiAccumCountParameters.Contact2CountModulo = RXBuffer[10];

                                geminiAccumCountParameters.AccumTXRate =
                                        Convert.ToUInt16((RXBuffer[11] << 8) +
                                        RXBuffer[12]);

                            }

                            // Update the parameters in the GUI
                            this.updateFormParametersFromDevice();

                        }
                        else
                        {
                            MessageBox.Show("CRC Error -> 0x" + retrieveAccumCountExtToolCommand[2].ToString("X"), "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // Leaves the shared buffer zeroed and the flag reset, so the next read
                        // starts clean.
                        Array.Clear(RXBuffer, 0, RXBuffer.Length);
                        Successfully_read_conf_from_device = false; // Reset for nex time around
                    }
                    catch (Exception ex)
                    {
                        // Catches timeouts, port-open failures and decoding exceptions alike,
                        // showing only the exception text.
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                finally
                {
                    // Checked because Open may have thrown before the port was ever opened.
                    if (myPort.IsOpen)
                    {
                        myPort.Close();
                    }
                }
            }

            // Close the Programming Message Box and reset GUI parameters
            newMessageMessBox.Hide();
            this.Refresh();

        } // end of readConfigurationFromDeviceToolStripMenuItem_Click

        #endregion

        #region redXButton_Click

        /// <summary>
        /// Sets the shared _shouldStop flag, which refreshESNButton_Click_old clears before
        /// starting its worker thread, and then disposes the form.
        /// </summary>
        private void redXButton_Click_old(object sender, EventArgs e)
        {
            _shouldStop = true;
            Dispose();
        }

        #endregion

        #region refreshESNButton_Click

        /// <summary>
        /// Starts an ESN scan. It stops TalteviaTimer, sizes the COM status array to the port
        /// count, disables device controls and empties the list. It then runs queryESN on a new
        /// thread so the UI thread is not blocked. refreshESNsDone_old undoes the disabling.
        /// </summary>
        private void refreshESNButton_Click_old(object sender, EventArgs e)
        {
            TalteviaTimer.Stop();

            // 1. check the # of COM ports to see
            int numOfComPorts = SerialPort.GetPortNames().Length;
            // With no serial ports on the PC, the method returns before any control is disabled,
            // so the form is left usable.
            if (numOfComPorts == 0)
            {
                using (myMessageBox messageBox = new myMessageBox("Please connect SMARTONEs to PC\n", "Info", true))
                { messageBox.ShowDialog(); }
                return;
            }

            // Update COM port Status Bar Array to this size or larger (but not smaller)
            sCOMSError.setArraySize(numOfComPorts);

            // 2. Disable any and all controls until Refresh ESN operation is complete
            talkToDeviceEnable(false);

            // 3. Clear off all entries in the ESN dropbox 
            firmwareESNListView.Items.Clear();
            // The header count is reset to zero here and rewritten with the real count in
            // refreshESNsDone_old.
            ESNColumnHeader.Text = "ESN - (" + 0 + ")";
            firmwareESNListView.Refresh();

            // Message loop stop bool to false            
            _shouldStop = false;

            // 4. Kick off thread to do the retrieval
            Thread DoRequest = new Thread(queryESN);  // the thread      
            // The thread is not kept in a field, so nothing here joins or aborts it. Stopping
            // relies on the _shouldStop flag.
            DoRequest.Start();
        }

        /// <summary>
        /// Finishing step for the scan. It shows the number of rows found, zeroes the progress bar,
        /// re-enables device controls and clears _shouldStop so a cancel does not linger into the
        /// next scan.
        /// </summary>
        private void refreshESNsDone_old()
        {
            ESNColumnHeader.Text = "ESN - (" + firmwareESNListView.Items.Count + ")";
            firmwareESNListView.Refresh();

            progressBar1.Value = 0;
            talkToDeviceEnable(true);

            // Reset _shouldStop just in case we hit cancel which sets this bool to true such that we don't kill this thread
            _shouldStop = false;
        }

        #endregion

        #region relocationModeRadioButton_Click

        /// <summary>
        /// Switches the form to Reduced mode. The mode group box is disabled while the switch runs,
        /// so repeated clicks cannot re-enter mid-change. Nothing happens if the button is
        /// unchecked or the mode is already Reduced.
        /// </summary>
        private void relocationModeRadioButton_Click_old(object sender, EventArgs e)
        {
            modeOfOperationGroupBox.Enabled = false;

            if (relocationModeRadioButton.Checked && modeOfOperation != Mode_Of_Operation.Reduced)
            {
                // The tab layout is rebuilt only when coming from Standard or StandardWO. Any
                // other previous mode keeps its current tabs.
                if (modeOfOperation == Mode_Of_Operation.Standard || modeOfOperation == Mode_Of_Operation.StandardWO)
                {
                    // Each page is removed only if present, so the inserts below add each page
                    // exactly once.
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

                    // After the inserts, the inside-square, input and options pages sit at
                    // positions 1, 2 and 3, and the motion and location pages are gone.
                    mainTabControl.TabPages.Insert(1, insideSquareTabPage);
                    mainTabControl.TabPages.Insert(2, inputSettingsTabPage);
                    mainTabControl.TabPages.Insert(3, optionsTabPage);

                    motionModePanel.Visible = false;

                    if (!relocationModeRadioButton.Checked) // since the above code is done using code, re-enable the button
                    {
                        relocationModeRadioButton.Checked = true;
                    }
                }

                // The mode is set before resetFormParameters, which runs first among the control
                // updates as its comment requires.
                modeOfOperation = Mode_Of_Operation.Reduced;

                resetFormParameters(); // do this first!!!
                changeOfLocationMessagePanel.Visible = false;
                relocationRecenteringMessagePanel.Visible = true;

                // Look at Input Messages Before adding the Vibration Tab
                if (accumulateCountMessageTabControl.TabPages.Count == 2)
                {
                    // Inserted only when the control has exactly two pages, so repeated switches
                    // do not add the vibration page twice.
                    accumulateCountMessageTabControl.TabPages.Insert(2, accumulateCountMessageVibTabPage);
                }

                this.BackgroundImage = Resources.quataZaG_RM;
                accumIntervalLabel.Text = "Message Interval for Inputs and Vibration:";

                insideCOLIntervalEnabledCheckBox.Checked = false;  // overrides the def setting for Operational Mode

                accumulateCountMessageTabControl.SelectedIndex = 0;
            }

            modeOfOperationGroupBox.Enabled = true;
        }

        #endregion

        #region removeButton_Click

        /// <summary>
        /// Removes either the only entry or the selected one from the time list. The slot's values
        /// in both backing arrays are overwritten with a marker, and each array is then sorted.
        /// Finally, which input controls are enabled is recomputed from the remaining count.
        /// </summary>
        private void removeButton_Click_old(object sender, EventArgs e)
        {
            // bring up the list again
            if (timeIntervalListBox.Items.Count == 1 || timeIntervalListBox.SelectedIndices.Count != 0)
            {
                if (timeIntervalListBox.Items.Count == 1) // only one to remove
                {
                    // With one entry, index 0 is removed even if nothing is selected.
                    GMT_TimesArray[0] = "65535";
                    timeIntervalArray[0] = 0xffff; // Not the actual time but a big number
                    timeIntervalListBox.Items.RemoveAt(0);
                }
                else
                {
                    // SelectedIndex is read before the item is removed, so it still points at the
                    // entry being deleted.
                    GMT_TimesArray[timeIntervalListBox.SelectedIndex] = "65535";
                    timeIntervalArray[timeIntervalListBox.SelectedIndex] = 0xffff; // Not the actual time but a big number
                    timeIntervalListBox.Items.Remove(timeIntervalListBox.SelectedItem);
                }

                // Resort
                Array.Sort(timeIntervalArray);
                Array.Sort(GMT_TimesArray);

                timeIntervalListBox.Refresh();
            }
            else if (timeIntervalListBox.SelectedIndices.Count == 0)
            {
                if (timesOfDayMessageRadioButton.Checked)
                {
                    MessageBox.Show("Please select a Time of Day to remove!", "Select a Time of Day",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                else
                {
                    MessageBox.Show("No times are added to the list!", "Add an Interval",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }

            // use listbox count for clearing out controls
            timeIntervalArrayIndex = timeIntervalListBox.Items.Count;

            timeIntervalListBox.ClearSelected();

            // Times-of-day mode allows up to 12 entries, so adding is re-enabled at 11 or fewer,
            // and with 12 the inputs stay disabled. Interval mode allows only one entry, so adding
            // is re-enabled only when the list is empty.
            if ((timesOfDayMessageRadioButton.Checked && timeIntervalArrayIndex <= 11) ||
                (!timesOfDayMessageRadioButton.Checked && timeIntervalArrayIndex < 1))
            {
                addButton.Enabled = true;
                daysNUD.Enabled = true;
                daysLabel.Enabled = true;
                hoursNUD.Enabled = true;
                hoursLabel.Enabled = true;
                minsNUD.Enabled = true;
                minsLabel.Enabled = true;
            }

            // An empty list also disables Remove and Clear and brings back the hint list.
            if (timeIntervalArrayIndex == 0)
            {
                removeButton.Enabled = false;
                clearButton.Enabled = false;

                // Turn back on the default message again
                messageListBox.Visible = true;
            }



            daysNUD.Select();
        }

        #endregion

        #region replaceBatteryInterval_NUD

        /// <summary>
        /// Enforces the replace-battery interval range between 35 minutes and 45 days. The minutes
        /// handler is detached first so setting Value to 35 here does not call this method again,
        /// and it is reattached at the end.
        /// </summary>
        private void replaceBatteryInterval_NUD_old(object sender, EventArgs e)
        {
            replaceBatteryIntervalMinsNUD.ValueChanged -= replaceBatteryInterval_NUD;
            if (sender.Equals(replaceBatteryIntervalDaysNUD))
            {
                // At 45 days or more, hours and minutes are capped at 0, and NumericUpDown pulls
                // any higher Value down to the new Maximum, so 45 days 0:00 is the largest
                // interval.
                if (replaceBatteryIntervalDaysNUD.Value >= 45)
                {
                    replaceBatteryIntervalHoursNUD.Maximum = 0;
                    replaceBatteryIntervalMinsNUD.Maximum = 0;
                }
                else
                {
                    replaceBatteryIntervalHoursNUD.Maximum = 23;
                    replaceBatteryIntervalMinsNUD.Maximum = 59;
                }
            }

            // For example, 0 days, 0 hours, 10 minutes becomes 0 days, 0 hours, 35 minutes.
            if (replaceBatteryIntervalDaysNUD.Value == 0 && replaceBatteryIntervalHoursNUD.Value == 0 &&
                    replaceBatteryIntervalMinsNUD.Value < 35)
            {
                replaceBatteryIntervalMinsNUD.Value = 35;
            }

            replaceBatteryIntervalMinsNUD.ValueChanged += replaceBatteryInterval_NUD;
        }

        #endregion

        #region replaceBatteryMessageIntervalCheckBox_CheckedChanged

        /// <summary>
        /// Enables the panel to match the checkbox and resets the interval to 1 day whether the box
        /// was checked or cleared.
        /// </summary>
        private void replaceBatteryMessageIntervalCheckBox_CheckedChanged_old(object sender, EventArgs e)
        {
            replaceBatteryIntervalPanel.Enabled = replaceBatteryIntervalCheckBox.Checked;

            replaceBatteryIntervalDaysNUD.Value = 1;
            replaceBatteryIntervalHoursNUD.Value = 0;
            replaceBatteryIntervalMinsNUD.Value = 0;
        }

        #endregion

        #region saveConfigurationToolStripMenuItem_Click

        /// <summary>
        /// Writes the current form settings to a binary file. Values are pulled from the controls
        /// into the three parameter objects, copied into the config objects, and serialized into
        /// fileWriteBuffer, which is then written in one call.
        /// </summary>
        private void saveConfigurationToolStripMenuItem_Click_old(object sender, EventArgs e)
        {
            // A times-of-day schedule with no times is refused before the save dialog opens.
            if (timesOfDayMessageRadioButton.Checked && timeIntervalListBox.Items.Count == 0)
            {
                using (myMessageBox messageBox = new myMessageBox("Please Add a Time of Day or Select Interval Messaging!\n", "Info", true))
                { messageBox.ShowDialog(); }
                return;
            }


            if (geminiSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(geminiSaveFileDialog.FileName))
                {
                    // The existing file is deleted because FileMode.CreateNew below throws
                    // IOException when the file already exists.
                    File.Delete(geminiSaveFileDialog.FileName);
                }

                // Get the most recent configuration file		
                retrieveOperationalConfigParameters();
                retrieveMotionCOLConfigParameters();
                retrieveAccumCountConfigParameters();

                myOpConfig.updateOperationalConfigParameters(geminiOperationalConfigParameters);
                myMotionConfig.updateMotionCOLConfigParameters(geminiMotionCOLParameters);
                myAccumConfig.updateAccumCountConfigParameters(geminiAccumCountParameters);

                // updates the fileWriteArray buffer for writing to file
                updateFileWriteBuffer();

                using (FileStream fs = new FileStream(geminiSaveFileDialog.FileName, FileMode.CreateNew))
                {
                    using (BinaryWriter FileWriter = new BinaryWriter(fs))
                    {
                        FileWriter.Write(fileWriteBuffer);
                        FileWriter.Close();
                    }
                    fs.Close();
                }
            }
        }

        #endregion

        #region statisticsIntervalCheckBox_CheckedChanged

        /// <summary>
        /// Same pattern as the replace-battery checkbox, but it resets the statistics interval to
        /// 30 days.
        /// </summary>
        private void statisticsIntervalCheckBox_CheckedChanged_old(object sender, EventArgs e)
        {
            statisticsIntervalPanel.Enabled = statisticsIntervalCheckBox.Checked;

            statisticsIntervalDaysNUD.Value = 30;
            statisticsIntervalHoursNUD.Value = 0;
            statisticsIntervalMinsNUD.Value = 0;

        }

        #endregion

        #region statisticsInterval_NUD

        /// <summary>
        /// Statistics interval counterpart of replaceBatteryInterval_NUD_old, with the same 45-day
        /// cap, the same 35-minute floor and the same detach/reattach of the minutes handler.
        /// </summary>
        private void statisticsInterval_NUD_old(object sender, EventArgs e)
        {
            statisticsIntervalMinsNUD.ValueChanged -= statisticsInterval_NUD;


            if (sender.Equals(statisticsIntervalDaysNUD))
            {
                if (statisticsIntervalDaysNUD.Value >= 45)
                {
                    statisticsIntervalHoursNUD.Maximum = 0;
                    statisticsIntervalMinsNUD.Maximum = 0;
                }
                else
                {
                    statisticsIntervalHoursNUD.Maximum = 23;
                    statisticsIntervalMinsNUD.Maximum = 59;
                }
            }

            if (statisticsIntervalDaysNUD.Value == 0 && statisticsIntervalHoursNUD.Value == 0 &&
                    statisticsIntervalMinsNUD.Value < 35)
            {
                statisticsIntervalMinsNUD.Value = 35;
            }

            statisticsIntervalMinsNUD.ValueChanged += statisticsInterval_NUD;
        }

        #endregion

        #region testVibrationSensorSensitivityToolStripMenuItem_Click

        /// <summary>
        /// Hides this form while the vibration test dialog runs modally and shows it again when
        /// that dialog closes.
        /// </summary>
        private void testVibrationSensorSensitivityToolStripMenuItem_Click_old(object sender, EventArgs e)
        {
            int numListViewItems = firmwareESNListView.Items.Count;

            if (numListViewItems == 0)
            {
                using (myMessageBox messageBox = new myMessageBox("Please Refresh ESNs\n", "Info", true))
                { messageBox.ShowDialog(); }
                return;
            }

            this.Hide();

            ListViewItem[] localESNsLVIs = new ListViewItem[numListViewItems];
            // The rows are copied into an array so the test form gets its own array of the current
            // ESN rows rather than this form's collection.
            firmwareESNListView.Items.CopyTo(localESNsLVIs, 0);
            using (vibSensorTestingForm testForm = new vibSensorTestingForm(localESNsLVIs))
            { testForm.ShowDialog(); }

            this.Show();
        }

        #endregion

        #region timesOfDayMessageRadioButton_CheckedChanged

        /// <summary>
        /// Runs only when the times-of-day option becomes checked. It clears existing entries,
        /// hides the day inputs, shows local and UTC clocks and resizes the list area for up to 11
        /// visible items. It shows a GMT warning unless the change comes from a device read, and
        /// finally calls GMT_ModeChanged.
        /// </summary>
        private void timesOfDayMessageRadioButton_CheckedChanged_old(object sender, EventArgs e)
        {
            if (timesOfDayMessageRadioButton.Checked)
            {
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

                // The list height is 18 plus 11 item heights. With a 13-pixel item height that
                // gives 161 pixels, and the buttons and group box below are placed relative to it.
                timeIntervalListBox.Size = new Size(259, 18 + timeIntervalListBox.ItemHeight * 11);
                removeButton.Location = new
                        Point(daysNUD.Location.X, timeIntervalListBox.Location.Y + timeIntervalListBox.Size.Height + 6);
                clearButton.Location = new
                        Point(removeButton.Location.X + removeButton.Size.Width + 6, removeButton.Location.Y);
                messageIntervalGroupBox.Size = new Size(284, removeButton.Location.Y + removeButton.Size.Height + 10);

                messageIntervalGroupBox.Text = "Time(s) of Day";
                messageListBox.Text = "Add a Time of Day to enable Location messages";

                // UpdateFromDevice suppresses the GMT warning when the mode is set while loading
                // settings rather than by the user.
                if (UpdateFromDevice != true)
                {
                    MessageBox.Show("The SMARTONE follows a schedule based on GMT times.  It will NOT adjust for any daylight savings time or time zone changes under any circumstance.", "Info",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                timeIntervalArrayIndex = 0;
                // clearButton_Click runs a second time, after the index reset and layout changes.
                clearButton_Click(this, EventArgs.Empty);
                hours = "00";
                minutes = "00";

                GMT_ModeChanged(); // Do Any Mode checks if necessary
            }
        }

        #endregion

        #region timer1_Tick_1 (Local Time and GMT times listbox updates)

        /// <summary>
        /// Shared periodic tick. When the programming status flag is set, it re-enables the device
        /// controls, clears both status flags and sets TalteviaTimer to a 10-second interval. It
        /// also refreshes the clock lists on every seventh tick.
        /// </summary>
        private void timer1_Tick_1_old(object sender, EventArgs e)
        {
            if (ProgrammingStatus.GetProgrammingStatus()) // if TRUE then reset the GUI system
            {
                talkToDeviceEnable(true);

                openProgrammingHistoryToolStripMenuItem.Enabled = true;
                refreshESNButton.Enabled = true;
                ProgrammingStatus.SetProgrammingStatus(false);
                ProgrammingStatus.SetHasStarted(false);

                TalteviaTimer.Interval = 10000;
            }

            // counter is set to -1 here and incremented to 0 below, so ticks with counter 0 to 5
            // skip and the seventh tick refreshes.
            if (counter >= 6)
            {
                // The clocks are updated only in times-of-day mode, where their panel is shown.
                if (timesOfDayMessageRadioButton.Checked)
                {
                    localTimeListBox.Items.Clear();
                    localTimeListBox.Items.Add(DateTime.Now.ToString("HH:mm"));

                    GMTTimeListBox2.Items.Clear();
                    GMTTimeListBox2.Items.Add(DateTime.UtcNow.ToString("HH:mm"));

                    localTimeListBox.Refresh();
                    GMTTimeListBox2.Refresh();
                }

                counter = -1; // Reset the counter value
            }

            // this slows down the time updates
            counter++;

        }

        #endregion

        #region toolTipTimer_Tick

        /// <summary>
        /// Counts timer ticks and hides the tool message box once toolTimerDelaySecs ticks have
        /// passed, then stops the timer and resets the count for the next display.
        /// </summary>
        private void toolTipTimer_Tick_old(object sender, EventArgs e)
        {
            toolTimerCounter++;
            if (toolTimerCounter >= toolTimerDelaySecs)
            {
                toolMessageBox.Hide();
                toolTipTimer.Stop();
                toolTimerCounter = 0;
            }


        }

        #endregion

        #region trackingModeRadioButton_Click

        /// <summary>
        /// Switches the form to tracking mode. Nothing happens if the button is unchecked or the
        /// mode is already Standard or StandardWO. The group box is disabled during the change, as
        /// in the relocation handler.
        /// </summary>
        private void trackingModeRadioButton_Click_old(object sender, EventArgs e)
        {
            modeOfOperationGroupBox.Enabled = false;

            if (trackingModeRadioButton.Checked && modeOfOperation != Mode_Of_Operation.Standard && modeOfOperation != Mode_Of_Operation.StandardWO)
            {
                // Coming from Theft or Reduced, the motion panel is shown again and switchTab
                // changes the displayed pages.
                if (modeOfOperation == Mode_Of_Operation.Theft || modeOfOperation == Mode_Of_Operation.Reduced)
                {
                    motionModePanel.Visible = true;

                    switchTab(locationMessagesTabPage, insideSquareTabPage);
                }

                // resetFormParameters runs before the two radio-button handlers so their settings
                // are not overwritten by the reset.
                resetFormParameters();  // do this before subsequent functions

                // overrides the def setting after the above function
                wMotionReportingRadioButton_Click(this, EventArgs.Empty);

                // overrides the def setting after the above functions
                woMotionReportingRadioButton_Click(this, EventArgs.Empty);

                accumulateCountMessageTabControl.SelectedIndex = 0;
            }

            modeOfOperationGroupBox.Enabled = true;
        }

        #endregion trackingModeRadioButton_Click

        #region vibrationFormButton_Click

        /// <summary>
        /// Opens the vibration settings dialog with the three current values and copies all three
        /// back unless the dialog returns Cancel.
        /// </summary>
        private void vibrationFormButton_Click_old(object sender, EventArgs e)
        {
            using (vibrationSettingsForm vibSetForm = new vibrationSettingsForm(myGemFormVibSensorMotion, myGemFormLackingVibMotion, myGemFormVibMotion))
            {
                if (vibSetForm.ShowDialog() != DialogResult.Cancel)
                {
                    myGemFormVibSensorMotion = vibSetForm.vibrationSensorMotion;
                    myGemFormLackingVibMotion = vibSetForm.stateOfLackingVibrationMotion;
                    myGemFormVibMotion = vibSetForm.stateOfVibrationMotion;
                }
            }
        }

        #endregion vibrationFormButton_Click

        #region viewConfigSummaryButton_Click

        /// <summary>
        /// Pulls the current control values into the three parameter objects, then shows them with
        /// the GMT time list in a modal summary, so the summary reflects unsaved edits.
        /// </summary>
        private void viewConfigSummaryButton_Click_old(object sender, EventArgs e)
        {
            // Get the most recent configuration file		
            retrieveOperationalConfigParameters();
            retrieveMotionCOLConfigParameters();
            retrieveAccumCountConfigParameters();

            using (displayParametersForm configSummary = new displayParametersForm(geminiOperationalConfigParameters, GMT_TimesArray, geminiMotionCOLParameters, geminiAccumCountParameters))
            { configSummary.ShowDialog(); }

            // Returns focus to the days input after the summary closes.
            daysNUD.Select();
        }

        #endregion
    }

}
