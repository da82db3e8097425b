/*
 * Event handlers of the main configuration form. They query a unit over its serial port, restore a
 * saved configuration from the programming history files, start programming and keep the interval
 * fields within range. Several handlers raise loadOrReset while they push values into the controls
 * and then restore its earlier value. Others detach their own ValueChanged handlers while they
 * write fields, so that setting one field does not run them again. The shared RXBuffer and
 * fileReadBuffer hold the raw reply and history record. Parsed data goes into
 * geminiQueryStateResponse, or through updateParams and updateFormParametersFromDevice into the
 * controls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace SMARTONE
{
	public partial class geminiConfigToolForm : Form
	{
		/// <summary>
		/// Sends the fixed five-byte query to the chosen unit and reads one framed reply. It checks
		/// the reply's 16-bit CRC and command byte and shows the result in a statsForm. With one
		/// listed unit that unit is used without a selection; with several, the first selected one
		/// is used.
		/// </summary>
		private void loadStatisticalInformationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Refresh();
			Thread.Sleep(100);
			byte[] HwPacket = new byte[5] { 170, 5, 68, 249, 192 };
			string ESNPortName = string.Empty;
			string ESN = string.Empty;
			ListViewItem lvi = new ListViewItem();
			byte indx = 0;
			int dataLength = 0;
			bool finished = false;
			int lviCount = firmwareESNListView.Items.Count;
			if (lviCount == 0)
			{
				using (myMessageBox newMyMessageBox = new myMessageBox("Please Refresh ESNs\n", "Info", yesNoCancel: true))
				{
					newMyMessageBox.ShowDialog();
				}
				return;
			}
			if (lviCount == 1)
			{
				lvi = firmwareESNListView.Items[0];
			}
			else
			{
				if (firmwareESNListView.SelectedItems.Count == 0)
				{
					using (myMessageBox newMyMessageBox = new myMessageBox("Please Select an ESN\n", "Info", yesNoCancel: true))
					{
						newMyMessageBox.ShowDialog();
					}
					return;
				}
				foreach (ListViewItem item in firmwareESNListView.Items)
				{
					if (item.Selected)
					{
						lvi = item;
						break;
					}
				}
			}
			ESN = lvi.Text;
			// Subitem 2 of each ESN row holds the name of the serial port the unit was found on.
			ESNPortName = lvi.SubItems[2].Text;
			lvi.Selected = false;
			// Centres the wait box over this form before it is shown.
			newMessageMessBox.Location = new Point(Location.X + (Width - newMessageMessBox.Width) / 2, Location.Y + (Height - newMessageMessBox.Height) / 2);
			newMessageMessBox.myMessageBoxLabel.Text = "Unit attempting to retrieve SMARTONE Diagnostic Information.\nPlease wait until communication is completed.";
			newMessageMessBox.Show();
			newMessageMessBox.Activate();
			newMessageMessBox.Refresh();
			Thread.Sleep(100);
			// COM1 is only the constructor value; PortName is replaced with the unit's port before
			// Open.
			using (SerialPort serialPort = new SerialPort("COM1", 9600, Parity.None, 8, StopBits.One))
			{
				byte[] data;
				serialPort.DtrEnable = false;
				if (!serialPort.IsOpen)
				{
					try
					{
						serialPort.PortName = ESNPortName;
						indx = 0;
						serialPort.DtrEnable = true;
						serialPort.Open();
						// The pause of 1500 ms with DTR raised comes before the query is written.
						// The read timeout of 3000 ms is set after the write, so a silent unit
						// ends in a TimeoutException that is caught below.
						Thread.Sleep(1500);
						// HwPacket[1] also serves as the write length, so all 5 bytes are sent.
						serialPort.Write(HwPacket, 0, HwPacket[1]);
						serialPort.ReadTimeout = 3000;
						while (!finished)
						{
							// Reads one byte at a time into RXBuffer at indx and then advances
							// indx. Until byte 0 is 170, each byte is dropped by resetting indx to
							// 0, so reading lines up again on the start byte.
							serialPort.Read(RXBuffer, indx++, 1);
							if (RXBuffer[0] == 170)
							{
								if (indx < 2)
								{
									continue;
								}
								if (indx == 2)
								{
									// Byte 1 is taken as the frame length. A length byte of 26
									// gives 26 - 5 = 21, the number of data bytes copied out
									// below.
									dataLength = RXBuffer[1] - 5;
								}
								// A data length above 45 ends the reading at once. Otherwise
								// reading stops when indx reaches the length byte, for example
								// after 26 bytes.
								if (dataLength > 45)
								{
									indx = 0;
									finished = true;
								}
								else
								{
									if (RXBuffer[1] <= 0 || indx < RXBuffer[1])
									{
										continue;
									}
									indx = 0;
									finished = true;
								}
								continue;
							}
							indx = 0;
						}
						// If the CRC passes but byte 2 differs from the command sent, an error is
						// shown and geminiQueryStateResponse is left as it was; the stats form
						// below still opens with those values.
						if (CRCFunctions.Check16CRC(RXBuffer))
						{
							if (RXBuffer[2] != HwPacket[2])
							{
								MessageBox.Show("A communication error occurred.  Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
							else
							{
								data = new byte[21];
								Array.ConstrainedCopy(RXBuffer, 3, data, 0, data.Length);
								geminiQueryStateResponse.UpdateVariables(data);
							}
						}
						else
						{
							// On a CRC failure the method returns before the stats form. The
							// return leaves the try block, so the finally block still closes the
							// port.
							using (myMessageBox newMyMessageBox = new myMessageBox("CRC Error -> 0x" + HwPacket[2].ToString("X"), "Error", yesNoCancel: true))
							{
								newMyMessageBox.ShowDialog();
							}
							newMessageMessBox.Hide();
							return;
						}
						// RXBuffer is shared with other exchanges, so it is zeroed after this
						// reply has been used.
						Array.Clear(RXBuffer, 0, RXBuffer.Length);
						finished = false;
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						newMessageMessBox.Hide();
						return;
					}
					finally
					{
						if (serialPort.IsOpen)
						{
							serialPort.Close();
						}
					}
				}
			}
			newMessageMessBox.Hide();
			Refresh();
			// The stats form receives Clone() of the current query state together with the ESN.
			using (statsForm geminiStatsForm = new statsForm(geminiQueryStateResponse.Clone() as cQueryStateResponse, ESN))
			{
				geminiStatsForm.ShowDialog();
			}
		}

		private void mainTabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Every tab change goes through mainTabControlIndexProcessing.
			mainTabControlIndexProcessing();
		}

		private void minimizeButton_Click(object sender, EventArgs e)
		{
			base.WindowState = FormWindowState.Minimized;
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			int i = mainTabControl.SelectedIndex;
			// With no tab selected the index is -1; it is reset to 0, so this step selects tab 1.
			if (i >= mainTabControl.TabCount || i < 0)
			{
				i = 0;
			}
			mainTabControl.SelectedIndex = i + 1;
		}

		private void newDefaultConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// loadOrReset is raised while the controls are reset and is restored afterwards,
			// whether or not the dialog returned Yes.
			bool savedLoadOrReset = loadOrReset;
			loadOrReset = true;
			using (newDefaultConfigForm geminiNewDefaultConfigForm = new newDefaultConfigForm())
			{
				if (geminiNewDefaultConfigForm.ShowDialog() == DialogResult.Yes)
				{
					resetFormParameters();
					trackingModeRadioButton.Checked = true;
					// Setting Checked does not raise the Click event, so the handler is called
					// directly to apply tracking mode.
					trackingModeRadioButton_Click(this, EventArgs.Empty);
					mainTabControl.SelectedIndex = 0;
				}
			}
			loadOrReset = savedLoadOrReset;
			// Cleared even when the dialog was cancelled.
			gps_error_shown_once = false;
		}

		private void normalInterval_NUD(object sender, EventArgs e)
		{
			// All three fields are detached so that the Maximum and Value changes below do not run
			// this handler again; they are attached again at the end.
			daysNUD.ValueChanged -= normalInterval_NUD;
			hoursNUD.ValueChanged -= normalInterval_NUD;
			minsNUD.ValueChanged -= normalInterval_NUD;
			if (sender.Equals(daysNUD))
			{
				// From 45 days on, hours and minutes are capped at 0, which makes 45 days the
				// longest interval. Lowering Maximum also pulls a larger current value down to it.
				if (daysNUD.Value >= 45m)
				{
					hoursNUD.Maximum = 0m;
					minsNUD.Maximum = 0m;
				}
				else
				{
					hoursNUD.Maximum = 23m;
					minsNUD.Maximum = 59m;
				}
			}
			// For interval messaging the total cannot fall below 35 minutes, so 0 days 0 hours 10
			// minutes becomes 0 days 0 hours 35 minutes. With times of day selected, this floor
			// does not apply.
			if (!timesOfDayMessageRadioButton.Checked && daysNUD.Value == 0m && hoursNUD.Value == 0m && minsNUD.Value < 35m)
			{
				minsNUD.Value = 35m;
			}
			daysNUD.ValueChanged += normalInterval_NUD;
			hoursNUD.ValueChanged += normalInterval_NUD;
			minsNUD.ValueChanged += normalInterval_NUD;
		}

		/// <summary>
		/// Checks that the text and binary history files hold the same number of records. It then
		/// lets the user pick one record in programmingHistoryForm and loads that 74-byte record
		/// into the form after the header, CRC and parameter checks.
		/// </summary>
		private void openProgrammingHistoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int txtCounter = 0;
			int binCounter = 0;
			bool countsMatch = false;
			// Missing files are created empty, so two empty files match with 0 records each.
			if (!File.Exists("C:/Taltevia/Files/History.bhist2"))
			{
				File.Create("C:/Taltevia/Files/History.bhist2").Dispose();
			}
			if (!File.Exists("C:/Taltevia/Files/History.thist2"))
			{
				File.Create("C:/Taltevia/Files/History.thist2").Dispose();
			}
			bool savedLoadOrReset = loadOrReset;
			loadOrReset = true;
			// fileReadBuffer is sized to one 74-byte record, and the count below reads the binary
			// file in chunks of that size.
			Array.Resize(ref fileReadBuffer, 74);
			using (FileStream binFs = File.OpenRead("C:/Taltevia/Files/History.bhist2"))
			{
				using (FileStream txtFs = File.OpenRead("C:/Taltevia/Files/History.thist2"))
				{
					using (StreamReader streamReader = new StreamReader(txtFs, detectEncodingFromByteOrderMarks: true))
					{
						while (streamReader.ReadLine() != null)
						{
							txtCounter++;
						}
					}
					using (BinaryReader binaryReader = new BinaryReader(binFs))
					{
						// A trailing partial record still counts as one read: a 150-byte file
						// counts 3, which does not match a text file of 2 lines.
						while (binaryReader.Read(fileReadBuffer, 0, fileReadBuffer.Length) != 0)
						{
							Array.Clear(fileReadBuffer, 0, fileReadBuffer.Length);
							binCounter++;
						}
					}
					if (txtCounter == binCounter)
					{
						countsMatch = true;
					}
				}
			}
			if (!countsMatch)
			{
				// Older .bak files are deleted first, because File.Move throws when its target
				// already exists.
				if (File.Exists("C:/Taltevia/Files/History.bhist2.bak"))
				{
					File.Delete("C:/Taltevia/Files/History.bhist2.bak");
				}
				if (File.Exists("C:/Taltevia/Files/History.thist2.bak"))
				{
					File.Delete("C:/Taltevia/Files/History.thist2.bak");
				}
				File.Move("C:/Taltevia/Files/History.bhist2", "C:/Taltevia/Files/History.bhist2.bak");
				File.Move("C:/Taltevia/Files/History.thist2", "C:/Taltevia/Files/History.thist2.bak");
				File.Create("C:/Taltevia/Files/History.bhist2").Dispose();
				File.Create("C:/Taltevia/Files/History.thist2").Dispose();
				MessageBox.Show("History Files have been damaged or\nincorrectly modified.\n\nHistory files will be renamed *.bak", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// After a mismatch, no record is loaded and the history is left empty.
				loadOrReset = savedLoadOrReset;
				return;
			}
			using (programmingHistoryForm newProgrammingHistoryForm = new programmingHistoryForm())
			{
				if (newProgrammingHistoryForm.ShowDialog() == DialogResult.OK)
				{
					using (FileStream Fs = File.OpenRead("C:/Taltevia/Files/History.bhist2"))
					{
						// Record n starts at byte n * 74, so index 2 starts at byte 148.
						Fs.Seek(newProgrammingHistoryForm.selectedIndex * 74, SeekOrigin.Begin);
						using (new BinaryReader(Fs))
						{
							Fs.Read(fileReadBuffer, 0, 74);
						}
						Fs.Close();
					}
					// The record must start with 171 and pass the 24-bit CRC over all 74 bytes;
					// because of ||, the CRC is skipped when the header is wrong.
					if (fileReadBuffer[0] != 171 || !CRCFunctions.Check24CRC(fileReadBuffer, fileReadBuffer.Length))
					{
						MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged or the profile was built for the ESN Range other ESN Range", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						newMessageMessBox.Hide();
						Refresh();
						loadOrReset = savedLoadOrReset;
						return;
					}
					// The three blocks are checked in turn: 36 bytes from offset 1, 27 from offset
					// 37 and 17 from offset 54. The first failure stops the load.
					byte[] buffer = new byte[36];
					Array.Clear(buffer, 0, buffer.Length);
					Array.ConstrainedCopy(fileReadBuffer, 1, buffer, 0, buffer.Length);
					if (!parameterChecking(buffer, "OpConfig"))
					{
						MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						newMessageMessBox.Hide();
						Refresh();
						loadOrReset = savedLoadOrReset;
						return;
					}
					// Resize keeps the old leading bytes, so Clear runs before the copy fills the
					// shorter buffer.
					Array.Resize(ref buffer, 27);
					Array.Clear(buffer, 0, buffer.Length);
					Array.ConstrainedCopy(fileReadBuffer, 37, buffer, 0, buffer.Length);
					if (!parameterChecking(buffer, "Motion"))
					{
						MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						newMessageMessBox.Hide();
						Refresh();
						loadOrReset = savedLoadOrReset;
						return;
					}
					Array.Resize(ref buffer, 17);
					Array.Clear(buffer, 0, buffer.Length);
					Array.ConstrainedCopy(fileReadBuffer, 54, buffer, 0, buffer.Length);
					if (!parameterChecking(buffer, "Accum/Count"))
					{
						MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						newMessageMessBox.Hide();
						Refresh();
						loadOrReset = savedLoadOrReset;
						return;
					}
					// The whole record, header included, goes to updateParams. The controls are
					// reset to tracking defaults before updateFormParametersFromDevice writes the
					// loaded values, so no field keeps a value from before the load.
					updateParams(fileReadBuffer.Clone() as byte[]);
					resetFormParameters();
					trackingModeRadioButton.Checked = true;
					trackingModeRadioButton_Click(this, EventArgs.Empty);
					mainTabControl.SelectedIndex = 0;
					updateFormParametersFromDevice();
					// Both flags are read only after the update and are cleared right after, so
					// the next load starts with both false.
					if (IsOldParameter && (modeOfOperation == Mode_Of_Operation.Reduced || modeOfOperation == Mode_Of_Operation.Theft))
					{
						MessageBox.Show("Change of Location Range of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					if (IsOldParameter1)
					{
						MessageBox.Show("Motion Distance of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					IsOldParameter = false;
					IsOldParameter1 = false;
				}
			}
			loadOrReset = savedLoadOrReset;
		}

		private void outsideCOLAtRestIntervalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			outsideCOLAtRestIntervalPanel.Enabled = outsideCOLAtRestIntervalCheckBox.Checked;
			// Only clearing the box changes the fields. The maximums go back to 23 and 59, and the
			// fields are written while intervalOutsideCOLAtRest_NUD is detached, so that handler
			// does not run on these writes.
			if (!outsideCOLAtRestIntervalPanel.Enabled)
			{
				intervalOutsideCOLAtRestDaysNUD.ValueChanged -= intervalOutsideCOLAtRest_NUD;
				intervalOutsideCOLAtRestHoursNUD.ValueChanged -= intervalOutsideCOLAtRest_NUD;
				intervalOutsideCOLAtRestMinsNUD.ValueChanged -= intervalOutsideCOLAtRest_NUD;
				intervalOutsideCOLAtRestHoursNUD.Maximum = 23m;
				intervalOutsideCOLAtRestMinsNUD.Maximum = 59m;
				if (outsideCOLAtRestIntervalCheckBox.Checked)
				{
					intervalOutsideCOLAtRestDaysNUD.Value = 0m;
					intervalOutsideCOLAtRestHoursNUD.Value = 1m;
					intervalOutsideCOLAtRestMinsNUD.Value = 0m;
				}
				else
				{
					intervalOutsideCOLAtRestDaysNUD.Value = 1m;
					intervalOutsideCOLAtRestHoursNUD.Value = 0m;
					intervalOutsideCOLAtRestMinsNUD.Value = 0m;
				}
				intervalOutsideCOLAtRestDaysNUD.ValueChanged += intervalOutsideCOLAtRest_NUD;
				intervalOutsideCOLAtRestHoursNUD.ValueChanged += intervalOutsideCOLAtRest_NUD;
				intervalOutsideCOLAtRestMinsNUD.ValueChanged += intervalOutsideCOLAtRest_NUD;
			}
		}

		private void productSpecificationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Process.Start passes the address to the shell, which opens it in the default
			// program.
			Process.Start("http://www.tracker-vendor.example/docs/product-sheet.pdf");
		}

		private void programButton_Click(object sender, EventArgs e)
		{
			// Times of day messaging needs at least one listed time; this check runs before any
			// control is disabled.
			if (timesOfDayMessageRadioButton.Checked && timeIntervalListBox.Items.Count == 0)
			{
				using (myMessageBox messageBox = new myMessageBox("Please Add a Time of Day or Select Interval Messaging!\n", "Info", yesNoCancel: true))
				{
					messageBox.ShowDialog();
				}
				return;
			}
			modeOfOperationGroupBox.Enabled = false;
			Thread.Sleep(100);
			// After one programming run, another is allowed only with exactly one listed unit: the
			// list is cleared and queryESN searches again. With several units the user has to
			// refresh first.
			if (ProgOnceAlready)
			{
				if (firmwareESNListView.Items.Count == 1)
				{
					firmwareESNListView.Items.Clear();
					ESNColumnHeader.Text = "ESN - (" + 0.ToString() + ")";
					firmwareESNListView.Refresh();
					queryESN();
					ProgOnceAlready = false;
				}
				else
				{
					using (myMessageBox messageBox = new myMessageBox("Please Refresh ESNs\n", "Info", yesNoCancel: true))
					{
						messageBox.ShowDialog();
					}
					modeOfOperationGroupBox.Enabled = true;
					return;
				}
			}
			counter = 0;
			talkToDeviceEnable(state: false);
			openProgrammingHistoryToolStripMenuItem.Enabled = false;
			abortSearchButton.Visible = false;
			refreshESNButton.Visible = true;
			refreshESNButton.Enabled = false;
			// The timer is stopped while sendConfigurationParameters runs and is restarted at 500
			// ms afterwards.
			TalteviaTimer.Stop();
			sendConfigurationParameters();
			TalteviaTimer.Interval = 500;
			TalteviaTimer.Start();
			modeOfOperationGroupBox.Enabled = true;
			// Set after every send, so the next press goes through the re-query step above.
			ProgOnceAlready = true;
		}

		private void questionMarkButton_Click(object sender, EventArgs e)
		{
			// Each press flips IsToolTipActive between on and off.
			if (IsToolTipActive.Get())
			{
				IsToolTipActive.Set(state: false);
			}
			else
			{
				IsToolTipActive.Set(state: true);
			}
		}
	}
}
