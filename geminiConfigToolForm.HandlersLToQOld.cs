/*
 * Handlers of the configuration form whose names end in _old. They load a 67-byte configuration
 * record from a chosen file or from the .bhist/.thist history pair, query unit diagnostics over
 * serial, start programming and manage the interval and tooltip controls. They share the form's
 * fileReadBuffer, RXBuffer, loadOrReset, IsOldParameter flags and newMessageMessBox. A record is
 * checked in a fixed order: header byte 0xAA, 24-bit CRC, then the OpConfig, Motion and
 * Accum/Count blocks, and the first failure stops it. The file loader sets loadOrReset to false on
 * every exit instead of restoring its earlier value.
 */
using System;
using System.Windows.Forms;
namespace SMARTONE
{
	public partial class geminiConfigToolForm : System.Windows.Forms.Form
	{
		#region File Load Configuration
		/// <summary>
		/// Reads the first 67 bytes of the file chosen in geminiLoadFileDialog into fileReadBuffer,
		/// then checks and applies them. loadOrReset stays true throughout, and every exit, cancel
		/// and errors included, sets it to false.
		/// </summary>
		void loadConfigurationToolStripMenuItem_Click_old(object sender, EventArgs e) {
			loadOrReset = true;
			this.Refresh();
			System.Threading.Thread.Sleep(100);
			if (geminiLoadFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					using (System.IO.FileStream Fs = System.IO.File.OpenRead(geminiLoadFileDialog.FileName))
					{
						using (System.IO.BinaryReader Reader = new System.IO.BinaryReader(Fs))
						{
							// A single Read fills at most 67 bytes; with a shorter file, the bytes
							// past the end keep whatever fileReadBuffer held before.
							Fs.Read(fileReadBuffer, 0, 67);
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					loadOrReset = false;
					return;
				}
			} else {
				loadOrReset = false;
				return;
			}
			// The wait box is shown only after the file has been read, so a cancelled or failed
			// read never shows it.
			newMessageMessBox.Location = new System.Drawing.Point(this.Location.X + ((this.Width - newMessageMessBox.Width)/2), this.Location.Y + ((this.Height - newMessageMessBox.Height)/2));
			newMessageMessBox.myMessageBoxLabel.Text = "Unit loading Configuration from file.\nPlease wait until operation is complete.";
			newMessageMessBox.Show();
			newMessageMessBox.Activate();
			newMessageMessBox.Refresh();
			System.Threading.Thread.Sleep(100);
			// Because of ||, the CRC is only computed when byte 0 is 0xAA.
			if (fileReadBuffer[0] != 0xAA || !CRCFunctions.Check24CRC(fileReadBuffer))
			{
				MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				newMessageMessBox.Hide();
				this.Refresh();
				loadOrReset = false;
				return;
			}
			// The blocks are 36 bytes from offset 1, 27 from offset 37 and 10 from offset 54.
			// Buffer.BlockCopy counts in bytes, which on byte arrays equals elements.
			byte[] data = new byte[36];
			Buffer.BlockCopy(fileReadBuffer, 1, data, 0, data.Length);
			if (!parameterChecking(data, "OpConfig"))
			{
				MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				newMessageMessBox.Hide();
				this.Refresh();
				loadOrReset = false;
				return;
			}
			// BlockCopy overwrites the whole resized buffer, so no Clear is needed between blocks.
			Array.Resize(ref data, 27);
			Buffer.BlockCopy(fileReadBuffer, 37, data, 0, data.Length);
			if (!parameterChecking(data, "Motion"))
			{
				MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				newMessageMessBox.Hide();
				this.Refresh();
				loadOrReset = false;
				return;
			}
			Array.Resize(ref data, 10);
			Buffer.BlockCopy(fileReadBuffer, 54, data, 0, data.Length);
			if (!parameterChecking(data, "Accum/Count"))
			{
				MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				newMessageMessBox.Hide();
				this.Refresh();
				loadOrReset = false;
				return;
			}
			// The clone gives updateParams its own copy of the bytes, apart from the shared
			// buffer.
			updateParams((byte[])fileReadBuffer.Clone());
			updateFormParametersFromDevice();
			// The change of location warning shows only in Reduced or Theft mode, while the motion
			// distance warning shows in any mode.
			if (IsOldParameter)
			{
				if (this.modeOfOperation == Mode_Of_Operation.Reduced || this.modeOfOperation == Mode_Of_Operation.Theft) {
					MessageBox.Show("Change of Location Range of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);					
				}
			}
			if (IsOldParameter1)
			{
				MessageBox.Show("Motion Distance of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}
			newMessageMessBox.Hide();
			this.Refresh();
			IsOldParameter = false;
			IsOldParameter1 = false;
			// Both flags and loadOrReset are cleared only after both warnings have been shown.
			loadOrReset = false;
		}
		#endregion
		
		#region File Load Statistical Information
		/// <summary>
		/// Performs the same exchange as loadStatisticalInformationToolStripMenuItem_Click, but at
		/// 115200 baud and with a 4000 ms wait after opening the port.
		/// </summary>
		void loadStatisticalInformationToolStripMenuItem_Click_old(object sender, EventArgs e) {
			this.Refresh();
			System.Threading.Thread.Sleep(100);
			byte[] HwPacket = new byte[5] {0xAA, 0x05, 0x44, 0xF9, 0xC0};
			string ESNPortName = string.Empty;
			string ESN = string.Empty;
			ListViewItem lvi = new ListViewItem();
			byte indx = 0;
			int dataLength = 0;
			bool finished = false;
			
			int lviCount = firmwareESNListView.Items.Count;
			if (lviCount == 0) {
				using (myMessageBox newMyMessageBox = new myMessageBox("Please Refresh ESNs\n", "Info", true))
					newMyMessageBox.ShowDialog();
				return;
			}
			if (lviCount == 1) {
				lvi = firmwareESNListView.Items[0];
			} else {
				if (firmwareESNListView.SelectedItems.Count == 0) {
					using (myMessageBox newMyMessageBox = new myMessageBox("Please Select an ESN\n", "Info", true))
						newMyMessageBox.ShowDialog();
					return;
				}
				foreach (ListViewItem Item in firmwareESNListView.Items) {
					if (Item.Selected) {
						lvi = Item;
						break;
					}
				}
			}
			
			ESN = lvi.Text;
			ESNPortName = lvi.SubItems[2].Text;
			lvi.Selected = false;
			
			newMessageMessBox.Location = new System.Drawing.Point(this.Location.X + ((this.Width - newMessageMessBox.Width)/2), this.Location.Y + ((this.Height - newMessageMessBox.Height)/2));
			newMessageMessBox.myMessageBoxLabel.Text = "Unit attempting to retrieve SMARTONE Diagnostic Information.\nPlease wait until communication is completed.";
			newMessageMessBox.Show();
			newMessageMessBox.Activate();
			newMessageMessBox.Refresh();
			System.Threading.Thread.Sleep(100);
			
			// COM1 is only the constructor value; the unit's port name replaces it before Open.
			using (System.IO.Ports.SerialPort SP1 = new System.IO.Ports.SerialPort("COM1", 115200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One)) {
				SP1.DtrEnable = false;
				if (!SP1.IsOpen)
				{
					try
					{
						SP1.PortName = ESNPortName;
						indx = 0;
						SP1.DtrEnable = true;
						SP1.Open();
						System.Threading.Thread.Sleep(4000);
						SP1.Write(HwPacket, 0, HwPacket[1]);
						
						SP1.ReadTimeout = 3000;
						
						while (!finished)
						{
							// One byte per pass. A first byte other than 0xAA resets indx, and on
							// the second byte the length byte sets dataLength. Reading ends when
							// dataLength exceeds 45 or indx reaches the length byte: 0xAA followed
							// by 26 ends after 26 bytes, with 21 data bytes.
							SP1.Read(RXBuffer, indx++, 1);
							
							if (RXBuffer[0] == 0xAA) {
								if (indx >= 2) {
									if (indx == 2)
										dataLength = RXBuffer[1] - 5;
									
									if (dataLength > 45)
									{
										indx = 0;
										finished = true;
									}
									else if ((RXBuffer[1] > 0) && (indx >= RXBuffer[1]))
									{
										indx = 0;
										finished = true;
									}
								}
							} else {
								indx = 0;
							}
						}
						// If the command byte differs, an error is shown and the stats form still
						// opens below with the earlier state.
						if (CRCFunctions.Check16CRC(RXBuffer)) {
							if (RXBuffer[2] != HwPacket[2]) {
								MessageBox.Show("A communication error occurred.  Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							} else {
								byte[] data = new byte[21];
								Buffer.BlockCopy(RXBuffer, 3, data, 0, data.Length);
								geminiQueryStateResponse.UpdateVariables(data);
							}
						} else {
							// Returning here still runs the finally block, so the port is closed.
							using (myMessageBox newMyMessageBox = new myMessageBox("CRC Error -> 0x" + HwPacket[2].ToString("X"), "Error", true))
								newMyMessageBox.ShowDialog();
							newMessageMessBox.Hide();
							return;
						}
						// The shared RXBuffer is zeroed after this reply has been used.
						Array.Clear(RXBuffer, 0, RXBuffer.Length);
						finished = false;
					}
					catch (Exception ex) {
						MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						newMessageMessBox.Hide();
						return;
					}
					finally {
						if (SP1.IsOpen)
							SP1.Close();
					}
				}
			}
			newMessageMessBox.Hide();
			this.Refresh();
			using (statsForm geminiStatsForm = new statsForm(geminiQueryStateResponse.Clone() as cQueryStateResponse, ESN)) {
				geminiStatsForm.ShowDialog();
			}
		}
		#endregion
		
		#region Miscellaneous Function Calls
		void mainTabControl_SelectedIndexChanged_old(object sender, EventArgs e) {
			mainTabControlIndexProcessing();
		}
		void minimizeButton_Click_old(object sender, EventArgs e) {
			this.WindowState = FormWindowState.Minimized;			
		}
		void nextButton_Click_old(object sender, EventArgs e) {
			int i = mainTabControl.SelectedIndex;
			if (i >= mainTabControl.TabCount || i < 0)
				i = 0;
			mainTabControl.SelectedIndex = i + 1;
		}
		/// <summary>
		/// Applies the tracking-mode defaults like newDefaultConfigurationToolStripMenuItem_Click,
		/// but leaves loadOrReset and gps_error_shown_once untouched.
		/// </summary>
		void newDefaultConfigurationToolStripMenuItem_Click_old(object sender, EventArgs e) {
			using (SMARTONE.newDefaultConfigForm geminiNewDefaultConfigForm = new SMARTONE.newDefaultConfigForm()) {
				if (geminiNewDefaultConfigForm.ShowDialog() == DialogResult.Yes) {
					resetFormParameters();
					trackingModeRadioButton.Checked = true;
					trackingModeRadioButton_Click(this, EventArgs.Empty);
					mainTabControl.SelectedIndex = 0;
				}
			}
		}
		void normalInterval_NUD_old(object sender, EventArgs e) {
			// Detaches and reattaches normalInterval_NUD, not itself, so that handler does not
			// fire on the changes written below.
			daysNUD.ValueChanged -= normalInterval_NUD;
			hoursNUD.ValueChanged -= normalInterval_NUD;
			minsNUD.ValueChanged -= normalInterval_NUD;
			
			if (sender.Equals(daysNUD)) {
				if (daysNUD.Value >= 45) {
					// decimal(int[]) takes the low, middle and high words and a flags word, so
					// {0,0,0,0} is 0 and {23,0,0,0} is 23, both with scale 0.
					this.hoursNUD.Maximum = new decimal(new int[] {
					0,
					0,
					0,
					0});
					this.minsNUD.Maximum = new decimal(new int[] {
					0,
					0,
					0,
					0});
				} else {
					this.hoursNUD.Maximum = new decimal(new int[] {
					23,
					0,
					0,
					0});
					this.minsNUD.Maximum = new decimal(new int[] {
					59,
					0,
					0,
					0});
				}
			}
			// The 35-minute floor applies only to interval messaging, as in normalInterval_NUD.
			if (!timesOfDayMessageRadioButton.Checked && daysNUD.Value == 0 && hoursNUD.Value == 0 && minsNUD.Value < 35)
				minsNUD.Value = 35;
			
			daysNUD.ValueChanged += normalInterval_NUD;
			hoursNUD.ValueChanged += normalInterval_NUD;
			minsNUD.ValueChanged += normalInterval_NUD;
		}
		/// <summary>
		/// Works on the History.bhist/.thist pair with 67-byte records. It leaves loadOrReset
		/// untouched, and it does not reset the controls before updateFormParametersFromDevice.
		/// </summary>
		void openProgrammingHistoryToolStripMenuItem_Click_old(object sender, EventArgs e) {
			int txtCounter = 0;
			int binCounter = 0;
			bool found = false;
			if (!System.IO.File.Exists("C:/Taltevia/Files/History.bhist"))
				System.IO.File.Create("C:/Taltevia/Files/History.bhist").Close();
			if (!System.IO.File.Exists("C:/Taltevia/Files/History.thist"))
				System.IO.File.Create("C:/Taltevia/Files/History.thist").Close();
			
			using (System.IO.FileStream binFs = System.IO.File.OpenRead("C:/Taltevia/Files/History.bhist"))
			{
				using (System.IO.FileStream txtFs = System.IO.File.OpenRead("C:/Taltevia/Files/History.thist"))
				{
					using (System.IO.StreamReader Reader = new System.IO.StreamReader(txtFs, true))
					{
						while ((Reader.ReadLine()) != null)
							txtCounter++;
					}
					using (System.IO.BinaryReader Reader = new System.IO.BinaryReader(binFs))
					{
						// Records are counted in chunks of fileReadBuffer's current length; with a
						// length of 67, a 134-byte file counts 2.
						while (Reader.Read(this.fileReadBuffer, 0, this.fileReadBuffer.Length) != 0)
						{
							Array.Clear(this.fileReadBuffer, 0, this.fileReadBuffer.Length);
							binCounter++;
						}
					}
					if (txtCounter == binCounter)
						found = true;
				}
			}
			if (!found) {
				if (System.IO.File.Exists("C:/Taltevia/Files/History.bhist.bak"))
					System.IO.File.Delete("C:/Taltevia/Files/History.bhist.bak");
				if (System.IO.File.Exists("C:/Taltevia/Files/History.thist.bak"))
					System.IO.File.Delete("C:/Taltevia/Files/History.thist.bak");
				// The .bak files are deleted above because File.Move throws when its target
				// exists.
				System.IO.File.Move("C:/Taltevia/Files/History.bhist", "C:/Taltevia/Files/History.bhist.bak");
				System.IO.File.Move("C:/Taltevia/Files/History.thist", "C:/Taltevia/Files/History.thist.bak");
				System.IO.File.Create("C:/Taltevia/Files/History.bhist").Close();
				System.IO.File.Create("C:/Taltevia/Files/History.thist").Close();
				MessageBox.Show("History Files have been damaged or\nincorrectly modified.\n\nHistory files will be renamed *.bak", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			using (programmingHistoryForm newProgrammingHistoryForm = new programmingHistoryForm()) {
				if (newProgrammingHistoryForm.ShowDialog() == DialogResult.OK) {
					using (System.IO.FileStream Fs = System.IO.File.OpenRead("C:/Taltevia/Files/History.bhist"))
					{
						// Record n starts at byte n * 67, so index 3 starts at byte 201.
						Fs.Seek(newProgrammingHistoryForm.selectedIndex * 67, System.IO.SeekOrigin.Begin);
						using (System.IO.BinaryReader Reader = new System.IO.BinaryReader(Fs))
						{
							Fs.Read(fileReadBuffer, 0, 67);
						}
						Fs.Close();
					}
					if (fileReadBuffer[0] != 0xAA || !CRCFunctions.Check24CRC(fileReadBuffer))
					{
						MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						newMessageMessBox.Hide();
						this.Refresh();
						return;
					}
					byte[] data = new byte[36];
					Array.Clear(data, 0, data.Length);
					Buffer.BlockCopy(fileReadBuffer, 1, data, 0, data.Length);
					if (!parameterChecking(data, "OpConfig"))
					{
						MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						newMessageMessBox.Hide();
						this.Refresh();
						return;
					}
					Array.Resize(ref data, 27);
					Array.Clear(data, 0, data.Length);
					Buffer.BlockCopy(fileReadBuffer, 37, data, 0, data.Length);
					if (!parameterChecking(data, "Motion"))
					{
						MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						newMessageMessBox.Hide();
						this.Refresh();
						return;
					}
					// The third block is the 10 bytes from 54 to 63; bytes 64-66 are not passed to
					// parameterChecking.
					Array.Resize(ref data, 10);
					Array.Clear(data, 0, data.Length);
					Buffer.BlockCopy(fileReadBuffer, 54, data, 0, data.Length);
					if (!parameterChecking(data, "Accum/Count"))
					{
						MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						newMessageMessBox.Hide();
						this.Refresh();
						return;
					}
					updateParams((byte[])fileReadBuffer.Clone());
					updateFormParametersFromDevice();
					if (IsOldParameter)
					{
						if (this.modeOfOperation == Mode_Of_Operation.Reduced || this.modeOfOperation == Mode_Of_Operation.Theft) {
							MessageBox.Show("Change of Location Range of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);					
						}
					}
					if (IsOldParameter1)
					{
						MessageBox.Show("Motion Distance of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);				
					}
					// Both flags are cleared after the warnings, so the next load starts with both
					// false.
					IsOldParameter = false;
					IsOldParameter1 = false;
				}
			}
		}
		void outsideCOLAtRestIntervalCheckBox_CheckedChanged_old(object sender, EventArgs e) {
			this.outsideCOLAtRestIntervalPanel.Enabled = this.outsideCOLAtRestIntervalCheckBox.Checked;
			if (!outsideCOLAtRestIntervalPanel.Enabled) {
				this.intervalOutsideCOLAtRestDaysNUD.ValueChanged -= intervalOutsideCOLAtRest_NUD;
				this.intervalOutsideCOLAtRestHoursNUD.ValueChanged -= intervalOutsideCOLAtRest_NUD;
				this.intervalOutsideCOLAtRestMinsNUD.ValueChanged -= intervalOutsideCOLAtRest_NUD;
				this.intervalOutsideCOLAtRestHoursNUD.Maximum = 23;
				this.intervalOutsideCOLAtRestMinsNUD.Maximum = 59;
				if (this.outsideCOLAtRestIntervalCheckBox.Checked) {
					this.intervalOutsideCOLAtRestDaysNUD.Value = 0;
					this.intervalOutsideCOLAtRestHoursNUD.Value = 1;
					this.intervalOutsideCOLAtRestMinsNUD.Value = 0;
				} else {
					this.intervalOutsideCOLAtRestDaysNUD.Value = 1;
					this.intervalOutsideCOLAtRestHoursNUD.Value = 0;
					this.intervalOutsideCOLAtRestMinsNUD.Value = 0;
				}
				// While loadOrReset is true the handler is not attached again, so the three fields
				// stay detached from intervalOutsideCOLAtRest_NUD after this runs.
				if (!loadOrReset) {
					this.intervalOutsideCOLAtRestDaysNUD.ValueChanged += intervalOutsideCOLAtRest_NUD;
					this.intervalOutsideCOLAtRestHoursNUD.ValueChanged += intervalOutsideCOLAtRest_NUD;
					this.intervalOutsideCOLAtRestMinsNUD.ValueChanged += intervalOutsideCOLAtRest_NUD;
				}
			}
		}
		#endregion
		
		#region Program Button
		/// <summary>
		/// Refuses only when the ESN list is empty. It has no ProgOnceAlready step, so it can
		/// program again without querying the units again.
		/// </summary>
		void programButton_Click_old(object sender, EventArgs e) {
			if (timesOfDayMessageRadioButton.Checked && timeIntervalListBox.Items.Count == 0) {
				using (myMessageBox newMyMessageBox = new myMessageBox("Please Add a Time of Day or Select Interval Messaging!\n", "Info", true))
						newMyMessageBox.ShowDialog();
					return;
			}
			this.modeOfOperationGroupBox.Enabled = false;
			System.Threading.Thread.Sleep(100);
			if (this.firmwareESNListView.Items.Count == 0) {
				using (myMessageBox newMyMessageBox = new myMessageBox("Please Refresh ESNs\n", "Info", true))
					newMyMessageBox.ShowDialog();
				this.modeOfOperationGroupBox.Enabled = true;
				return;
			}
			counter = 0;
			talkToDeviceEnable(false);
			openProgrammingHistoryToolStripMenuItem.Enabled = false;
			abortSearchButton.Visible = false;
			refreshESNButton.Visible = true;
			refreshESNButton.Enabled = false;
			TalteviaTimer.Stop();
			// The timer stays stopped while the parameters are sent and is restarted at 500 ms.
			sendConfigurationParameters();

			TalteviaTimer.Interval = 500;
			TalteviaTimer.Start();
			this.modeOfOperationGroupBox.Enabled = true;
		}
		#endregion
		
		#region Mode of Tooltip Usage
		void questionMarkButton_Click_old(object sender, EventArgs e) {
			// Each click flips IsToolTipActive between on and off.
			if (IsToolTipActive.Get()) {
				IsToolTipActive.Set(false);
			} else {
				IsToolTipActive.Set(true);
			}
		}
		#endregion
	}
}
