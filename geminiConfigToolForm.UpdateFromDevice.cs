/*
 * Copies device settings held in three parameter objects into the configuration form's controls,
 * setting them the way a user would and then calling the matching Click handlers. The low two bits
 * of the motion flags pick tracking, change-of-location or relocation mode. Tracking mode fills
 * the report list from one interval or up to twelve time-of-day slots, while the other two modes
 * fill the location-change panel. Contact inputs 1 and 2, the vibration input, the
 * accumulate/count message interval, and the battery and statistics intervals follow in that
 * order, and later steps read check boxes that earlier ones set. Every minute count is split into
 * day, hour and minute NUDs in the same way, and loadOrReset is held true for the whole load.
 */
using System;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace SMARTONE
{
	public partial class geminiConfigToolForm : Form
	{
		/// <summary>
		/// Runs every step inside one try, so a failing step stops all the steps after it but still
		/// reaches the cleanup after the catch. Some parameter fields are rewritten during the
		/// load: a slot of 1440 minutes becomes 0, a count modulo of 255 becomes 0, and GMT_Calc2
		/// receives the time slots by ref. After this returns, the parameter objects may therefore
		/// no longer hold exactly the values that were read from the device.
		/// </summary>
		private void updateFormParametersFromDevice()
		{
			// The caller's value is kept and put back only after the catch block, so the flag is
			// restored even when a step throws.
			bool savedLoadOrReset = this.loadOrReset;
			this.loadOrReset = true;
			try
			{
				this.mainTabControl.SelectedIndex = 0;
				// clearButton_Click is called directly, with this form as sender, before any mode
				// radio button is set.
				this.clearButton_Click(this, EventArgs.Empty);
				// Bits 0–1 of MotionBitFlags select the mode: 0 is tracking, 1 is change of
				// location, and 2 and 3 are relocation, where 3 also turns on the at-rest message.
				// Example: flags 0x86 give 0x86 & 3 = 2, which is relocation without the at-rest
				// message.
				if ((this.geminiMotionCOLParameters.MotionBitFlags & 3) == 0)
				{
					// Each radio button is checked and then its Click handler is called by hand,
					// because assigning Checked in code does not raise Click.
					this.trackingModeRadioButton.Checked = true;
					this.trackingModeRadioButton_Click(this, EventArgs.Empty);
					// Bit 7 of MotionBitFlags selects reporting with motion. Only then is the mode
					// set to StandardWO and the vibration settings copied from the motion
					// parameters.
					if ((this.geminiMotionCOLParameters.MotionBitFlags & 128) != 0)
					{
						this.modeOfOperation = Mode_Of_Operation.StandardWO;
						this.wMotionReportingRadioButton.Checked = true;
						this.wMotionReportingRadioButton_Click(this, EventArgs.Empty);
						// A zero InMotionInterval only unchecks this box. The in-motion block further down is then
						// skipped, so the in-motion NUDs keep the values they had before this
						// load.
						if (this.geminiMotionCOLParameters.InMotionInterval == 0)
						{
							this.inMotionMessageCheckBox.Checked = false;
						}
						// Bits 2–6 (mask 124) hold a five-bit value, and dividing by 4 shifts it
						// down. Example: flags 44 give 44 & 124 = 44 and 44 / 4 = 11, which is
						// stored as the string "11". Attack and Decay are copied as decimals with
						// no scaling.
						this.myGemFormVibSensorMotion = Convert.ToString((this.geminiMotionCOLParameters.MotionBitFlags & 124) / 4);
						this.myGemFormVibMotion = Convert.ToDecimal(this.geminiMotionCOLParameters.Attack);
						this.myGemFormLackingVibMotion = Convert.ToDecimal(this.geminiMotionCOLParameters.Decay);
					}
					else
					{
						// Without motion reporting the vibration fields are not copied.
						// myGemFormVibSensorMotion, myGemFormVibMotion and
						// myGemFormLackingVibMotion keep whatever they held before.
						this.woMotionReportingRadioButton.Checked = true;
						this.woMotionReportingRadioButton_Click(this, EventArgs.Empty);
					}
					// Bit 7 of Channel_Interval chooses times of day (set) over a single repeating
					// interval (clear). The same test further down decides whether Interval1 is an
					// interval or a time slot.
					if ((this.geminiOperationalConfigParameters.Channel_Interval & 128) == 0)
					{
						// In interval mode only Interval1 is used; it becomes one list entry, and
						// nothing is added when it is zero.
						this.intervalMessageRadioButton.Checked = true;
						this.intervalMessageRadioButton_CheckedChanged(this, EventArgs.Empty);
						// Cleared again after the interval radio button's handler has run and
						// before the entry is added.
						this.clearButton_Click(this, EventArgs.Empty);
						if (this.geminiOperationalConfigParameters.Interval1 != 0U)
						{
							// Minutes are split into days, hours and minutes. Example: 1500 gives
							// 1500 / 1440 = 1 day, (1500 − 1440) / 60 = 1 hour and 60 − 60 = 0
							// minutes. Days come from unsigned integer division; hours are
							// computed in decimal from the remainder, so Floor drops the fraction.
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval1 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval1 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval1 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							// addButton_Click is called only after all three NUDs hold the new
							// value, in the same order as a user filling the NUDs and then
							// pressing the button.
							this.addButton_Click(this, EventArgs.Empty);
						}
					}
					else
					{
						// UpdateFromDevice is true only while the times-of-day radio button and
						// TimeOfDay_CB are being set. It is false again before any slot is added.
						this.UpdateFromDevice = true;
						if (!this.timesOfDayMessageRadioButton.Checked)
						{
							this.timesOfDayMessageRadioButton.Checked = true;
						}
						// Any nonzero byte among the six message-type bytes checks TimeOfDay_CB.
						// This method never unchecks it, so with all six bytes zero the box keeps
						// its earlier state. The AccumTXRate step near the end reads this box.
						if (this.geminiAccumCountParameters.MessageTypeToD01 > 0 || this.geminiAccumCountParameters.MessageTypeToD23 > 0 || this.geminiAccumCountParameters.MessageTypeToD45 > 0 || this.geminiAccumCountParameters.MessageTypeToD67 > 0 || this.geminiAccumCountParameters.MessageTypeToD89 > 0 || this.geminiAccumCountParameters.MessageTypeToD1011 > 0)
						{
							this.TimeOfDay_CB.Checked = true;
						}
						this.UpdateFromDevice = false;
						// A slot of 1440 minutes is written back into the parameters as 0, so a
						// slot at the end of the day is shown as 0 h 0 min. Unlike Interval2 to
						// Interval12, Interval1 has no nonzero test here, so it is always added,
						// even when it is 0.
						if (this.geminiOperationalConfigParameters.Interval1 == 1440U)
						{
							this.geminiOperationalConfigParameters.Interval1 = 0;
						}
						// GMT_Calc2 gets the field itself by ref, and the three NUDs below read
						// the field only after that call returns. The split below works exactly
						// like the one in interval mode.
						this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval1);
						// The list is cleared right before the first slot is added, after the
						// radio button and check box changes above.
						this.clearButton_Click(this, EventArgs.Empty);
						this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval1 / 24U / 60U));
						this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval1 - this.daysNUD.Value * 24 * 60) / 60);
						this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval1 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
						// Each message-type byte covers two slots: its low nibble (mask 15)
						// belongs to the odd-numbered slot and its high nibble (mask 240) to the
						// slot after it. Any set bit in the nibble selects accumulation, otherwise
						// location, and the choice is made before addButton_Click so that it
						// applies to that slot. Example: MessageTypeToD01 = 0x10 gives location
						// for Interval1 and accumulation for Interval2.
						if ((this.geminiAccumCountParameters.MessageTypeToD01 & 15) > 0)
						{
							this.accumulationRB.Checked = true;
						}
						else
						{
							this.locationRadioButton.Checked = true;
						}
						this.addButton_Click(this, EventArgs.Empty);
						// Slots 2 to 12 are skipped when zero. This test runs before the 1440-to-0
						// rewrite, so a slot of 1440 is still added, but as 0.
						if (this.geminiOperationalConfigParameters.Interval2 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval2 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval2 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval2);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval2 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval2 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval2 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							// The high nibble of MessageTypeToD01 belongs to Interval2.
							if ((this.geminiAccumCountParameters.MessageTypeToD01 & 240) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval3 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval3 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval3 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval3);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval3 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval3 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval3 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							// Interval3 and Interval4 use MessageTypeToD23, low nibble then high
							// nibble. Each later pair uses the next byte, ending with Interval11
							// and Interval12 in MessageTypeToD1011.
							if ((this.geminiAccumCountParameters.MessageTypeToD23 & 15) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval4 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval4 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval4 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval4);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval4 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval4 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval4 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							if ((this.geminiAccumCountParameters.MessageTypeToD23 & 240) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval5 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval5 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval5 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval5);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval5 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval5 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval5 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							if ((this.geminiAccumCountParameters.MessageTypeToD45 & 15) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval6 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval6 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval6 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval6);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval6 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval6 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval6 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							if ((this.geminiAccumCountParameters.MessageTypeToD45 & 240) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval7 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval7 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval7 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval7);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval7 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval7 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval7 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							if ((this.geminiAccumCountParameters.MessageTypeToD67 & 15) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval8 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval8 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval8 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval8);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval8 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval8 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval8 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							if ((this.geminiAccumCountParameters.MessageTypeToD67 & 240) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval9 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval9 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval9 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval9);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval9 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval9 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval9 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							if ((this.geminiAccumCountParameters.MessageTypeToD89 & 15) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval10 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval10 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval10 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval10);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval10 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval10 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval10 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							if ((this.geminiAccumCountParameters.MessageTypeToD89 & 240) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval11 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval11 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval11 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval11);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval11 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval11 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval11 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							if ((this.geminiAccumCountParameters.MessageTypeToD1011 & 15) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
						if (this.geminiOperationalConfigParameters.Interval12 != 0U)
						{
							if (this.geminiOperationalConfigParameters.Interval12 == 1440U)
							{
								this.geminiOperationalConfigParameters.Interval12 = 0;
							}
							this.GMT_Calc2(ref this.geminiOperationalConfigParameters.Interval12);
							this.daysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval12 / 24U / 60U));
							this.hoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval12 - this.daysNUD.Value * 24 * 60) / 60);
							this.minsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval12 - this.daysNUD.Value * 24 * 60 - this.hoursNUD.Value * 60);
							// Interval12 is the last slot and is paired with Interval11 in the
							// high nibble of MessageTypeToD1011.
							if ((this.geminiAccumCountParameters.MessageTypeToD1011 & 240) > 0)
							{
								this.accumulationRB.Checked = true;
							}
							else
							{
								this.locationRadioButton.Checked = true;
							}
							this.addButton_Click(this, EventArgs.Empty);
						}
					}
					// Runs for tracking mode both with and without motion reporting.
					if (this.geminiMotionCOLParameters.InMotionInterval != 0U)
					{
						if ((this.geminiOperationalConfigParameters.Channel_Interval & 128) == 0)
						{
							// In interval mode the in-motion value shown is capped at Interval1
							// once Interval1 is at least 35. With Interval1 = 60 and
							// InMotionInterval = 90 the NUDs show 1 h 0 min; with Interval1 = 20
							// they show 90 as 1 h 30 min. In times-of-day mode (the else branch below)
							// Interval1 holds a time slot, so no cap is applied.
							if ((this.geminiMotionCOLParameters.InMotionInterval <= this.geminiOperationalConfigParameters.Interval1 && this.geminiOperationalConfigParameters.Interval1 >= 35) || this.geminiOperationalConfigParameters.Interval1 < 35)
							{
								this.inMotionIntervalDaysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiMotionCOLParameters.InMotionInterval / 24U / 60U));
								this.inMotionIntervalHoursNUD.Value = Math.Floor(((decimal)this.geminiMotionCOLParameters.InMotionInterval - this.inMotionIntervalDaysNUD.Value * 24 * 60) / 60);
								this.inMotionIntervalMinsNUD.Value = Math.Floor((decimal)this.geminiMotionCOLParameters.InMotionInterval - this.inMotionIntervalDaysNUD.Value * 24 * 60 - this.inMotionIntervalHoursNUD.Value * 60);
							}
							else
							{
								this.inMotionIntervalDaysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval1 / 24U / 60U));
								this.inMotionIntervalHoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval1 - this.inMotionIntervalDaysNUD.Value * 24 * 60) / 60);
								this.inMotionIntervalMinsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval1 - this.inMotionIntervalDaysNUD.Value * 24 * 60 - this.inMotionIntervalHoursNUD.Value * 60);
							}
						}
						else
						{
							this.inMotionIntervalDaysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiMotionCOLParameters.InMotionInterval / 24U / 60U));
							this.inMotionIntervalHoursNUD.Value = Math.Floor(((decimal)this.geminiMotionCOLParameters.InMotionInterval - this.inMotionIntervalDaysNUD.Value * 24 * 60) / 60);
							this.inMotionIntervalMinsNUD.Value = Math.Floor((decimal)this.geminiMotionCOLParameters.InMotionInterval - this.inMotionIntervalDaysNUD.Value * 24 * 60 - this.inMotionIntervalHoursNUD.Value * 60);
						}
					}
				}
				else if ((this.geminiMotionCOLParameters.MotionBitFlags & 3) == 1)
				{
					// Change-of-location mode sets nothing here beyond its radio button; its panel
					// is filled in the block shared with relocation below.
					this.changeOfLocationModeRadioButton.Checked = true;
					this.changeOfLocationModeRadioButton_Click(this, EventArgs.Empty);
				}
				else if ((this.geminiMotionCOLParameters.MotionBitFlags & 3) == 2 || (this.geminiMotionCOLParameters.MotionBitFlags & 3) == 3)
				{
					this.relocationModeRadioButton.Checked = true;
					this.relocationModeRadioButton_Click(this, EventArgs.Empty);
					// Value 2 clears the at-rest message box and value 3 checks it.
					if ((this.geminiMotionCOLParameters.MotionBitFlags & 3) == 2)
					{
						this.relocationAtRestMessageCheckBox.Checked = false;
					}
					else
					{
						this.relocationAtRestMessageCheckBox.Checked = true;
					}
				}
				// The three non-tracking modes share this block. turnOFFButtonInterrupts and
				// turnONButtonInterrupts bracket the NUD writes. intervalOutsideCOLInMotion_NUD is
				// then called once directly, after every NUD in the panel holds its new value.
				if ((this.geminiMotionCOLParameters.MotionBitFlags & 3) == 1 || (this.geminiMotionCOLParameters.MotionBitFlags & 3) == 2 || (this.geminiMotionCOLParameters.MotionBitFlags & 3) == 3)
				{
					this.turnOFFButtonInterrupts();
					// Index 0 of the distance combo box is selected before COLSquareSize is
					// written into the NUD, and the size is copied with no scaling.
					this.insideSquareDistanceComboBox.SelectedIndex = 0;
					this.insideSquareDistanceNUD.Value = Convert.ToDecimal(this.geminiMotionCOLParameters.COLSquareSize);
					// A zero InCOLSOLVInterval only unchecks the inside-interval box, and the
					// three inside NUDs keep their earlier values.
					if (this.geminiMotionCOLParameters.InCOLSOLVInterval != 0U)
					{
						this.insideCOLIntervalEnabledCheckBox.Checked = true;
						this.intervalInsideCOLDaysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiMotionCOLParameters.InCOLSOLVInterval / 24U / 60U));
						this.intervalInsideCOLHoursNUD.Value = Math.Floor(((decimal)this.geminiMotionCOLParameters.InCOLSOLVInterval - this.intervalInsideCOLDaysNUD.Value * 24 * 60) / 60);
						this.intervalInsideCOLMinsNUD.Value = Math.Floor((decimal)this.geminiMotionCOLParameters.InCOLSOLVInterval - this.intervalInsideCOLDaysNUD.Value * 24 * 60 - this.intervalInsideCOLHoursNUD.Value * 60);
					}
					else
					{
						this.insideCOLIntervalEnabledCheckBox.Checked = false;
					}
					// In these modes Interval1 feeds the outside-COL at-rest NUDs rather than the
					// report list. Zero unchecks that box and leaves its NUDs as they were.
					if (this.geminiOperationalConfigParameters.Interval1 == 0U)
					{
						this.outsideCOLAtRestIntervalCheckBox.Checked = false;
					}
					else
					{
						this.outsideCOLAtRestIntervalCheckBox.Checked = true;
						this.intervalOutsideCOLAtRestDaysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.Interval1 / 24U / 60U));
						this.intervalOutsideCOLAtRestHoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.Interval1 - this.intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60) / 60);
						this.intervalOutsideCOLAtRestMinsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.Interval1 - this.intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60 - this.intervalOutsideCOLAtRestHoursNUD.Value * 60);
					}
					// The vibration settings are copied from the same bits and fields as in
					// tracking mode with motion reporting.
					this.myGemFormVibSensorMotion = Convert.ToString((this.geminiMotionCOLParameters.MotionBitFlags & 124) / 4);
					this.myGemFormVibMotion = Convert.ToDecimal(this.geminiMotionCOLParameters.Attack);
					this.myGemFormLackingVibMotion = Convert.ToDecimal(this.geminiMotionCOLParameters.Decay);
					this.myGemFormVibMotion = Convert.ToDecimal(this.geminiMotionCOLParameters.Attack);
					this.myGemFormLackingVibMotion = Convert.ToDecimal(this.geminiMotionCOLParameters.Decay);
					// The determination interval comes from InCOLSOVInterval, a different field
					// from the InCOLSOLVInterval used above. This interval and the
					// InMotionInterval below are written without a zero test, so zero shows as 0 d
					// 0 h 0 min.
					this.COLDeterminationIntervalDaysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiMotionCOLParameters.InCOLSOVInterval / 24U / 60U));
					this.COLDeterminationIntervalHoursNUD.Value = Math.Floor(((decimal)this.geminiMotionCOLParameters.InCOLSOVInterval - this.COLDeterminationIntervalDaysNUD.Value * 24 * 60) / 60);
					this.COLDeterminationIntervalMinsNUD.Value = Math.Floor((decimal)this.geminiMotionCOLParameters.InCOLSOVInterval - this.COLDeterminationIntervalDaysNUD.Value * 24 * 60 - this.COLDeterminationIntervalHoursNUD.Value * 60);
					this.intervalOutsideCOLInMotionDaysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiMotionCOLParameters.InMotionInterval / 24U / 60U));
					this.intervalOutsideCOLInMotionHoursNUD.Value = Math.Floor(((decimal)this.geminiMotionCOLParameters.InMotionInterval - this.intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60) / 60);
					this.intervalOutsideCOLInMotionMinsNUD.Value = Math.Floor((decimal)this.geminiMotionCOLParameters.InMotionInterval - this.intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60 - this.intervalOutsideCOLInMotionHoursNUD.Value * 60);
					this.turnONButtonInterrupts();
					this.intervalOutsideCOLInMotion_NUD(this, EventArgs.Empty);
					// newMessageMessBox is shown only for the non-tracking modes but hidden at the end of this method
					// on every path, including after an exception. Refresh paints it at once
					// because this method keeps the UI thread busy, and the 100 ms sleep also
					// blocks that thread.
					this.newMessageMessBox.Show();
					this.newMessageMessBox.Activate();
					this.newMessageMessBox.Refresh();
					Thread.Sleep(100);
				}
				// Bits of Input1Setup as read here: bits 0–1 give the change-state edge (3 both, 2
				// opens, 1 closes); bit 2 picks combo item 1 over item 0; bit 3 is accumulate; bit
				// 4 picks opened over closed for both accumulate and count; bit 5 is count; bit 6
				// is the not-normal interval; bit 7 picks opened over closed for that interval.
				// The block is entered when any of bits 0, 1, 3, 5 or 6 is set. With only bits 2,
				// 4 or 7 set, control falls to the else branch.
				if ((this.geminiOperationalConfigParameters.Input1Setup & 3) != 0 || (this.geminiOperationalConfigParameters.Input1Setup & 64) > 0 || (this.geminiOperationalConfigParameters.Input1Setup & 8) > 0 || (this.geminiOperationalConfigParameters.Input1Setup & 32) > 0)
				{
					if ((this.geminiOperationalConfigParameters.Input1Setup & 3) > 0)
					{
						this.input1ChangeState_EnabledCheckBox.Checked = true;
						if ((this.geminiOperationalConfigParameters.Input1Setup & 4) > 0)
						{
							this.input1SendMessage_ComboBox.SelectedIndex = 1;
						}
						else
						{
							this.input1SendMessage_ComboBox.SelectedIndex = 0;
						}
						// Example: Input1Setup = 6 gives 6 & 3 = 2, so the opens button is
						// checked, and 6 & 4 = 4, so combo item 1 is selected.
						if ((this.geminiOperationalConfigParameters.Input1Setup & 3) == 3)
						{
							this.input1BothRadioButton.Checked = true;
							this.input1BothRadioButton_Click(this, EventArgs.Empty);
						}
						else if ((this.geminiOperationalConfigParameters.Input1Setup & 3) == 2)
						{
							this.input1OpensRadioButton.Checked = true;
							// Opens and closes share one Click handler, which is called after the
							// matching radio button has been checked.
							this.input1OpensClosesRadioButton_Click(this, EventArgs.Empty);
						}
						else if ((this.geminiOperationalConfigParameters.Input1Setup & 3) == 1)
						{
							this.input1ClosesRadioButton.Checked = true;
							this.input1OpensClosesRadioButton_Click(this, EventArgs.Empty);
						}
					}
					if ((this.geminiOperationalConfigParameters.Input1Setup & 64) > 0)
					{
						this.input1Interval_EnabledCheckBox.Checked = true;
						// The interval NUDs and ContactNotNormalInterval are shared by inputs 1
						// and 2 and the vibration input, so each enabled input writes the same
						// value into the same three NUDs. Example: 1445 gives 1 d 0 h 5 min.
						this.inputIntervalDaysNUD.Value = Convert.ToDecimal(this.geminiOperationalConfigParameters.ContactNotNormalInterval / 24 / 60);
						this.inputIntervalHoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.ContactNotNormalInterval - this.inputIntervalDaysNUD.Value * 24 * 60) / 60);
						this.inputIntervalMinsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.ContactNotNormalInterval - this.inputIntervalDaysNUD.Value * 24 * 60 - this.inputIntervalHoursNUD.Value * 60);
						if ((this.geminiOperationalConfigParameters.Input1Setup & 128) > 0)
						{
							this.input1IntervalOpenedRadioButton.Checked = true;
						}
						else
						{
							this.input1IntervalClosedRadioButton.Checked = true;
						}
					}
					else
					{
						this.input1Interval_EnabledCheckBox.Checked = false;
					}
					if ((this.geminiOperationalConfigParameters.Input1Setup & 8) > 0)
					{
						this.accumulateInput1CheckBox.Checked = true;
						// Accumulate and count share one opened/closed radio pair. Both set it
						// from bit 4, so they always agree.
						if ((this.geminiOperationalConfigParameters.Input1Setup & 16) > 0)
						{
							this.accumulateCountInput1OpenedRadioButton.Checked = true;
						}
						else
						{
							this.accumulateCountInput1ClosedRadioButton.Checked = true;
						}
						// The modulo is divided by 6 with integer division to give the hours
						// shown. Example: 30 gives 5 hours, and 31 also gives 5.
						this.input1AccumHoursNUD.Value = Convert.ToDecimal(this.geminiAccumCountParameters.Contact1AccumModulo / 6U);
					}
					else
					{
						this.accumulateInput1CheckBox.Checked = false;
					}
					if ((this.geminiOperationalConfigParameters.Input1Setup & 32) > 0)
					{
						this.countInput1CheckBox.Checked = true;
						if ((this.geminiOperationalConfigParameters.Input1Setup & 16) > 0)
						{
							this.accumulateCountInput1OpenedRadioButton.Checked = true;
						}
						else
						{
							this.accumulateCountInput1ClosedRadioButton.Checked = true;
						}
						// A count modulo of 255 is written back into the parameters as 0 before it
						// is shown.
						if (this.geminiAccumCountParameters.Contact1CountModulo == byte.MaxValue)
						{
							this.geminiAccumCountParameters.Contact1CountModulo = 0;
						}
						this.input1CountEventsNUD.Value = Convert.ToDecimal(this.geminiAccumCountParameters.Contact1CountModulo);
					}
					else
					{
						this.countInput1CheckBox.Checked = false;
					}
					// When this input has neither count nor accumulate, the shared message
					// interval box is unchecked. Inputs processed later cannot recheck it; only
					// the AccumTXRate test further down can.
					if ((this.geminiOperationalConfigParameters.Input1Setup & 32) <= 0 && (this.geminiOperationalConfigParameters.Input1Setup & 8) <= 0)
					{
						this.accumCountMessageIntervalCheckBox.Checked = false;
					}
				}
				else
				{
					// With none of the entry bits set, the four input 1 boxes are unchecked. The
					// combo box, radio buttons and NUDs keep their earlier values.
					this.input1ChangeState_EnabledCheckBox.Checked = false;
					this.input1Interval_EnabledCheckBox.Checked = false;
					this.accumulateInput1CheckBox.Checked = false;
					this.countInput1CheckBox.Checked = false;
				}
				// Input 2 uses the same bit layout as input 1 and has its own boxes, radio buttons
				// and modulo fields. It shares the interval NUDs and the message interval box with
				// input 1.
				if ((this.geminiOperationalConfigParameters.Input2Setup & 3) != 0 || (this.geminiOperationalConfigParameters.Input2Setup & 64) > 0 || (this.geminiOperationalConfigParameters.Input2Setup & 8) > 0 || (this.geminiOperationalConfigParameters.Input2Setup & 32) > 0)
				{
					if ((this.geminiOperationalConfigParameters.Input2Setup & 3) > 0)
					{
						this.input2ChangeState_EnabledCheckBox.Checked = true;
						if ((this.geminiOperationalConfigParameters.Input2Setup & 4) > 0)
						{
							this.input2SendMessage_ComboBox.SelectedIndex = 1;
						}
						else
						{
							this.input2SendMessage_ComboBox.SelectedIndex = 0;
						}
						if ((this.geminiOperationalConfigParameters.Input2Setup & 3) == 3)
						{
							this.input2BothRadioButton.Checked = true;
							this.input2BothRadioButton_Click(this, EventArgs.Empty);
						}
						else if ((this.geminiOperationalConfigParameters.Input2Setup & 3) == 2)
						{
							this.input2OpensRadioButton.Checked = true;
							this.input2OpensClosesRadioButton_Click(this, EventArgs.Empty);
						}
						else if ((this.geminiOperationalConfigParameters.Input2Setup & 3) == 1)
						{
							this.input2ClosesRadioButton.Checked = true;
							this.input2OpensClosesRadioButton_Click(this, EventArgs.Empty);
						}
					}
					if ((this.geminiOperationalConfigParameters.Input2Setup & 64) > 0)
					{
						this.input2Interval_EnabledCheckBox.Checked = true;
						// These are the same NUDs as input 1's interval, filled from the same
						// field.
						this.inputIntervalDaysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.ContactNotNormalInterval / 24 / 60));
						this.inputIntervalHoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.ContactNotNormalInterval - this.inputIntervalDaysNUD.Value * 24 * 60) / 60);
						this.inputIntervalMinsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.ContactNotNormalInterval - this.inputIntervalDaysNUD.Value * 24 * 60 - this.inputIntervalHoursNUD.Value * 60);
						if ((this.geminiOperationalConfigParameters.Input2Setup & 128) > 0)
						{
							this.input2IntervalOpenedRadioButton.Checked = true;
						}
						else
						{
							this.input2IntervalClosedRadioButton.Checked = true;
						}
					}
					else
					{
						this.input2Interval_EnabledCheckBox.Checked = false;
					}
					if ((this.geminiOperationalConfigParameters.Input2Setup & 8) > 0)
					{
						this.accumulateInput2CheckBox.Checked = true;
						if ((this.geminiOperationalConfigParameters.Input2Setup & 16) > 0)
						{
							this.accumulateCountInput2OpenedRadioButton.Checked = true;
						}
						else
						{
							this.accumulateCountInput2ClosedRadioButton.Checked = true;
						}
						this.input2AccumHoursNUD.Value = Convert.ToDecimal(this.geminiAccumCountParameters.Contact2AccumModulo / 6U);
					}
					else
					{
						this.accumulateInput2CheckBox.Checked = false;
					}
					if ((this.geminiOperationalConfigParameters.Input2Setup & 32) > 0)
					{
						this.countInput2CheckBox.Checked = true;
						if ((this.geminiOperationalConfigParameters.Input2Setup & 16) > 0)
						{
							this.accumulateCountInput2OpenedRadioButton.Checked = true;
						}
						else
						{
							this.accumulateCountInput2ClosedRadioButton.Checked = true;
						}
						if (this.geminiAccumCountParameters.Contact2CountModulo == byte.MaxValue)
						{
							this.geminiAccumCountParameters.Contact2CountModulo = 0;
						}
						this.input2CountEventsNUD.Value = Convert.ToDecimal(this.geminiAccumCountParameters.Contact2CountModulo);
					}
					else
					{
						this.countInput2CheckBox.Checked = false;
					}
					if ((this.geminiOperationalConfigParameters.Input2Setup & 32) <= 0 && (this.geminiOperationalConfigParameters.Input2Setup & 8) <= 0)
					{
						this.accumCountMessageIntervalCheckBox.Checked = false;
					}
				}
				else
				{
					this.input2ChangeState_EnabledCheckBox.Checked = false;
					this.input2Interval_EnabledCheckBox.Checked = false;
					this.accumulateInput2CheckBox.Checked = false;
					this.countInput2CheckBox.Checked = false;
				}
				// VibInputSetup follows the same layout, but no count box is set for it here. Bit
				// 5 only lets the block be entered and stops the shared message interval box from
				// being unchecked. The radio pairs are enters/exits and SOLV/SOV.
				if ((this.geminiAccumCountParameters.VibInputSetup & 3) != 0 || (this.geminiAccumCountParameters.VibInputSetup & 64) > 0 || (this.geminiAccumCountParameters.VibInputSetup & 8) > 0 || (this.geminiAccumCountParameters.VibInputSetup & 32) > 0)
				{
					if ((this.geminiAccumCountParameters.VibInputSetup & 3) > 0)
					{
						this.vibChangeState_EnabledCheckBox.Checked = true;
						if ((this.geminiAccumCountParameters.VibInputSetup & 4) > 0)
						{
							this.vibSendMessage_ComboBox.SelectedIndex = 1;
						}
						else
						{
							this.vibSendMessage_ComboBox.SelectedIndex = 0;
						}
						if ((this.geminiAccumCountParameters.VibInputSetup & 3) == 3)
						{
							this.vibBothRadioButton.Checked = true;
							this.vibBothRadioButton_Click(this, EventArgs.Empty);
						}
						else if ((this.geminiAccumCountParameters.VibInputSetup & 3) == 2)
						{
							this.vibExitsRadioButton.Checked = true;
							this.vibEntersExitsRadioButton_Click(this, EventArgs.Empty);
						}
						else if ((this.geminiAccumCountParameters.VibInputSetup & 3) == 1)
						{
							this.vibEntersRadioButton.Checked = true;
							this.vibEntersExitsRadioButton_Click(this, EventArgs.Empty);
						}
					}
					if ((this.geminiAccumCountParameters.VibInputSetup & 64) > 0)
					{
						this.vibInterval_EnabledCheckBox.Checked = true;
						this.inputIntervalDaysNUD.Value = Math.Floor(Convert.ToDecimal(this.geminiOperationalConfigParameters.ContactNotNormalInterval / 24 / 60));
						this.inputIntervalHoursNUD.Value = Math.Floor(((decimal)this.geminiOperationalConfigParameters.ContactNotNormalInterval - this.inputIntervalDaysNUD.Value * 24 * 60) / 60);
						this.inputIntervalMinsNUD.Value = Math.Floor((decimal)this.geminiOperationalConfigParameters.ContactNotNormalInterval - this.inputIntervalDaysNUD.Value * 24 * 60 - this.inputIntervalHoursNUD.Value * 60);
						// Bit 7 picks the SOLV radio button over SOV for the interval.
						if ((this.geminiAccumCountParameters.VibInputSetup & 128) > 0)
						{
							this.vibIntervalSOLVRadioButton.Checked = true;
						}
						else
						{
							this.vibIntervalSOVRadioButton.Checked = true;
						}
					}
					else
					{
						this.vibInterval_EnabledCheckBox.Checked = false;
					}
					// Bit 4 picks SOLV over SOV, and VibrationAccumModulo is divided by 6 to give
					// hours, as it is for the contacts.
					if ((this.geminiAccumCountParameters.VibInputSetup & 8) > 0)
					{
						this.accumulateCountVibrationCheckBox.Checked = true;
						if ((this.geminiAccumCountParameters.VibInputSetup & 16) > 0)
						{
							this.accumulateCountVibSOLVRadioButton.Checked = true;
						}
						else
						{
							this.accumulateCountVibSOVRadioButton.Checked = true;
						}
						this.vibrationAccumHoursNUD.Value = Convert.ToDecimal(this.geminiAccumCountParameters.VibrationAccumModulo / 6U);
					}
					else
					{
						this.accumulateCountVibrationCheckBox.Checked = false;
					}
					if ((this.geminiAccumCountParameters.VibInputSetup & 32) <= 0 && (this.geminiAccumCountParameters.VibInputSetup & 8) <= 0)
					{
						this.accumCountMessageIntervalCheckBox.Checked = false;
					}
				}
				else
				{
					// Only three boxes are cleared for vibration, since no count box is set for it
					// in this method.
					this.vibChangeState_EnabledCheckBox.Checked = false;
					this.vibInterval_EnabledCheckBox.Checked = false;
					this.accumulateCountVibrationCheckBox.Checked = false;
				}
				// AccumTXRate counts as set when it is neither 0 nor 65535. With TimeOfDay_CB
				// checked the branch is entered but changes nothing, so the shared box keeps
				// whatever the input steps left. Otherwise a set rate checks the box and fills its
				// NUDs; for example, 90 gives 0 d 1 h 30 min.
				if ((this.geminiAccumCountParameters.AccumTXRate > 0 && this.geminiAccumCountParameters.AccumTXRate != 65535) || this.TimeOfDay_CB.Checked)
				{
					if (!this.TimeOfDay_CB.Checked)
					{
						this.accumCountMessageIntervalCheckBox.Checked = true;
						this.accumulateCountDaysNUD.Value = Convert.ToDecimal(this.geminiAccumCountParameters.AccumTXRate / 24 / 60);
						this.accumulateCountHoursNUD.Value = Math.Floor(((decimal)this.geminiAccumCountParameters.AccumTXRate - this.accumulateCountDaysNUD.Value * 24 * 60) / 60);
						this.accumulateCountMinsNUD.Value = Math.Floor((decimal)this.geminiAccumCountParameters.AccumTXRate - this.accumulateCountDaysNUD.Value * 24 * 60 - this.accumulateCountHoursNUD.Value * 60);
					}
				}
				else
				{
					this.accumCountMessageIntervalCheckBox.Checked = false;
				}
				// Zero turns the battery interval off and leaves its NUDs as they were. The same
				// holds for StatisticsInterval below.
				if (this.geminiMotionCOLParameters.ReplaceBatteryInterval > 0)
				{
					this.replaceBatteryIntervalCheckBox.Checked = true;
					// Example: 43200 minutes gives 43200 / 1440 = 30 days, then 0 hours and 0
					// minutes.
					this.replaceBatteryIntervalDaysNUD.Value = Convert.ToDecimal(this.geminiMotionCOLParameters.ReplaceBatteryInterval / 24 / 60);
					this.replaceBatteryIntervalHoursNUD.Value = Math.Floor(((decimal)this.geminiMotionCOLParameters.ReplaceBatteryInterval - this.replaceBatteryIntervalDaysNUD.Value * 24 * 60) / 60);
					this.replaceBatteryIntervalMinsNUD.Value = Math.Floor((decimal)this.geminiMotionCOLParameters.ReplaceBatteryInterval - this.replaceBatteryIntervalDaysNUD.Value * 24 * 60 - this.replaceBatteryIntervalHoursNUD.Value * 60);
				}
				else
				{
					this.replaceBatteryIntervalCheckBox.Checked = false;
				}
				if (this.geminiMotionCOLParameters.StatisticsInterval > 0)
				{
					this.statisticsIntervalCheckBox.Checked = true;
					// Split the same way as the battery interval. Example: 1500 gives 1 d 1 h 0
					// min.
					this.statisticsIntervalDaysNUD.Value = Convert.ToDecimal(this.geminiMotionCOLParameters.StatisticsInterval / 24 / 60);
					this.statisticsIntervalHoursNUD.Value = Math.Floor(((decimal)this.geminiMotionCOLParameters.StatisticsInterval - this.statisticsIntervalDaysNUD.Value * 24 * 60) / 60);
					this.statisticsIntervalMinsNUD.Value = Math.Floor((decimal)this.geminiMotionCOLParameters.StatisticsInterval - this.statisticsIntervalDaysNUD.Value * 24 * 60 - this.statisticsIntervalHoursNUD.Value * 60);
				}
				else
				{
					this.statisticsIntervalCheckBox.Checked = false;
				}
			}
			catch (Exception ex)
			{
				// After the error is shown, the method goes on to the cleanup below. None of the
				// steps after the failing one run, so the form can be left partly filled.
				MessageBox.Show("Invalid Parameters Value " + ex.Message + " " + ex.Source.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			this.newMessageMessBox.Hide();
			// Repaints the form once all controls have been set or the error has been shown.
			this.Refresh();
			// The first tab is selected both before and after the load.
			this.mainTabControl.SelectedIndex = 0;
			// Restored last, after every control change in this method.
			this.loadOrReset = savedLoadOrReset;
		}
	}
}
