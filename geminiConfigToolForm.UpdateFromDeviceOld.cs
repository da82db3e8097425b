/*
 * Copies the configuration read from a device into the form's controls. It reads three shared
 * parameter objects (motion and change-of-location, operational, and accumulate and count) and
 * turns their bit flags and minute counts into control states. The low two bits of MotionBitFlags
 * choose the operating mode, and the mode decides which block runs. After that, both contact
 * inputs, the accumulation options, the start delay, the battery and statistics intervals, and the
 * power-on message are loaded for every mode. Each duration is split into days, hours and minutes
 * in the same way, and it reaches the control only through the form's existing click handlers.
 */
namespace SMARTONE
{
	using System;
	using System.Windows.Forms;
	using System.IO.Ports;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;
	using System.Threading;

	public partial class geminiConfigToolForm : System.Windows.Forms.Form
	{
        #region Private Functions ----------------------------------------------------------- 
		//Update form from parameters loaded from unit
		private void updateFormParametersFromDevice_old()
		{
			// Any exception stops the load at that point, including a NumericUpDown rejecting a
			// value outside its Minimum and Maximum. Controls already assigned keep their new
			// values, and the user gets a single error box.
			try
			{
				// The first tab is selected before loading and again at the very end, so the form
				// always finishes on the first tab, even after an error.
				mainTabControl.SelectedIndex = 0;
				
				// This clears what the form held before, so controls that nothing below assigns do
				// not keep values from an earlier load.
				clearButton_Click(this, System.EventArgs.Empty);

				// Mode 0 in the low two bits (for example flags 0x80 or 0x8C) is the standard
				// tracking mode with no change of location.
				if ((geminiMotionCOLParameters.MotionBitFlags & 0x03) == 0)  //standard device, no change of location support
				{
					this.trackingModeRadioButton.Checked = true;
					// The Click handler is called directly because setting Checked in code does
					// not raise Click, and the handler holds the mode's control setup.
					trackingModeRadioButton_Click(this, System.EventArgs.Empty);
					// modeOfOperation is set to StandardWO here even when motion reporting is
					// switched on just below. The radio buttons and their handlers carry the
					// difference.
					modeOfOperation = Mode_Of_Operation.StandardWO;

					// Bit 0x80 of MotionBitFlags chooses reporting with motion messages over
					// reporting without them.
					if ((geminiMotionCOLParameters.MotionBitFlags & 0x80) != 0) //motion messaging on
					{
						this.wMotionReportingRadioButton.Checked = true;
						wMotionReportingRadioButton_Click(this, System.EventArgs.Empty);
						// The in-motion message box is unchecked only when the interval is 0.
						// Otherwise it keeps whatever the reporting handler left.
						if (geminiMotionCOLParameters.InMotionInterval == 0)
							this.inMotionMessageCheckBox.Checked = false;//off
						// Bits 2 to 6 are masked and divided by 4, giving a value from 0 to 31.
						// For example, flags 0x8C masked with 0x7C gives 0x0C, which is 12, and
						// 12/4 is "3".
						myGemFormVibSensorMotion = Convert.ToString((geminiMotionCOLParameters.MotionBitFlags & 0x7C) / 4);
						// Attack and Decay are copied into form fields rather than controls. These
						// are the same fields the change-of-location branch fills further down.
						myGemFormVibMotion = Convert.ToDecimal(geminiMotionCOLParameters.Attack);
						myGemFormLackingVibMotion = Convert.ToDecimal(geminiMotionCOLParameters.Decay);
					}
					else
					{
						this.woMotionReportingRadioButton.Checked = true;
						woMotionReportingRadioButton_Click(this, System.EventArgs.Empty);
					}
					
					// Bit 0x80 of Channel_Interval clear means periodic timed messages built from
					// Interval1. Set, it means up to twelve times of day in Interval1 to
					// Interval12.
					if ((geminiOperationalConfigParameters.Channel_Interval & 0x80) == 0) //timed messaging
					{
						this.intervalMessageRadioButton.Checked = true;
						intervalMessageRadioButton_CheckedChanged(this, System.EventArgs.Empty);
						// The list is cleared again after the radio handler runs, so it holds only
						// the interval added below.
						clearButton_Click(this, System.EventArgs.Empty);

						// An Interval1 of 0 adds no list entry.
						if (geminiOperationalConfigParameters.Interval1 != 0)
						{
							//interval 1
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval1 / (24 * 60)) );
							// The minutes left after whole days, floored into whole hours. For
							// example, 1590 minutes gives 1 day, then (1590-1440)/60 = 2.5, which
							// floors to 2 hours.
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval1 - daysNUD.Value * 24 * 60) / 60 ) );
							// Whatever is left becomes the minutes: 1590 - 1440 - 120 = 30. The
							// days, hours and minutes boxes must all be set before addButton_Click
							// reads them.
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval1 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							// addButton_Click is what adds an entry, and it takes its values from
							// the days, hours and minutes boxes just set. This is why the same
							// three boxes are reused for each entry.
							this.addButton_Click(this, System.EventArgs.Empty);
						}
					}
					else //specific times messaging
					{
						// UpdateFromDevice is true only while the Checked assignment runs, so any
						// handler fired by that change sees the flag set.
						UpdateFromDevice = true;
						// Checked is assigned only if the button is not already checked, so no
						// change event fires when nothing changes.
						if (this.timesOfDayMessageRadioButton.Checked == false)
						{
							this.timesOfDayMessageRadioButton.Checked = true;
						}
						UpdateFromDevice = false;
				
						// A stored 1440 (a full day) is shown as 0. This writes into the shared
						// parameter object, so later code reads the changed value. Unlike the
						// slots after it, the first time of day is always added, even when it is
						// 0.
						if (geminiOperationalConfigParameters.Interval1 == 1440)
							geminiOperationalConfigParameters.Interval1 = 0;
						// GMT_Calc2 takes the field by ref, so any change it makes is stored in
						// the parameter object and is what the days, hours and minutes split
						// reads.
						GMT_Calc2(ref geminiOperationalConfigParameters.Interval1);
						// The list is cleared after the mode switch and before the first add, so
						// earlier entries are never mixed with the device's times.
						clearButton_Click(this, System.EventArgs.Empty);

						//interval 1
						daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval1 / (24 * 60)) );
						hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval1 - daysNUD.Value * 24 * 60) / 60 ) );
						minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval1 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
						this.addButton_Click(this, System.EventArgs.Empty);

						// Slots 2 to 12 are added only when not 0. For each one, 1440 is first
						// turned to 0 and the value is passed through GMT_Calc2, as for Interval1.
						if (geminiOperationalConfigParameters.Interval2 != 0)
						{
							//interval 2
							if (geminiOperationalConfigParameters.Interval2 == 1440)
								geminiOperationalConfigParameters.Interval2 = 0;
							// Because the field is passed by ref, the stored Interval2 is replaced
							// by whatever GMT_Calc2 leaves in it. Reading the device parameters a
							// second time would see the converted value.
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval2);

							// The same days, hours and minutes split as for Interval1. The values
							// go into the same three boxes, which addButton_Click reads.
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval2 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval2 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval2 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );

							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 3 follows the same pattern: skipped when 0, 1440 turned to 0,
						// passed through GMT_Calc2, split, then added.
						if (geminiOperationalConfigParameters.Interval3 != 0)
						{
							//interval 3
							if (geminiOperationalConfigParameters.Interval3 == 1440)
								geminiOperationalConfigParameters.Interval3 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval3);
							
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval3 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval3 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval3 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 4 follows the same pattern as slot 2.
						if (geminiOperationalConfigParameters.Interval4 != 0)
						{
							//interval 4
							if (geminiOperationalConfigParameters.Interval4 == 1440)
								geminiOperationalConfigParameters.Interval4 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval4);
							
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval4 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval4 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval4 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 5 follows the same pattern as slot 2.
						if (geminiOperationalConfigParameters.Interval5 != 0)
						{
							//interval 5
							if (geminiOperationalConfigParameters.Interval5 == 1440)
								geminiOperationalConfigParameters.Interval5 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval5);
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval5 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval5 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval5 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 6 follows the same pattern as slot 2.
						if (geminiOperationalConfigParameters.Interval6 != 0)
						{
							//interval 6
							if (geminiOperationalConfigParameters.Interval6 == 1440)
								geminiOperationalConfigParameters.Interval6 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval6);
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval6 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval6 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval6 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 7 follows the same pattern as slot 2.
						if (geminiOperationalConfigParameters.Interval7 != 0)
						{
							//interval 7
							if (geminiOperationalConfigParameters.Interval7 == 1440)
								geminiOperationalConfigParameters.Interval7 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval7);
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval7 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval7 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval7 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 8 follows the same pattern as slot 2.
						if (geminiOperationalConfigParameters.Interval8 != 0)
						{
							//interval 8
							if (geminiOperationalConfigParameters.Interval8 == 1440)
								geminiOperationalConfigParameters.Interval8 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval8);
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval8 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval8 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval8 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 9 follows the same pattern as slot 2.
						if (geminiOperationalConfigParameters.Interval9 != 0)
						{
							//interval 9
							if (geminiOperationalConfigParameters.Interval9 == 1440)
								geminiOperationalConfigParameters.Interval9 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval9);
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval9 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval9 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval9 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 10 follows the same pattern as slot 2.
						if (geminiOperationalConfigParameters.Interval10 != 0)
						{
							//interval 10
							if (geminiOperationalConfigParameters.Interval10 == 1440)
								geminiOperationalConfigParameters.Interval10 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval10);
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval10 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval10 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval10 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 11 follows the same pattern as slot 2.
						if (geminiOperationalConfigParameters.Interval11 != 0)
						{
							//interval 11
							if (geminiOperationalConfigParameters.Interval11 == 1440)
								geminiOperationalConfigParameters.Interval11 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval11);
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval11 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval11 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval11 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}

						// Slot 12 follows the same pattern as slot 2. Once this block ends, the
						// list holds at most twelve entries.
						if (geminiOperationalConfigParameters.Interval12 != 0)
						{
							//interval 12
							if (geminiOperationalConfigParameters.Interval12 == 1440)
								geminiOperationalConfigParameters.Interval12 = 0;
							GMT_Calc2(ref geminiOperationalConfigParameters.Interval12);
							daysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval12 / (24 * 60)) );
							hoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.Interval12 - daysNUD.Value * 24 * 60) / 60 ) );
							minsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval12 - (daysNUD.Value * 24 * 60) - (hoursNUD.Value * 60) ) );
							this.addButton_Click(this, System.EventArgs.Empty);
						}
					}

					//In motion rate
					//keep in motion timer within range of possible delivery settings 
					if (geminiMotionCOLParameters.InMotionInterval != 0)
					{
						// Only in timed mode is the in-motion interval compared with Interval1. In
						// times-of-day mode it is shown unchanged.
						if((geminiOperationalConfigParameters.Channel_Interval & 0x80) == 0)
						{
							// Because && binds tighter than ||, this reads as (InMotion <=
							// Interval1 and Interval1 >= 35) or Interval1 < 35. So the device
							// value is kept when Interval1 is under 35. For example, Interval1 =
							// 60 with InMotion = 90 falls to the else branch and shows 60 minutes,
							// which is 1 hour.
							if(geminiMotionCOLParameters.InMotionInterval <= geminiOperationalConfigParameters.Interval1 && geminiOperationalConfigParameters.Interval1 >= 35 || geminiOperationalConfigParameters.Interval1 < 35)
							{
								inMotionIntervalDaysNUD.Value = Math.Floor( Convert.ToDecimal(geminiMotionCOLParameters.InMotionInterval / (24 * 60)) );
								inMotionIntervalHoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiMotionCOLParameters.InMotionInterval - inMotionIntervalDaysNUD.Value * 24 * 60) / 60) );
								inMotionIntervalMinsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiMotionCOLParameters.InMotionInterval - (inMotionIntervalDaysNUD.Value * 24 * 60) - (inMotionIntervalHoursNUD.Value * 60)) );
							}
							else
							{
								// The displayed in-motion interval is capped at Interval1, in
								// days, hours and minutes. The device's in-motion value is not
								// shown.
								inMotionIntervalDaysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval1 / (24 * 60)) );
								inMotionIntervalHoursNUD.Value = Math.Floor( Convert.ToDecimal( ( (decimal)geminiOperationalConfigParameters.Interval1 - inMotionIntervalDaysNUD.Value * 24 * 60) / 60) );
								inMotionIntervalMinsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.Interval1 - (inMotionIntervalDaysNUD.Value * 24 * 60) - (inMotionIntervalHoursNUD.Value * 60)) );
							}
						}
						else
						{
							// In times-of-day mode the device's in-motion interval is split and
							// shown without a cap.
							inMotionIntervalDaysNUD.Value = Math.Floor( Convert.ToDecimal(geminiMotionCOLParameters.InMotionInterval / (24 * 60)) );
							inMotionIntervalHoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiMotionCOLParameters.InMotionInterval - inMotionIntervalDaysNUD.Value * 24 * 60) / 60) );
							inMotionIntervalMinsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiMotionCOLParameters.InMotionInterval - (inMotionIntervalDaysNUD.Value * 24 * 60) - (inMotionIntervalHoursNUD.Value * 60)) );
						}
					}
				}
				else if ((geminiMotionCOLParameters.MotionBitFlags & 0x03) == 1) //change of location device
				{
					this.changeOfLocationModeRadioButton.Checked = true;
					changeOfLocationModeRadioButton_Click(this, System.EventArgs.Empty);
				}
				else if((geminiMotionCOLParameters.MotionBitFlags & 0x03) == 2 || (geminiMotionCOLParameters.MotionBitFlags & 0x03) == 3) //relocation device
				{
					this.relocationModeRadioButton.Checked = true;
					relocationModeRadioButton_Click(this, System.EventArgs.Empty);
					// Mode 2 leaves the at-rest message unchecked and mode 3 checks it.
					if((geminiMotionCOLParameters.MotionBitFlags & 0x03) == 2)
						this.relocationAtRestMessageCheckBox.Checked = false;
					else
						this.relocationAtRestMessageCheckBox.Checked = true;
				}

				// This covers the same three modes as the branches above (1, 2 and 3). It runs
				// after the mode's radio handler, so these values land on controls that handler
				// has set up.
				if((geminiMotionCOLParameters.MotionBitFlags & 0x03) == 1 || (geminiMotionCOLParameters.MotionBitFlags & 0x03) == 2 || (geminiMotionCOLParameters.MotionBitFlags & 0x03) == 3)
				{
					// The controls below are assigned between turnOFFButtonInterrupts and
					// turnONButtonInterrupts.
					turnOFFButtonInterrupts();
					// The combo box goes back to its first entry before the raw COLSquareSize is
					// written into the box beside it.
					this.insideSquareDistanceComboBox.SelectedIndex = 0;
					this.insideSquareDistanceNUD.Value = Convert.ToDecimal(geminiMotionCOLParameters.COLSquareSize);
					//in colsol timer
					if (geminiMotionCOLParameters.InCOLSOLVInterval != 0)
					{
						insideCOLIntervalEnabledCheckBox.Checked = true;
						this.intervalInsideCOLDaysNUD.Value = Math.Floor( Convert.ToDecimal(geminiMotionCOLParameters.InCOLSOLVInterval / (24 * 60)) );
						// No Convert here. The decimal cast alone gives the floored hours, for
						// example 200 minutes gives 0 days, 3 hours, 20 minutes.
						this.intervalInsideCOLHoursNUD.Value = Math.Floor( ((decimal)geminiMotionCOLParameters.InCOLSOLVInterval - intervalInsideCOLDaysNUD.Value * 24 * 60) / 60 );
						this.intervalInsideCOLMinsNUD.Value = Math.Floor( (decimal)geminiMotionCOLParameters.InCOLSOLVInterval - intervalInsideCOLDaysNUD.Value * 24 * 60 - intervalInsideCOLHoursNUD.Value * 60 );
					}
					else
						this.insideCOLIntervalEnabledCheckBox.Checked = false;
					
					//out colsol timer
					if (geminiOperationalConfigParameters.Interval1 == 0)
					{
						outsideCOLAtRestIntervalCheckBox.Checked = false;
					}
					else
					{
						outsideCOLAtRestIntervalCheckBox.Checked = true;
						this.intervalOutsideCOLAtRestDaysNUD.Value = Math.Floor( Convert.ToDecimal(geminiOperationalConfigParameters.Interval1 / (24 * 60)) );
						this.intervalOutsideCOLAtRestHoursNUD.Value = Math.Floor( ((decimal)geminiOperationalConfigParameters.Interval1 - intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60) / 60 );
						this.intervalOutsideCOLAtRestMinsNUD.Value = Math.Floor( (decimal)geminiOperationalConfigParameters.Interval1 - intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60 - intervalOutsideCOLAtRestHoursNUD.Value * 60 );
					}
					// The same vibration sensor, attack and decay fields as the standard motion
					// branch fill, so they hold device values in every mode except mode 0 without
					// motion messaging.
					myGemFormVibSensorMotion = Convert.ToString((geminiMotionCOLParameters.MotionBitFlags & 0x7C) / 4);
					myGemFormVibMotion = Convert.ToDecimal(geminiMotionCOLParameters.Attack);
					myGemFormLackingVibMotion = Convert.ToDecimal(geminiMotionCOLParameters.Decay);

					myGemFormVibMotion = Convert.ToDecimal(geminiMotionCOLParameters.Attack);
					myGemFormLackingVibMotion = Convert.ToDecimal(geminiMotionCOLParameters.Decay);
				
					// The device's high-priority transmit count is shown as a plain number.
					numberOfHighPriorityMessagesNUD.Value = Convert.ToDecimal(geminiMotionCOLParameters.TXTimesHighPriority);
				
					// InCOLSOVInterval is always split and shown, even when 0. It is a different
					// field from InCOLSOLVInterval above.
					COLDeterminationIntervalDaysNUD.Value = Math.Floor( Convert.ToDecimal(geminiMotionCOLParameters.InCOLSOVInterval / (24 * 60)) );
					COLDeterminationIntervalHoursNUD.Value = Math.Floor( ((decimal)geminiMotionCOLParameters.InCOLSOVInterval - COLDeterminationIntervalDaysNUD.Value * 24 * 60) / 60 );
					COLDeterminationIntervalMinsNUD.Value = Math.Floor( (decimal)geminiMotionCOLParameters.InCOLSOVInterval - COLDeterminationIntervalDaysNUD.Value * 24 * 60 - COLDeterminationIntervalHoursNUD.Value * 60 );

					// The outside, in-motion interval comes from the same InMotionInterval as the
					// standard mode's in-motion boxes.
					intervalOutsideCOLInMotionDaysNUD.Value = Math.Floor( Convert.ToDecimal(geminiMotionCOLParameters.InMotionInterval / (24 * 60)) );
					intervalOutsideCOLInMotionHoursNUD.Value = Math.Floor( ((decimal)geminiMotionCOLParameters.InMotionInterval - intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60) / 60 );
					intervalOutsideCOLInMotionMinsNUD.Value = Math.Floor( (decimal)geminiMotionCOLParameters.InMotionInterval - intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60 - intervalOutsideCOLInMotionHoursNUD.Value * 60 );
					
					turnONButtonInterrupts();
					// loadOrReset is cleared before the handler call below.
					loadOrReset = false;
					// The handler is called directly after the boxes are filled, so it works on
					// the loaded in-motion values.
					intervalOutsideCOLInMotion_NUD(this, System.EventArgs.Empty);
					// The message box is shown, brought to the front and redrawn, and then the
					// thread sleeps 100 ms. This runs on the UI thread, so the form does not
					// respond during the pause.
					newMessageMessBox.Show();
					newMessageMessBox.Activate();
					newMessageMessBox.Refresh();
					Thread.Sleep(100);
				}

				//Input1 contact
				if((geminiOperationalConfigParameters.Input1Setup & 0x03) != 0 || (geminiOperationalConfigParameters.Input1Setup & 0x40) > 0 || (geminiOperationalConfigParameters.Input1Setup & 0x08) > 0 || (geminiOperationalConfigParameters.Input1Setup & 0x20) > 0)
				{
					// The low two bits pick the edge: 1 means closes, 2 means opens, 3 means both.
					// Bit 0x04 picks the second message option in the combo box.
					if((geminiOperationalConfigParameters.Input1Setup & 0x03) > 0)
					{
						input1ChangeState_EnabledCheckBox.Checked = true;
						if((geminiOperationalConfigParameters.Input1Setup & 0x04) > 0)
							input1SendMessage_ComboBox.SelectedIndex = 1;
						else
							input1SendMessage_ComboBox.SelectedIndex = 0;
						if((geminiOperationalConfigParameters.Input1Setup & 0x03) == 0x03)
						{
							this.input1BothRadioButton.Checked = true;
							input1BothRadioButton_Click(this, System.EventArgs.Empty);
						}
						else if ((geminiOperationalConfigParameters.Input1Setup & 0x03) == 0x02)
						{
							input1OpensRadioButton.Checked = true;
							// Opens and closes share one Click handler. Both radio buttons call it
							// after setting their own Checked.
							input1OpensClosesRadioButton_Click(this, System.EventArgs.Empty);
						}
						else if ((geminiOperationalConfigParameters.Input1Setup & 0x03) == 0x01)
						{
							input1ClosesRadioButton.Checked = true;
							input1OpensClosesRadioButton_Click(this, System.EventArgs.Empty);
						}
					}

					// Bit 0x40 turns on the interval while not normal, and bit 0x80 picks opened
					// over closed. The interval boxes are shared with Input2, so if both inputs
					// use it, Input2's write wins.
					if((geminiOperationalConfigParameters.Input1Setup & 0x40) > 0)
					{
						input1Interval_EnabledCheckBox.Checked = true;
						// ContactNotNormalInterval is split with the same days, hours and minutes
						// steps as the other durations.
						inputIntervalDaysNUD.Value = Convert.ToDecimal( geminiOperationalConfigParameters.ContactNotNormalInterval / (24 * 60) );
						inputIntervalHoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.ContactNotNormalInterval - inputIntervalDaysNUD.Value * 24 * 60) / 60 ) );
						inputIntervalMinsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.ContactNotNormalInterval - inputIntervalDaysNUD.Value * 24 * 60 - inputIntervalHoursNUD.Value * 60 ) );

						if((geminiOperationalConfigParameters.Input1Setup & 0x80) > 0)
							input1IntervalOpenedRadioButton.Checked = true;
						else
							input1IntervalClosedRadioButton.Checked = true;
					}
					else
						input1Interval_EnabledCheckBox.Checked = false;

					// Bit 0x08 turns on accumulation. Bit 0x10 is the opened or closed choice,
					// which accumulate and count share.
					if((geminiOperationalConfigParameters.Input1Setup & 0x08) > 0)
					{
						accumulateInput1CheckBox.Checked = true;
						if((geminiOperationalConfigParameters.Input1Setup & 0x10) > 0)
							accumulateCountInput1OpenedRadioButton.Checked = true;
						else
							accumulateCountInput1ClosedRadioButton.Checked = true;
						// Modulo values are in 10-minute ticks, so dividing by 6 gives hours. For
						// example, 48 ticks gives 8 hours.
						input1AccumHoursNUD.Value = Convert.ToDecimal( geminiAccumCountParameters.Contact1AccumModulo / 6 ); //10 minute ticks to hours
					}
					else
						accumulateInput1CheckBox.Checked = false;
				
					// Bit 0x20 turns on counting. It sets the same opened or closed radio pair as
					// accumulation, from the same bit 0x10.
					if((geminiOperationalConfigParameters.Input1Setup & 0x20) > 0)
					{
						countInput1CheckBox.Checked = true;
						if((geminiOperationalConfigParameters.Input1Setup & 0x10) > 0)
							accumulateCountInput1OpenedRadioButton.Checked = true;
						else
							accumulateCountInput1ClosedRadioButton.Checked = true;
						// A count modulo of 255 is shown as 0 and written back as 0 in the shared
						// parameters.
						if(geminiAccumCountParameters.Contact1CountModulo == 255)
							geminiAccumCountParameters.Contact1CountModulo = 0;
						input1CountEventsNUD.Value = Convert.ToDecimal( geminiAccumCountParameters.Contact1CountModulo );
					}
					else
						countInput1CheckBox.Checked = false;

					// When the input has neither accumulate nor count on, the accumulate and count
					// report box is unchecked here.
					if((geminiOperationalConfigParameters.Input1Setup & 0x20) <= 0 && (geminiOperationalConfigParameters.Input1Setup & 0x08) <= 0 )
						accumCountMessageIntervalCheckBox.Checked = false;
				}
				else
				{
					// No Input1 option bit is set, so all of its check boxes are cleared.
					input1ChangeState_EnabledCheckBox.Checked = false;
					input1Interval_EnabledCheckBox.Checked = false;
					accumulateInput1CheckBox.Checked = false;
					countInput1CheckBox.Checked = false;
				}

				//Input2 contact
				if((geminiOperationalConfigParameters.Input2Setup & 0x03) != 0 || (geminiOperationalConfigParameters.Input2Setup & 0x40) > 0 || (geminiOperationalConfigParameters.Input2Setup & 0x08) > 0 || (geminiOperationalConfigParameters.Input2Setup & 0x20) > 0)
				{
					// Input2 is decoded with the same bit layout as Input1, from Input2Setup, into
					// the Input2 controls.
					if((geminiOperationalConfigParameters.Input2Setup & 0x03) > 0)
					{
						input2ChangeState_EnabledCheckBox.Checked = true;
						if((geminiOperationalConfigParameters.Input2Setup & 0x04) > 0)
							input2SendMessage_ComboBox.SelectedIndex = 1;
						else
							input2SendMessage_ComboBox.SelectedIndex = 0;
						if((geminiOperationalConfigParameters.Input2Setup & 0x03) == 0x03)
						{
							this.input2BothRadioButton.Checked = true;
							input2BothRadioButton_Click(this, System.EventArgs.Empty);
						}
						else if ((geminiOperationalConfigParameters.Input2Setup & 0x03) == 0x02)
						{
							input2OpensRadioButton.Checked = true;
							input2OpensClosesRadioButton_Click(this, System.EventArgs.Empty);
						}
						else if ((geminiOperationalConfigParameters.Input2Setup & 0x03) == 0x01)
						{
							input2ClosesRadioButton.Checked = true;
							input2OpensClosesRadioButton_Click(this, System.EventArgs.Empty);
						}
					}

					// Interval bit 0x40 for Input2 writes the same shared interval boxes as
					// Input1, here with Math.Floor around the whole days.
					if((geminiOperationalConfigParameters.Input2Setup & 0x40) > 0)
					{
						input2Interval_EnabledCheckBox.Checked = true;
						inputIntervalDaysNUD.Value = Math.Floor( Convert.ToDecimal( geminiOperationalConfigParameters.ContactNotNormalInterval / (24 * 60) ) );
						inputIntervalHoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.ContactNotNormalInterval - inputIntervalDaysNUD.Value * 24 * 60) / 60 ) );
						inputIntervalMinsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.ContactNotNormalInterval - inputIntervalDaysNUD.Value * 24 * 60 - inputIntervalHoursNUD.Value * 60 ) );

						if((geminiOperationalConfigParameters.Input2Setup & 0x80) > 0)
							input2IntervalOpenedRadioButton.Checked = true;
						else
							input2IntervalClosedRadioButton.Checked = true;
					}
					else
						input2Interval_EnabledCheckBox.Checked = false;

					if((geminiOperationalConfigParameters.Input2Setup & 0x08) > 0)
					{
						accumulateInput2CheckBox.Checked = true;
						if((geminiOperationalConfigParameters.Input2Setup & 0x10) > 0)
							accumulateCountInput2OpenedRadioButton.Checked = true;
						else
							accumulateCountInput2ClosedRadioButton.Checked = true;
						// Again 10-minute ticks divided by 6 give hours.
						input2AccumHoursNUD.Value = Convert.ToDecimal( geminiAccumCountParameters.Contact2AccumModulo / 6 ); //10 minute ticks to hours
					}
					else
						accumulateInput2CheckBox.Checked = false;
				
					if((geminiOperationalConfigParameters.Input2Setup & 0x20) > 0)
					{
						countInput2CheckBox.Checked = true;
						if((geminiOperationalConfigParameters.Input2Setup & 0x10) > 0)
							accumulateCountInput2OpenedRadioButton.Checked = true;
						else
							accumulateCountInput2ClosedRadioButton.Checked = true;
						// As for Input1, a count modulo of 255 is shown and stored as 0.
						if(geminiAccumCountParameters.Contact2CountModulo == 255)
							geminiAccumCountParameters.Contact2CountModulo = 0;
						input2CountEventsNUD.Value = Convert.ToDecimal( geminiAccumCountParameters.Contact2CountModulo );
					}
					else
						countInput2CheckBox.Checked = false;

					// This can uncheck the report box even after Input1 left it alone. The
					// AccumTXRate block below decides its final state.
					if((geminiOperationalConfigParameters.Input2Setup & 0x20) <= 0 && (geminiOperationalConfigParameters.Input2Setup & 0x08) <= 0 )
						accumCountMessageIntervalCheckBox.Checked = false;
				}
				else
				{
					// No Input2 option bit is set, so all of its check boxes are cleared.
					input2ChangeState_EnabledCheckBox.Checked = false;
					input2Interval_EnabledCheckBox.Checked = false;
					accumulateInput2CheckBox.Checked = false;
					countInput2CheckBox.Checked = false;
				}
			
				//Accumulated vibration
				if((geminiOperationalConfigParameters.Channel_Interval & 0x20) != 0)
				{
					this.accumulateCountVibrationCheckBox.Checked = true;
					this.vibrationAccumHoursNUD.Value = Convert.ToDecimal( geminiAccumCountParameters.VibrationAccumModulo / 6 ); //10 minute ticks to hours
				}
				else
				{
					this.accumulateCountVibrationCheckBox.Checked = false;
				}

				//Accumulative report interval
				if(geminiAccumCountParameters.AccumTXRate > 0 && geminiAccumCountParameters.AccumTXRate != 65535)
				{
					accumCountMessageIntervalCheckBox.Checked = true;
					// AccumTXRate is split into days, hours and minutes. For example, 2000 gives 1
					// day, 9 hours, 20 minutes.
					accumulateCountDaysNUD.Value = Convert.ToDecimal( geminiAccumCountParameters.AccumTXRate / (24 * 60) );
					accumulateCountHoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiAccumCountParameters.AccumTXRate - accumulateCountDaysNUD.Value * 24 * 60) / 60 ) );
					accumulateCountMinsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiAccumCountParameters.AccumTXRate - accumulateCountDaysNUD.Value * 24 * 60 - accumulateCountHoursNUD.Value * 60 ) );
				}
				else
				{
					accumCountMessageIntervalCheckBox.Checked = false;
				}

				//Initial Delay Before Reporting Begins
				delayToStartDaysNUD.Value = Convert.ToDecimal( geminiOperationalConfigParameters.DelayToStart / (24 * 60) );
				delayToStartHoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiOperationalConfigParameters.DelayToStart - delayToStartDaysNUD.Value * 24 * 60) / 60 ) );
				delayToStartMinsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiOperationalConfigParameters.DelayToStart - delayToStartDaysNUD.Value * 24 * 60 - delayToStartHoursNUD.Value * 60 ) );

				//Battery Replacement Recommended
				if(geminiMotionCOLParameters.ReplaceBatteryInterval > 0)
				{
					replaceBatteryIntervalCheckBox.Checked = true;
					// The same days, hours and minutes split as the other durations.
					replaceBatteryIntervalDaysNUD.Value = Convert.ToDecimal( geminiMotionCOLParameters.ReplaceBatteryInterval / (24 * 60) );
					replaceBatteryIntervalHoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiMotionCOLParameters.ReplaceBatteryInterval - replaceBatteryIntervalDaysNUD.Value * 24 * 60) / 60 ) );
					replaceBatteryIntervalMinsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiMotionCOLParameters.ReplaceBatteryInterval - replaceBatteryIntervalDaysNUD.Value * 24 * 60 - replaceBatteryIntervalHoursNUD.Value * 60 ) );
				}
				else
				{
					replaceBatteryIntervalCheckBox.Checked = false;
				}

				//Configuration Summary Reporting
				if(geminiMotionCOLParameters.StatisticsInterval > 0)
				{
					statisticsIntervalCheckBox.Checked = true;
					statisticsIntervalDaysNUD.Value = Convert.ToDecimal( geminiMotionCOLParameters.StatisticsInterval / (24 * 60) );
					statisticsIntervalHoursNUD.Value = Math.Floor( Convert.ToDecimal( ((decimal)geminiMotionCOLParameters.StatisticsInterval - statisticsIntervalDaysNUD.Value * 24 * 60) / 60 ) );
					statisticsIntervalMinsNUD.Value = Math.Floor( Convert.ToDecimal( (decimal)geminiMotionCOLParameters.StatisticsInterval - statisticsIntervalDaysNUD.Value * 24 * 60 - statisticsIntervalHoursNUD.Value * 60 ) );
				}
				else
				{
					statisticsIntervalCheckBox.Checked = false;
				}

				//Unit turned on message
				if((geminiOperationalConfigParameters.Channel_Interval & 0x10) == 0)
				{
					unitTurnedOnEnabledCheckBox.Checked = false;
				}
				else
				{
					unitTurnedOnEnabledCheckBox.Checked = true;
				}
			}
			catch(Exception msg)
			{
				// The caught exception's message and source are shown, and loading stops. Controls
				// assigned before the exception keep their new values.
				MessageBox.Show("Invalid Parameters Value " + msg.Message + " " + msg.Source.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}

			// This runs after the try and after the catch, so the first tab is selected again at
			// the end.
			mainTabControl.SelectedIndex = 0;
		}
        #endregion //Private Functions -------------------------------------------------------
	}

}
