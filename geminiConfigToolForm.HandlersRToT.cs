/*
 * Event handlers for the configuration form: they read three configuration blocks from a chosen
 * serial device, save the form's settings to a binary file, refresh the device list on a
 * background thread, and keep linked interval, mode and time-of-day controls consistent. The
 * device read sends three requests in a fixed order over one open port. Each reply is collected
 * byte by byte into the shared RXBuffer, CRC-checked, validated by parameterChecking and unpacked
 * into the operational, motion and accumulate/count parameter objects. Only then does
 * updateFormParametersFromDevice redraw the form. The loadOrReset flag is saved, set during
 * programmatic control changes and restored on every exit, which keeps TimeOfDay_CB_CheckedChanged
 * from showing its warning while the form changes its own controls. The times-of-day list box is
 * edited together with timeIntervalArray and GMT_TimesArray, with 65535 written into a removed
 * slot.
 */
namespace SMARTONE
{
    using System.Media;
    using System.Windows.Forms;

    public partial class geminiConfigToolForm : Form
    {
        /// <summary>
        /// Picks one device from firmwareESNListView, opens its COM port at 9600 baud, 8 data bits,
        /// no parity, one stop bit, and runs three request/reply exchanges in order: operational,
        /// motion, then accumulate/count. Any exception ends the whole exchange with a message box,
        /// including the TimeoutException a Read raises after 3000 ms without data, and finally
        /// closes the port. Early returns restore loadOrReset themselves because they skip the
        /// cleanup at the end of the method.
        /// </summary>
        private void readConfigurationFromDeviceToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Each request is written using its own second byte as the byte count, so all five
            // bytes are sent. Its third byte is what the reply's third byte must equal for the
            // reply to be used.
            byte[] retrieveOperationalExtToolCommand = new byte[]
            {
                170,
                5,
                67,
                70,
                180
            };
            byte[] retrieveMotionExtToolCommand = new byte[]
            {
                170,
                5,
                70,
                235,
                227
            };
            byte[] retrieveAccumCountExtToolCommand = new byte[]
            {
                170,
                5,
                72,
                149,
                10
            };
            // Repaints the form and pauses 100 ms before the blocking serial work starts on the UI
            // thread.
            base.Refresh();
            System.Threading.Thread.Sleep(100);
            string comPort = string.Empty;
            ListViewItem deviceESNLVI = new ListViewItem();
            byte bytesReceived = 0;
            int packetLength = 0;
            bool finished = false;
            // loadOrReset stays true for the whole read so the control changes made while the form
            // is reset and refilled show no user warnings; the saved value is restored on every
            // return path.
            bool savedLoadOrReset = this.loadOrReset;
            this.loadOrReset = true;
            // Nothing can be read until the device list has been filled by refreshing ESNs.
            if (this.firmwareESNListView.Items.Count == 0)
            {
                using (myMessageBox messageBox = new myMessageBox("Please Refresh ESNs\n", "Info", true))
                {
                    messageBox.ShowDialog();
                }
                this.loadOrReset = savedLoadOrReset;
                return;
            }
            // With a single device listed it is used whether or not it is selected. With more, the
            // first selected item is used, and a list with no selection stops the read.
            if (this.firmwareESNListView.Items.Count == 1)
            {
                deviceESNLVI = this.firmwareESNListView.Items[0];
            }
            else
            {
                if (this.firmwareESNListView.SelectedItems.Count == 0)
                {
                    using (myMessageBox messageBox = new myMessageBox("Please Select an ESN\nbefore continuing!!!", "Info", true))
                    {
                        messageBox.ShowDialog();
                    }
                    this.loadOrReset = savedLoadOrReset;
                    return;
                }
                foreach (object item in this.firmwareESNListView.Items)
                {
                    ListViewItem lvi = (ListViewItem)item;
                    if (lvi.Selected)
                    {
                        deviceESNLVI = lvi;
                        break;
                    }
                }
            }
            // The third column of the list item holds the COM port name passed to SerialPort; the
            // item is then deselected.
            comPort = deviceESNLVI.SubItems[2].Text;
            deviceESNLVI.Selected = false;
            // Centres the wait box over the form: for a form at X 100 with width 800 and a box 300
            // wide, the box goes to X 100 + (800 − 300) / 2 = 350, and Y is worked out the same
            // way.
            this.newMessageMessBox.Location = new System.Drawing.Point(this.Location.X + (base.Width - this.newMessageMessBox.Width) / 2, this.Location.Y + (base.Height - this.newMessageMessBox.Height) / 2);
            this.newMessageMessBox.myMessageBoxLabel.Text = "Unit attempting to retrieve SMARTONE Configuration.\nPlease wait until communication is completed.";
            this.newMessageMessBox.Show();
            this.newMessageMessBox.Activate();
            this.newMessageMessBox.Refresh();
            System.Threading.Thread.Sleep(100);
            // The form is reset to tracking mode on the first tab before any data arrives. A read
            // that fails before the final step therefore leaves the form showing defaults.
            this.resetFormParameters();
            this.trackingModeRadioButton.Checked = true;
            this.trackingModeRadioButton_Click(this, System.EventArgs.Empty);
            this.mainTabControl.SelectedIndex = 0;
            // Sized for the 36 operational bytes. It is later resized to 27 and then 17 bytes so
            // that parameterChecking always receives exactly one block's payload.
            byte[] configArray = new byte[36];
            using (System.IO.Ports.SerialPort serialPort = new System.IO.Ports.SerialPort(comPort, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One))
            {
                try
                {
                    // DTR is dropped and raised before opening, and the code waits 1.5 s after
                    // Open before sending the first request.
                    serialPort.DtrEnable = false;
                    serialPort.DtrEnable = true;
                    serialPort.Open();
                    System.Threading.Thread.Sleep(1500);
                    bytesReceived = 0;
                    serialPort.Write(retrieveOperationalExtToolCommand, 0, retrieveOperationalExtToolCommand[1]);
                    // Each Read waits at most 3 s for a byte; a timeout throws and jumps to the
                    // catch, skipping every remaining request.
                    serialPort.ReadTimeout = 3000;
                    // Collects one reply a byte at a time. A first byte other than 170 resets the
                    // count so the next byte is tried again at index 0. The second byte gives the
                    // total packet length, and the loop ends once that many bytes are in RXBuffer.
                    // For a length byte of 44, packetLength is 39 and the loop stops after the
                    // 44th byte.
                    while (!finished)
                    {
                        // bytesReceived is a byte and is post-incremented, so each byte lands at
                        // the current count and the count then grows by one.
                        serialPort.Read(this.RXBuffer, bytesReceived++, 1);
                        if (this.RXBuffer[0] == 170)
                        {
                            if (bytesReceived >= 2)
                            {
                                // packetLength is set only when the length byte has just arrived,
                                // and it keeps that value for the rest of the packet.
                                if (bytesReceived == 2)
                                {
                                    packetLength = this.RXBuffer[1] - 5;
                                }
                                // A length byte above 50 makes packetLength exceed 45, so reading
                                // stops after just the two header bytes and the CRC check judges
                                // whatever is in the buffer.
                                if (packetLength > 45)
                                {
                                    bytesReceived = 0;
                                    finished = true;
                                }
                                else if (this.RXBuffer[1] > 0 && bytesReceived >= this.RXBuffer[1])
                                {
                                    bytesReceived = 0;
                                    finished = true;
                                }
                            }
                        }
                        else
                        {
                            bytesReceived = 0;
                        }
                    }
                    // Check16CRC is given the whole RXBuffer. A failed check shows the command
                    // byte in hex and moves on to the next request rather than stopping.
                    if (CRCFunctions.Check16CRC(this.RXBuffer))
                    {
                        // A valid packet carrying a different command byte is reported as a
                        // communication error and its contents are ignored, but the sequence
                        // continues.
                        if (this.RXBuffer[2] != retrieveOperationalExtToolCommand[2])
                        {
                            MessageBox.Show("A communication error occurred.  Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            // This value is stored before parameterChecking runs, so it stays in
                            // the parameter object even when validation rejects the block.
                            this.geminiOperationalConfigParameters.Channel_Interval = this.RXBuffer[3];
                            System.Array.Clear(configArray, 0, configArray.Length);
                            // The payload starts at offset 3, after the byte compared with 170,
                            // the length byte and the command byte; offsets 3 to 38 form the
                            // 36-byte operational block.
                            System.Array.ConstrainedCopy(this.RXBuffer, 3, configArray, 0, configArray.Length);
                            // Invalid parameters stop the whole read; the finally block and the
                            // using still close the port on this return.
                            if (!this.parameterChecking(configArray, "OpConfig"))
                            {
                                MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                this.newMessageMessBox.Hide();
                                base.Refresh();
                                this.loadOrReset = savedLoadOrReset;
                                return;
                            }
                            else
                            {
                                this.geminiOperationalConfigParameters.NumTries = this.RXBuffer[4];
                                this.geminiOperationalConfigParameters.MinInterval = this.RXBuffer[5];
                                this.geminiOperationalConfigParameters.MaxInterval = this.RXBuffer[6];
                                this.geminiOperationalConfigParameters.Dither = this.RXBuffer[7];
                                this.geminiOperationalConfigParameters.Hysteresis = this.RXBuffer[8];
                                this.geminiOperationalConfigParameters.Input1Setup = this.RXBuffer[9];
                                this.geminiOperationalConfigParameters.Input2Setup = this.RXBuffer[10];
                                // Two-byte fields are big-endian, high byte first: bytes 0x01 and
                                // 0x2C give 0x012C, which is 300.
                                this.geminiOperationalConfigParameters.ContactNotNormalInterval = System.Convert.ToUInt16(this.RXBuffer[11] << 8 | this.RXBuffer[12]);
                                this.geminiOperationalConfigParameters.DelayToStart = System.Convert.ToUInt16(this.RXBuffer[13] << 8 | this.RXBuffer[14]);
                                this.geminiOperationalConfigParameters.Interval1 = System.Convert.ToUInt16(this.RXBuffer[15] << 8 | this.RXBuffer[16]);
                                this.geminiOperationalConfigParameters.Interval2 = System.Convert.ToUInt16(this.RXBuffer[17] << 8 | this.RXBuffer[18]);
                                this.geminiOperationalConfigParameters.Interval3 = System.Convert.ToUInt16(this.RXBuffer[19] << 8 | this.RXBuffer[20]);
                                this.geminiOperationalConfigParameters.Interval4 = System.Convert.ToUInt16(this.RXBuffer[21] << 8 | this.RXBuffer[22]);
                                this.geminiOperationalConfigParameters.Interval5 = System.Convert.ToUInt16(this.RXBuffer[23] << 8 | this.RXBuffer[24]);
                                this.geminiOperationalConfigParameters.Interval6 = System.Convert.ToUInt16(this.RXBuffer[25] << 8 | this.RXBuffer[26]);
                                this.geminiOperationalConfigParameters.Interval7 = System.Convert.ToUInt16(this.RXBuffer[27] << 8 | this.RXBuffer[28]);
                                this.geminiOperationalConfigParameters.Interval8 = System.Convert.ToUInt16(this.RXBuffer[29] << 8 | this.RXBuffer[30]);
                                this.geminiOperationalConfigParameters.Interval9 = System.Convert.ToUInt16(this.RXBuffer[31] << 8 | this.RXBuffer[32]);
                                this.geminiOperationalConfigParameters.Interval10 = System.Convert.ToUInt16(this.RXBuffer[33] << 8 | this.RXBuffer[34]);
                                this.geminiOperationalConfigParameters.Interval11 = System.Convert.ToUInt16(this.RXBuffer[35] << 8 | this.RXBuffer[36]);
                                this.geminiOperationalConfigParameters.Interval12 = System.Convert.ToUInt16(this.RXBuffer[37] << 8 | this.RXBuffer[38]);
                            }
                        }
                    }
                    else
                    {
                        // The dialog is disposed in finally even if ShowDialog throws.
                        myMessageBox messageBox = new myMessageBox("CRC Error -> 0x" + retrieveOperationalExtToolCommand[2].ToString("X"), "Error", true);
                        try
                        {
                            messageBox.ShowDialog();
                        }
                        finally
                        {
                            if (messageBox != null)
                            {
                                messageBox.Dispose();
                            }
                        }
                    }
                    // Clears the shared buffer and receive state so that leftovers from the
                    // previous reply cannot pass the next packet's start or length test.
                    System.Array.Clear(this.RXBuffer, 0, this.RXBuffer.Length);
                    finished = false;
                    bytesReceived = 0;
                    // A 300 ms pause separates each reply from the next request.
                    System.Threading.Thread.Sleep(300);
                    serialPort.Write(retrieveMotionExtToolCommand, 0, retrieveMotionExtToolCommand[1]);
                    serialPort.ReadTimeout = 3000;
                    while (!finished)
                    {
                        serialPort.Read(this.RXBuffer, bytesReceived++, 1);
                        if (this.RXBuffer[0] == 170)
                        {
                            if (bytesReceived >= 2)
                            {
                                if (bytesReceived == 2)
                                {
                                    packetLength = this.RXBuffer[1] - 5;
                                }
                                if (packetLength > 45)
                                {
                                    bytesReceived = 0;
                                    finished = true;
                                }
                                else if (this.RXBuffer[1] > 0 && bytesReceived >= this.RXBuffer[1])
                                {
                                    bytesReceived = 0;
                                    finished = true;
                                }
                            }
                        }
                        else
                        {
                            bytesReceived = 0;
                        }
                    }
                    if (CRCFunctions.Check16CRC(this.RXBuffer))
                    {
                        if (this.RXBuffer[2] != retrieveMotionExtToolCommand[2])
                        {
                            MessageBox.Show("A communication error occurred.  Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            // The motion payload is 27 bytes from offset 3, though only offsets 3
                            // to 19 are unpacked below.
                            System.Array.Resize<byte>(ref configArray, 27);
                            System.Array.Clear(configArray, 0, configArray.Length);
                            System.Array.ConstrainedCopy(this.RXBuffer, 3, configArray, 0, configArray.Length);
                            if (!this.parameterChecking(configArray, "Motion"))
                            {
                                MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                this.newMessageMessBox.Hide();
                                base.Refresh();
                                this.loadOrReset = savedLoadOrReset;
                                return;
                            }
                            else
                            {
                                this.geminiMotionCOLParameters.InMotionInterval = System.Convert.ToUInt16(this.RXBuffer[3] << 8 | this.RXBuffer[4]);
                                this.geminiMotionCOLParameters.StatisticsInterval = System.Convert.ToUInt16(this.RXBuffer[5] << 8 | this.RXBuffer[6]);
                                this.geminiMotionCOLParameters.ReplaceBatteryInterval = System.Convert.ToUInt16(this.RXBuffer[7] << 8 | this.RXBuffer[8]);
                                this.geminiMotionCOLParameters.InCOLSOLVInterval = System.Convert.ToUInt16(this.RXBuffer[9] << 8 | this.RXBuffer[10]);
                                this.geminiMotionCOLParameters.InCOLSOVInterval = System.Convert.ToUInt16(this.RXBuffer[11] << 8 | this.RXBuffer[12]);
                                this.geminiMotionCOLParameters.MotionBitFlags = this.RXBuffer[13];
                                this.geminiMotionCOLParameters.Attack = this.RXBuffer[14];
                                this.geminiMotionCOLParameters.Decay = this.RXBuffer[15];
                                this.geminiMotionCOLParameters.MotionSquareSize = this.RXBuffer[16];
                                // COL square sizes under 200 are raised to 200 with a notice, so a
                                // stored 150 is loaded as 200. The wait box is hidden here and
                                // stays hidden for the rest of the read.
                                ushort colSquareSize = System.Convert.ToUInt16(this.RXBuffer[17] << 8 | this.RXBuffer[18]);
                                if (colSquareSize < 200)
                                {
                                    colSquareSize = 200;
                                    MessageBox.Show("New Minimum COL square size is 200 meters\nCOL size has been reset to 200 meters", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    this.newMessageMessBox.Hide();
                                    base.Refresh();
                                }
                                this.geminiMotionCOLParameters.COLSquareSize = colSquareSize;
                                this.geminiMotionCOLParameters.TXTimesHighPriority = this.RXBuffer[19];
                            }
                        }
                    }
                    else
                    {
                        myMessageBox messageBox = new myMessageBox("CRC Error -> 0x" + retrieveMotionExtToolCommand[2].ToString("X"), "Error", true);
                        try
                        {
                            messageBox.ShowDialog();
                        }
                        finally
                        {
                            if (messageBox != null)
                            {
                                messageBox.Dispose();
                            }
                        }
                    }
                    System.Array.Clear(this.RXBuffer, 0, this.RXBuffer.Length);
                    finished = false;
                    bytesReceived = 0;
                    System.Threading.Thread.Sleep(300);
                    serialPort.Write(retrieveAccumCountExtToolCommand, 0, retrieveAccumCountExtToolCommand[1]);
                    serialPort.ReadTimeout = 3000;
                    while (!finished)
                    {
                        serialPort.Read(this.RXBuffer, bytesReceived++, 1);
                        if (this.RXBuffer[0] == 170)
                        {
                            if (bytesReceived >= 2)
                            {
                                if (bytesReceived == 2)
                                {
                                    packetLength = this.RXBuffer[1] - 5;
                                }
                                if (packetLength > 45)
                                {
                                    bytesReceived = 0;
                                    finished = true;
                                }
                                else if (this.RXBuffer[1] > 0 && bytesReceived >= this.RXBuffer[1])
                                {
                                    bytesReceived = 0;
                                    finished = true;
                                }
                            }
                        }
                        else
                        {
                            bytesReceived = 0;
                        }
                    }
                    if (CRCFunctions.Check16CRC(this.RXBuffer))
                    {
                        if (this.RXBuffer[2] != retrieveAccumCountExtToolCommand[2])
                        {
                            MessageBox.Show("A communication error occurred.  Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            // The accumulate/count payload is 17 bytes at offsets 3 to 19, and all
                            // of them are unpacked below.
                            System.Array.Resize<byte>(ref configArray, 17);
                            System.Array.Clear(configArray, 0, configArray.Length);
                            System.Array.ConstrainedCopy(this.RXBuffer, 3, configArray, 0, configArray.Length);
                            if (!this.parameterChecking(configArray, "Accum/Count"))
                            {
                                MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                this.newMessageMessBox.Hide();
                                base.Refresh();
                                this.loadOrReset = savedLoadOrReset;
                                return;
                            }
                            else
                            {
                                this.geminiAccumCountParameters.Contact1AccumModulo = System.Convert.ToUInt16(this.RXBuffer[3] << 8 | this.RXBuffer[4]);
                                this.geminiAccumCountParameters.Contact2AccumModulo = System.Convert.ToUInt16(this.RXBuffer[5] << 8 | this.RXBuffer[6]);
                                this.geminiAccumCountParameters.VibrationAccumModulo = System.Convert.ToUInt16(this.RXBuffer[7] << 8 | this.RXBuffer[8]);
                                this.geminiAccumCountParameters.Contact1CountModulo = this.RXBuffer[9];
                                this.geminiAccumCountParameters.Contact2CountModulo = this.RXBuffer[10];
                                this.geminiAccumCountParameters.AccumTXRate = System.Convert.ToUInt16(this.RXBuffer[11] << 8 | this.RXBuffer[12]);
                                this.geminiAccumCountParameters.MessageTypeToD01 = this.RXBuffer[13];
                                this.geminiAccumCountParameters.MessageTypeToD23 = this.RXBuffer[14];
                                this.geminiAccumCountParameters.MessageTypeToD45 = this.RXBuffer[15];
                                this.geminiAccumCountParameters.MessageTypeToD67 = this.RXBuffer[16];
                                this.geminiAccumCountParameters.MessageTypeToD89 = this.RXBuffer[17];
                                this.geminiAccumCountParameters.MessageTypeToD1011 = this.RXBuffer[18];
                                this.geminiAccumCountParameters.VibInputSetup = this.RXBuffer[19];
                            }
                        }
                        // The form is reset and refilled from the three parameter objects only
                        // when this last reply passes its CRC check, whether or not its command
                        // byte matched. A CRC failure here leaves the form at the defaults set
                        // before the read.
                        this.resetFormParameters();
                        this.trackingModeRadioButton.Checked = true;
                        this.trackingModeRadioButton_Click(this, System.EventArgs.Empty);
                        this.mainTabControl.SelectedIndex = 0;
                        this.updateFormParametersFromDevice();
                    }
                    else
                    {
                        MessageBox.Show("CRC Error -> 0x" + retrieveAccumCountExtToolCommand[2].ToString("X"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    System.Array.Clear(this.RXBuffer, 0, this.RXBuffer.Length);
                    finished = false;
                }
                catch (System.Exception ex)
                {
                    // After an error nothing past the failing step runs, and the form keeps what
                    // was set before that step.
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ex = null;
                }
                finally
                {
                    // Close is called only when the port is open, since Open itself can be the
                    // call that threw.
                    if (serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                }
            }
            // Both the normal path and the exception path end here, hiding the wait box,
            // repainting and restoring loadOrReset.
            this.newMessageMessBox.Hide();
            base.Refresh();
            this.loadOrReset = savedLoadOrReset;
        }

        /// <summary>
        /// Sets _shouldStop before disposing the form, so the shared stop flag is raised whenever
        /// the window is closed with this button.
        /// </summary>
        private void redXButton_Click(object sender, System.EventArgs e)
        {
            this._shouldStop = true;
            this.Dispose();
        }

        /// <summary>
        /// Starts a fresh device scan. It stops TalteviaTimer, clears ProgOnceAlready and the
        /// device list, calls talkToDeviceEnable(false) and runs queryESN on a new thread, so this
        /// handler returns at once. sCOMSError is sized to the number of ports first. With no
        /// serial ports present it only asks for devices to be connected and leaves the list
        /// untouched.
        /// </summary>
        private void refreshESNButton_Click(object sender, System.EventArgs e)
        {
            this.TalteviaTimer.Stop();
            this.ProgOnceAlready = false;
            int portCount = System.IO.Ports.SerialPort.GetPortNames().Length;
            if (portCount == 0)
            {
                using (myMessageBox messageBox = new myMessageBox("Please connect SMARTONEs to PC\n", "Info", true))
                {
                    messageBox.ShowDialog();
                }
            }
            else
            {
                sCOMSError.setArraySize(portCount);
                this.talkToDeviceEnable(false);
                this.firmwareESNListView.Items.Clear();
                // The header shows a zero count until refreshESNsDone writes the real one.
                this.ESNColumnHeader.Text = "ESN - (" + 0.ToString() + ")";
                this.firmwareESNListView.Refresh();
                // _shouldStop is cleared before the thread starts, since redXButton_Click or an
                // earlier run may have left it set.
                this._shouldStop = false;
                new System.Threading.Thread(new System.Threading.ThreadStart(this.queryESN)).Start();
                return;
            }
        }

        /// <summary>
        /// Finishes a scan: it puts the number of listed devices in the column header, resets the
        /// progress bar, calls talkToDeviceEnable(true) and clears _shouldStop.
        /// </summary>
        private void refreshESNsDone()
        {
            this.ESNColumnHeader.Text = "ESN - (" + this.firmwareESNListView.Items.Count.ToString() + ")";
            this.firmwareESNListView.Refresh();
            this.progressBar1.Value = 0;
            this.talkToDeviceEnable(true);
            this._shouldStop = false;
        }

        /// <summary>
        /// Switches the form to Reduced mode only when the button ends up checked and the mode is
        /// not already Reduced. The group box is disabled while the layout changes and re-enabled
        /// at the end in every case.
        /// </summary>
        private void relocationModeRadioButton_Click(object sender, System.EventArgs e)
        {
            bool savedLoadOrReset = this.loadOrReset;
            this.loadOrReset = true;
            this.modeOfOperationGroupBox.Enabled = false;
            if (this.relocationModeRadioButton.Checked && this.modeOfOperation != Mode_Of_Operation.Reduced)
            {
                // From Standard or StandardWO, the five mode-specific tab pages are removed if
                // present and three are inserted back at positions 1 to 3, so motion settings and
                // location messages stay hidden. Removing first keeps an insert from adding a page
                // twice. Inserting at index 1 requires that a page is still at index 0.
                if (this.modeOfOperation == Mode_Of_Operation.Standard || this.modeOfOperation == Mode_Of_Operation.StandardWO)
                {
                    if (this.mainTabControl.TabPages.Contains(this.motionSettingsTabPage))
                    {
                        this.mainTabControl.TabPages.Remove(this.motionSettingsTabPage);
                    }
                    if (this.mainTabControl.TabPages.Contains(this.locationMessagesTabPage))
                    {
                        this.mainTabControl.TabPages.Remove(this.locationMessagesTabPage);
                    }
                    if (this.mainTabControl.TabPages.Contains(this.optionsTabPage))
                    {
                        this.mainTabControl.TabPages.Remove(this.optionsTabPage);
                    }
                    if (this.mainTabControl.TabPages.Contains(this.insideSquareTabPage))
                    {
                        this.mainTabControl.TabPages.Remove(this.insideSquareTabPage);
                    }
                    if (this.mainTabControl.TabPages.Contains(this.inputSettingsTabPage))
                    {
                        this.mainTabControl.TabPages.Remove(this.inputSettingsTabPage);
                    }
                    this.mainTabControl.TabPages.Insert(1, this.insideSquareTabPage);
                    this.mainTabControl.TabPages.Insert(2, this.inputSettingsTabPage);
                    this.mainTabControl.TabPages.Insert(3, this.optionsTabPage);
                    this.motionModePanel.Visible = false;
                    if (!this.relocationModeRadioButton.Checked)
                    {
                        this.relocationModeRadioButton.Checked = true;
                    }
                }
                // The mode becomes Reduced from any non-Reduced mode, but the tab rearrangement
                // above ran only for Standard and StandardWO.
                this.modeOfOperation = Mode_Of_Operation.Reduced;
                this.resetFormParameters();
                // Because loadOrReset is true here, clearing the box raises no warning from
                // TimeOfDay_CB_CheckedChanged.
                this.TimeOfDay_CB.Checked = false;
                this.TimeOfDay_CB.Visible = false;
                this.changeOfLocationMessagePanel.Visible = false;
                this.relocationRecenteringMessagePanel.Visible = true;
                // Two pages here means the vibration pages are absent. They are then inserted at
                // index 2 in all three tab controls, and the count test keeps them from being
                // added twice.
                if (this.accumulateCountMessageTabControl.TabPages.Count == 2)
                {
                    this.inputStateMessageTabControl.TabPages.Insert(2, this.inputStateMessageVibTabPage);
                    this.inputMessageIntervalTabControl.TabPages.Insert(2, this.inputMessageIntervalVibTabPage);
                    this.accumulateCountMessageTabControl.TabPages.Insert(2, this.accumulateCountMessageVibTabPage);
                }
                this.BackgroundImage = Properties.Resources.quataZaG_RM;
                this.accumIntervalLabel.Text = "Message Interval for Inputs and Vibration:";
                this.insideCOLIntervalEnabledCheckBox.Checked = false;
            }
            this.modeOfOperationGroupBox.Enabled = true;
            // gps_error_shown_once is cleared on every click, whether or not the mode changed.
            this.gps_error_shown_once = false;
            this.loadOrReset = savedLoadOrReset;
        }

        /// <summary>
        /// Removes one time entry from the list box and frees its slot in timeIntervalArray and
        /// GMT_TimesArray, then re-enables the add controls if the list has room. It assumes list
        /// box position i matches array slot i.
        /// </summary>
        private void removeButton_Click(object sender, System.EventArgs e)
        {
            if (this.timeIntervalListBox.Items.Count == 1 || this.timeIntervalListBox.SelectedIndices.Count != 0)
            {
                // With a single entry, that entry is removed whether or not it is selected.
                if (this.timeIntervalListBox.Items.Count == 1)
                {
                    this.GMT_TimesArray[0] = "65535";
                    this.timeIntervalArray[0] = 65535;
                    this.timeIntervalListBox.Items.RemoveAt(0);
                }
                else
                {
                    // A removed slot is set to 65535, the largest ushort value, so sorting moves
                    // it to the end. For example, [300, 600, 900] with index 1 removed becomes
                    // [300, 65535, 900] and sorts to [300, 900, 65535].
                    this.GMT_TimesArray[this.timeIntervalListBox.SelectedIndex] = "65535";
                    this.timeIntervalArray[this.timeIntervalListBox.SelectedIndex] = 65535;
                    this.timeIntervalListBox.Items.Remove(this.timeIntervalListBox.SelectedItem);
                }
                // GMT_TimesArray is sorted separately, as strings.
                System.Array.Sort<ushort>(this.timeIntervalArray);
                System.Array.Sort<string>(this.GMT_TimesArray);
                this.timeIntervalListBox.Refresh();
            }
            else if (this.timeIntervalListBox.SelectedIndices.Count == 0)
            {
                // This is reached only when several entries exist and none is selected; the
                // wording depends on whether times-of-day messaging is active.
                if (this.timesOfDayMessageRadioButton.Checked)
                {
                    MessageBox.Show("Please select a Time of Day to remove!", "Select a Time of Day", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show("No times are added to the list!", "Add an Interval", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            // timeIntervalArrayIndex is set to the list count after every removal attempt,
            // including one that removed nothing.
            this.timeIntervalArrayIndex = this.timeIntervalListBox.Items.Count;
            this.timeIntervalListBox.ClearSelected();
            // Times-of-day mode allows up to 12 entries, so adding is re-enabled at 11 or fewer;
            // interval mode allows one, so adding is re-enabled only when the list is empty.
            // Removing one of 12 times leaves 11 and turns the add controls back on.
            if ((this.timesOfDayMessageRadioButton.Checked && this.timeIntervalArrayIndex <= 11) || (!this.timesOfDayMessageRadioButton.Checked && this.timeIntervalArrayIndex < 1))
            {
                this.addButton.Enabled = true;
                this.daysNUD.Enabled = true;
                this.daysLabel.Enabled = true;
                this.hoursNUD.Enabled = true;
                this.hoursLabel.Enabled = true;
                this.minsNUD.Enabled = true;
                this.minsLabel.Enabled = true;
            }
            // An empty list disables remove and clear and shows messageListBox again.
            if (this.timeIntervalArrayIndex == 0)
            {
                this.removeButton.Enabled = false;
                this.clearButton.Enabled = false;
                this.messageListBox.Visible = true;
            }
            this.daysNUD.Select();
        }

        /// <summary>
        /// Keeps the replace-battery interval in range. At 45 days or more, hours and minutes are
        /// capped at zero; below that they run to 23 and 59. The total may not fall under 35
        /// minutes, so 0 d 0 h 10 m becomes 0 d 0 h 35 m.
        /// </summary>
        private void replaceBatteryInterval_NUD(object sender, System.EventArgs e)
        {
            // The handler is detached from the minutes control while it runs. Lowering its Maximum
            // below the current Value, or setting Value below, changes the minutes and would raise
            // ValueChanged again. It is reattached at the end.
            this.replaceBatteryIntervalMinsNUD.ValueChanged -= this.replaceBatteryInterval_NUD;
            if (sender.Equals(this.replaceBatteryIntervalDaysNUD))
            {
                // Limits change only when the days control raised the event. Setting a Maximum of
                // zero also pulls a nonzero Value down to zero.
                if (this.replaceBatteryIntervalDaysNUD.Value >= 45m)
                {
                    this.replaceBatteryIntervalHoursNUD.Maximum = 0m;
                    this.replaceBatteryIntervalMinsNUD.Maximum = 0m;
                }
                else
                {
                    this.replaceBatteryIntervalHoursNUD.Maximum = 23m;
                    this.replaceBatteryIntervalMinsNUD.Maximum = 59m;
                }
            }
            if (this.replaceBatteryIntervalDaysNUD.Value == 0m && this.replaceBatteryIntervalHoursNUD.Value == 0m && this.replaceBatteryIntervalMinsNUD.Value < 35m)
            {
                this.replaceBatteryIntervalMinsNUD.Value = 35m;
            }
            this.replaceBatteryIntervalMinsNUD.ValueChanged += this.replaceBatteryInterval_NUD;
        }

        /// <summary>
        /// Every toggle, on or off, resets the interval to 1 day, 0 hours and 0 minutes; the panel
        /// is enabled only while the box is checked.
        /// </summary>
        private void replaceBatteryMessageIntervalCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.replaceBatteryIntervalPanel.Enabled = this.replaceBatteryIntervalCheckBox.Checked;
            this.replaceBatteryIntervalDaysNUD.Value = 1m;
            this.replaceBatteryIntervalHoursNUD.Value = 0m;
            this.replaceBatteryIntervalMinsNUD.Value = 0m;
        }

        /// <summary>
        /// Writes the current form settings to a file chosen by the user. In times-of-day mode at
        /// least one time must be listed first.
        /// </summary>
        private void saveConfigurationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.timesOfDayMessageRadioButton.Checked && this.timeIntervalListBox.Items.Count == 0)
            {
                using (myMessageBox messageBox = new myMessageBox("Please Add a Time of Day or Select Interval Messaging!\n", "Info", true))
                {
                    messageBox.ShowDialog();
                }
            }
            else if (this.geminiSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // An existing file is deleted because FileMode.CreateNew throws when the file
                // already exists.
                if (System.IO.File.Exists(this.geminiSaveFileDialog.FileName))
                {
                    System.IO.File.Delete(this.geminiSaveFileDialog.FileName);
                }
                // Order matters. Form values go into the three parameter objects, these are pushed
                // into myOpConfig, myMotionConfig and myAccumConfig, and only then does
                // updateFileWriteBuffer fill fileWriteBuffer for writing.
                this.retrieveOperationalConfigParameters();
                this.retrieveMotionCOLConfigParameters();
                this.retrieveAccumCountConfigParameters();
                this.myOpConfig.updateOperationalConfigParameters(this.geminiOperationalConfigParameters);
                this.myMotionConfig.updateMotionCOLConfigParameters(this.geminiMotionCOLParameters);
                this.myAccumConfig.updateAccumCountConfigParameters(this.geminiAccumCountParameters);
                this.updateFileWriteBuffer();
                using (System.IO.FileStream fileStream = new System.IO.FileStream(this.geminiSaveFileDialog.FileName, System.IO.FileMode.CreateNew))
                {
                    using (System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream))
                    {
                        binaryWriter.Write(this.fileWriteBuffer);
                        binaryWriter.Close();
                    }
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Hands a fixed web address to Process.Start, which opens it with the system's default
        /// handler.
        /// </summary>
        private void sMARTONEWebsiteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://vendor.example/shop/index.php?main_page=product_info&products_id=79");
        }

        /// <summary>
        /// Every toggle resets the statistics interval to 30 days, 0 hours and 0 minutes; the panel
        /// is enabled only while the box is checked.
        /// </summary>
        private void statisticsIntervalCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.statisticsIntervalPanel.Enabled = this.statisticsIntervalCheckBox.Checked;
            this.statisticsIntervalDaysNUD.Value = 30m;
            this.statisticsIntervalHoursNUD.Value = 0m;
            this.statisticsIntervalMinsNUD.Value = 0m;
        }

        /// <summary>
        /// Applies the same limits as replaceBatteryInterval_NUD to the statistics interval. Hours
        /// and minutes are capped at zero from 45 days up, and the total is held at 35 minutes or
        /// more.
        /// </summary>
        private void statisticsInterval_NUD(object sender, System.EventArgs e)
        {
            this.statisticsIntervalMinsNUD.ValueChanged -= this.statisticsInterval_NUD;
            if (sender.Equals(this.statisticsIntervalDaysNUD))
            {
                if (this.statisticsIntervalDaysNUD.Value >= 45m)
                {
                    this.statisticsIntervalHoursNUD.Maximum = 0m;
                    this.statisticsIntervalMinsNUD.Maximum = 0m;
                }
                else
                {
                    this.statisticsIntervalHoursNUD.Maximum = 23m;
                    this.statisticsIntervalMinsNUD.Maximum = 59m;
                }
            }
            if (this.statisticsIntervalDaysNUD.Value == 0m && this.statisticsIntervalHoursNUD.Value == 0m && this.statisticsIntervalMinsNUD.Value < 35m)
            {
                this.statisticsIntervalMinsNUD.Value = 35m;
            }
            this.statisticsIntervalMinsNUD.ValueChanged += this.statisticsInterval_NUD;
        }

        /// <summary>
        /// Opens the vibration sensor test window for the listed devices and hides this form until
        /// that modal window closes.
        /// </summary>
        private void testVibrationSensorSensitivityToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int numListViewItems = this.firmwareESNListView.Items.Count;
            if (numListViewItems == 0)
            {
                using (myMessageBox messageBox = new myMessageBox("Please Refresh ESNs\n", "Info", true))
                {
                    messageBox.ShowDialog();
                    // Returning inside the using still disposes the message box.
                    return;
                }
            }
            base.Hide();
            // The test form receives its own array of the current list items rather than this list
            // view's item collection.
            ListViewItem[] localESNsLVIs = new ListViewItem[numListViewItems];
            this.firmwareESNListView.Items.CopyTo(localESNsLVIs, 0);
            using (vibSensorTestingForm testForm = new vibSensorTestingForm(localESNsLVIs))
            {
                testForm.ShowDialog();
            }
            base.Show();
        }

        /// <summary>
        /// Keeps the accumulate time-of-day option consistent. It cannot be on together with any
        /// input or vibration state-change or interval message. Turning it on outside times-of-day
        /// mode first asks to switch to times-of-day messaging.
        /// </summary>
        private void TimeOfDay_CB_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            // With any of those options enabled, the box is forced off whichever way it was
            // clicked. The warning appears only when loadOrReset is false, so programmatic changes
            // stay silent.
            if (this.input1ChangeState_EnabledCheckBox.Checked || this.input2ChangeState_EnabledCheckBox.Checked || this.input1Interval_EnabledCheckBox.Checked || this.input2Interval_EnabledCheckBox.Checked || this.vibChangeState_EnabledCheckBox.Checked || this.vibInterval_EnabledCheckBox.Checked)
            {
                if (!this.loadOrReset)
                {
                    MessageBox.Show("Accumulate Time of Day Messages cannot be combined with\nUndesired State Message or State Change Message!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The handler is detached while the box is cleared so that clearing it does not
                // run this handler again.
                this.TimeOfDay_CB.CheckedChanged -= this.TimeOfDay_CB_CheckedChanged;
                this.TimeOfDay_CB.Checked = false;
                this.TimeOfDay_CB.CheckedChanged += this.TimeOfDay_CB_CheckedChanged;
                return;
            }
            if (this.TimeOfDay_CB.Checked)
            {
                if (this.timesOfDayMessageRadioButton.Checked)
                {
                    this.accumCountMessageIntervalPanel.Visible = false;
                    this.AccumulateTimesOfDay_Label.Visible = true;
                    this.TimesOfDay_Panel.Visible = true;
                    this.accumulationRB.Checked = true;
                    return;
                }
                // This assignment runs while the handler is still attached, so the unchecked
                // branch below runs first and restores the non-accumulate layout. The user is then
                // asked to confirm, unless UpdateFromDevice is set, in which case the box simply
                // stays cleared.
                this.TimeOfDay_CB.Checked = false;
                if (!this.UpdateFromDevice && MessageBox.Show("This will erase Location Interval Messaging.\n\nPress OK To continue", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    this.timesOfDayMessageRadioButton.Checked = true;
                    // Re-checking through the sender raises this handler again. With times-of-day
                    // mode now selected, that nested call takes the first branch and shows the
                    // time-of-day layout.
                    checkBox.Checked = true;
                    this.accumCountMessageIntervalPanel.Visible = false;
                    this.AccumulateTimesOfDay_Label.Visible = true;
                    this.TimesOfDay_Panel.Visible = true;
                    this.accumulationRB.Checked = true;
                    return;
                }
            }
            else
            {
                // Turning the option off in times-of-day mode also removes every listed entry
                // containing "Accumulate".
                if (this.timesOfDayMessageRadioButton.Checked)
                {
                    this.AccumulateTimesOfDay_Label.Visible = false;
                    this.accumCountMessageIntervalPanel.Visible = true;
                    this.TimesOfDay_Panel.Visible = false;
                    this.locationRadioButton.Checked = true;
                    // Each match is selected and removed through removeButton_Click, and i is
                    // decremented because later items move up one place. For [A Accumulate, B, C
                    // Accumulate], index 0 is removed, index 0 is checked again and now holds B,
                    // then C at index 1 is removed, leaving [B].
                    for (int i = 0; i < this.timeIntervalListBox.Items.Count; i++)
                    {
                        if (this.timeIntervalListBox.Items[i].ToString().Contains("Accumulate"))
                        {
                            this.timeIntervalListBox.SelectedIndex = i;
                            this.removeButton_Click(this, System.EventArgs.Empty);
                            i--;
                        }
                    }
                    this.timeIntervalListBox.Refresh();
                    return;
                }
                // Outside times-of-day mode only the layout is switched back and
                // locationRadioButton is selected.
                this.AccumulateTimesOfDay_Label.Visible = false;
                this.accumCountMessageIntervalPanel.Visible = true;
                this.TimesOfDay_Panel.Visible = false;
                this.locationRadioButton.Checked = true;
            }
        }
    }
}
