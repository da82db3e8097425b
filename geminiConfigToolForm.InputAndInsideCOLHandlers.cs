/*
 * Event handlers on a Windows Forms configuration form keep groups of day, hour and minute
 * NumericUpDown boxes consistent with each other, and convert an inside-COL distance between
 * meters, yards, kilometers and miles. Each interval handler first detaches the ValueChanged
 * handlers of the boxes it is about to write. It then compares totals in minutes, corrects boxes
 * in place and reattaches the handlers, so its own writes never re-enter the checks. The distance
 * handlers share the insideCOLSquare* fields and previousUnits: the value handlers fill all four
 * unit fields from the box, and the unit handler reads them back to refill the box under new
 * limits. The last handler switches the message-interval controls to interval entry and re-seeds
 * them through the form's own button handlers.
 */
using System;
using System.Drawing;
using System.Text;
using System.Management;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : Form
    {
        /// <summary>
        /// Keeps the undesired-state interval (the input day/hour/minute boxes) at 5 minutes or
        /// more. In the motion and location modes it also keeps that interval no longer than the
        /// matching in-motion interval; on a violation it shows a message and copies the in-motion
        /// days, hours and minutes over.
        /// </summary>
        private void inputInterval_NUD(object sender, EventArgs e)
        {
            // All three boxes share this handler, and every Maximum or Value write below can raise
            // ValueChanged, so the handler is detached first to stop it from re-entering itself.
            this.inputIntervalDaysNUD.ValueChanged -= inputInterval_NUD;
            this.inputIntervalHoursNUD.ValueChanged -= inputInterval_NUD;
            this.inputIntervalMinsNUD.ValueChanged -= inputInterval_NUD;

            UInt16 inputInterval, maxAllowedInterval;

            if (sender.Equals(this.inputIntervalDaysNUD))
            {
                // At 45 days the hours and minutes maxima drop to 0, which also pulls any current
                // hours and minutes down to 0. This caps the total at 45 × 1440 = 64800 minutes,
                // inside the UInt16 range that Convert.ToUInt16 below needs; 44 days 23:59 gives
                // 64799. The maxima only change when the days box raised the event.
                if (this.inputIntervalDaysNUD.Value >= 45)
                {
                    this.inputIntervalHoursNUD.Maximum = 0;
                    this.inputIntervalMinsNUD.Maximum = 0;
                }
                else
                {
                    this.inputIntervalHoursNUD.Maximum = 23;
                    this.inputIntervalMinsNUD.Maximum = 59;
                }
            }
            // A total under 5 minutes is raised to the floor, so 0d 0h 2m becomes 0d 0h 5m.
            if (this.inputIntervalDaysNUD.Value == 0 && this.inputIntervalHoursNUD.Value == 0 && this.inputIntervalMinsNUD.Value < 5)
            {
                this.inputIntervalMinsNUD.Value = 5;
            }
            
            if (this.wMotionReportingRadioButton.Checked)
            {
		// Totals are in minutes: 1 day 2 hours 30 minutes gives 1440 + 120 + 30 = 1590.
		inputInterval = Convert.ToUInt16((this.inputIntervalDaysNUD.Value * 60 * 24) + (this.inputIntervalHoursNUD.Value * 60) + this.inputIntervalMinsNUD.Value);
		maxAllowedInterval = Convert.ToUInt16((this.inMotionIntervalDaysNUD.Value * 60 * 24) + (this.inMotionIntervalHoursNUD.Value * 60) + this.inMotionIntervalMinsNUD.Value);

                // Only a strictly larger input interval is rejected; equal totals are allowed.
                if (inputInterval > maxAllowedInterval)
                {
                    MessageBox.Show("It is invalid to have the Undesired State Interval greater than the In Motion interval");
                    // The copied days are below 45, so hours and minutes get their full range.
                    this.inputIntervalHoursNUD.Maximum = 23;
                    this.inputIntervalMinsNUD.Maximum = 59;
                    this.inputIntervalDaysNUD.Value = this.inMotionIntervalDaysNUD.Value;
                    this.inputIntervalHoursNUD.Value = this.inMotionIntervalHoursNUD.Value;
                    this.inputIntervalMinsNUD.Value = this.inMotionIntervalMinsNUD.Value;
                }
            }

            if (relocationModeRadioButton.Checked || changeOfLocationModeRadioButton.Checked)
            {
                // The total is recomputed from the boxes because the branch above may already have
                // changed them.
                inputInterval = Convert.ToUInt16((this.inputIntervalDaysNUD.Value * 60 * 24) + (this.inputIntervalHoursNUD.Value * 60) + this.inputIntervalMinsNUD.Value);
                maxAllowedInterval = Convert.ToUInt16((this.intervalOutsideCOLInMotionDaysNUD.Value * 60 * 24) + (this.intervalOutsideCOLInMotionHoursNUD.Value * 60) + this.intervalOutsideCOLInMotionMinsNUD.Value);

                if (inputInterval > maxAllowedInterval)
                {
                    MessageBox.Show("It is invalid to have the Undesired State Interval greater than the In Motion interval");
                    // The maxima are raised before the copy because assigning a Value above a
                    // NumericUpDown's Maximum throws, and an earlier 45-day entry may have left
                    // them at 0.
                    this.inputIntervalHoursNUD.Maximum = 23;
                    this.inputIntervalMinsNUD.Maximum = 59;
                    this.inputIntervalDaysNUD.Value = this.intervalOutsideCOLInMotionDaysNUD.Value;
                    this.inputIntervalHoursNUD.Value = this.intervalOutsideCOLInMotionHoursNUD.Value;
                    this.inputIntervalMinsNUD.Value = this.intervalOutsideCOLInMotionMinsNUD.Value;
                }
            }
            // The handler is attached again only here, so writing the in-motion values back does
            // not run this method again on a half-copied total.
            this.inputIntervalDaysNUD.ValueChanged += inputInterval_NUD;
            this.inputIntervalHoursNUD.ValueChanged += inputInterval_NUD;
            this.inputIntervalMinsNUD.ValueChanged += inputInterval_NUD;
        }
        
        /// <summary>
        /// Ties the inside-COL interval panel to the checkbox. When the box is turned off, the
        /// three boxes go back to 1 day 0 hours 0 minutes with intervalInsideCOL_NUD detached, so
        /// the reset runs none of its cross-checks against the other intervals and shows none of
        /// its messages.
        /// </summary>
        private void insideCOLIntervalEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.insideCOLIntervalNumericPanel.Enabled = this.insideCOLIntervalEnabledCheckBox.Checked;
            if (!this.insideCOLIntervalNumericPanel.Enabled)
            {
                this.intervalInsideCOLDaysNUD.ValueChanged -= this.intervalInsideCOL_NUD;
                this.intervalInsideCOLHoursNUD.ValueChanged -= this.intervalInsideCOL_NUD;
                this.intervalInsideCOLMinsNUD.ValueChanged -= this.intervalInsideCOL_NUD;
                // Any exception from these writes is swallowed, and the handler is reattached
                // afterwards either way.
                try
                {
                    // Days go back below 45, so hours and minutes get their 23 and 59 limits back.
                    this.intervalInsideCOLHoursNUD.Maximum = 23;
                    this.intervalInsideCOLMinsNUD.Maximum = 59;
                    this.intervalInsideCOLDaysNUD.Value = 1;
                    this.intervalInsideCOLHoursNUD.Value = 0;
                    this.intervalInsideCOLMinsNUD.Value = 0;
                }
                catch (Exception )
                {

                }
                this.intervalInsideCOLDaysNUD.ValueChanged += this.intervalInsideCOL_NUD;
                this.intervalInsideCOLHoursNUD.ValueChanged += this.intervalInsideCOL_NUD;
                this.intervalInsideCOLMinsNUD.ValueChanged += this.intervalInsideCOL_NUD;
            }
        }

        /// <summary>
        /// Refills insideSquareDistanceNUD in the newly chosen unit from the stored
        /// insideCOLSquare* value, and sets that unit's limits, step and decimal places. Every
        /// unit's limits describe the same 200 to 65535 meter span: 65535 / 0.9144 floors to 71669
        /// yards, 200 / 0.9144 = 218.7 rounds up to 219 yards, and 0.2 and 65.535 are those meters
        /// in kilometers.
        /// </summary>
        private void insideSquareMetersFeetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "meters")
            {
                // Coming from yards, Minimum is set before Value while Maximum is still the yards
                // limit of 71669, which is above any meter value. A stored meter value under 200
                // is first raised to 200, and rounding up keeps the result at or above the
                // minimum; for example 219 yards = 200.25 m shows as 201.
                if (this.previousUnits == "yards")
                {
                    this.insideSquareDistanceNUD.Minimum = 200;
                    if (this.insideCOLSquareMeters < 200)
                    {
                        this.insideCOLSquareMeters = 200;
                    }
                    this.insideSquareDistanceNUD.Value = Convert.ToDecimal(Math.Ceiling(this.insideCOLSquareMeters));
                    this.insideSquareDistanceNUD.Maximum = 65535;
                }
                else
                {
                    // From the other units the box may hold a small number, so Maximum is raised
                    // before Value to admit up to 65535. Minimum becomes 200 only afterwards,
                    // because raising Minimum above the current Value would push Value up to it.
                    this.insideSquareDistanceNUD.Maximum = 65535;
                    insideSquareDistanceNUD.Value = Convert.ToDecimal(Math.Floor(this.insideCOLSquareMeters));
                    this.insideSquareDistanceNUD.Minimum = 200;
                }
		this.insideSquareDistanceNUD.Increment = 1;
                this.insideSquareDistanceNUD.DecimalPlaces = 0;
                this.previousUnits = this.insideSquareDistanceComboBox.SelectedItem.ToString();

            }
            else if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "yards")
            {
                // The yards limits are set Maximum first, then Value, then Minimum. Rounding down
                // keeps a converted maximum inside the limit: 65535 m / 0.9144 = 71669.29 shows as
                // 71669.
                this.insideSquareDistanceNUD.Maximum = 71669;
                insideSquareDistanceNUD.Value = Convert.ToDecimal(Math.Floor(this.insideCOLSquareYards));
                this.insideSquareDistanceNUD.Minimum = 219;
                this.insideSquareDistanceNUD.DecimalPlaces = 0;
                this.insideSquareDistanceNUD.Increment = 1;
                this.previousUnits = this.insideSquareDistanceComboBox.SelectedItem.ToString();
            }
            else if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "miles")
            {
                // Three decimals show thousandths of a mile. The stored miles are rounded up at
                // three decimals, so 200 m = 0.12427 mi shows as 0.125, the Minimum just set.
                this.insideSquareDistanceNUD.DecimalPlaces = 3;
                this.insideSquareDistanceNUD.Minimum = (decimal) 0.125;
                this.insideSquareDistanceNUD.Value = Convert.ToDecimal(Math.Ceiling(this.insideCOLSquareMiles * 1000) / 1000);
                // Maximum is assigned after Value, so a rounded-up 65535 m (40.7212 mi, shown as
                // 40.722) is pulled down to 40.721 when this line runs.
                this.insideSquareDistanceNUD.Maximum = (decimal) 40.721;
                // The step is one meter expressed in miles, 1 / 1609.344.
                this.insideSquareDistanceNUD.Increment = (decimal) 0.0006213712;
                this.previousUnits = this.insideSquareDistanceComboBox.SelectedItem.ToString();
            }
            else if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "kilometers")
            {
                this.insideSquareDistanceNUD.DecimalPlaces = 3;
                // From meters or yards, Minimum 0.2 is set before Value and Maximum after it.
                // Rounding up keeps, for example, 219 yards / 1093.613 = 0.20025 km at 0.201
                // rather than below the minimum.
                if (this.previousUnits == "meters" || this.previousUnits == "yards")
                {
                    this.insideSquareDistanceNUD.Minimum = (decimal)0.2;
                    this.insideSquareDistanceNUD.Value = Convert.ToDecimal(Math.Ceiling(this.insideCOLSquareKilometers * 1000) / 1000);
		    this.insideSquareDistanceNUD.Maximum = (decimal) 65.535;
                }
                else
                {
                    // From miles or kilometers, Maximum is raised to 65.535 first so a converted
                    // value above the old miles limit fits, and the value is rounded down.
                    this.insideSquareDistanceNUD.Maximum = (decimal)65.535;
                    this.insideSquareDistanceNUD.Value = Convert.ToDecimal(Math.Floor(this.insideCOLSquareKilometers * 1000) / 1000);
                    this.insideSquareDistanceNUD.Minimum = (decimal)0.2;
                }
                // A step of 0.001 km is one meter.
                this.insideSquareDistanceNUD.Increment = (decimal)0.001;
                this.previousUnits = this.insideSquareDistanceComboBox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Takes the box's number in the selected unit and derives the other three units from it;
        /// for example 1000 m gives 1093.61 yd, 1 km and 0.62137 mi. A later unit change can then
        /// refill the box from the matching field. The body is the same as
        /// insideSquareMetersFeetNUD_ValueChanged below.
        /// </summary>
        private void insideSquareMetersFeetNUD_Click(object sender, EventArgs e)
        {
            if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "meters")
            {
                this.insideCOLSquareMeters =  (double) this.insideSquareDistanceNUD.Value;
                this.insideCOLSquareYards = (double)this.insideSquareDistanceNUD.Value / 0.9144;
                this.insideCOLSquareKilometers = (double)this.insideSquareDistanceNUD.Value * 0.001;
                this.insideCOLSquareMiles = (double)this.insideSquareDistanceNUD.Value / 1609.344;
            }
            else if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "yards")
            {
                this.insideCOLSquareYards = (double)this.insideSquareDistanceNUD.Value;
                this.insideCOLSquareMeters = (double)this.insideSquareDistanceNUD.Value * 0.9144;
                // 1093.613 is yards per kilometer, 1000 / 0.9144.
                this.insideCOLSquareKilometers = (double)this.insideSquareDistanceNUD.Value / 1093.613;
                this.insideCOLSquareMiles = (double)this.insideSquareDistanceNUD.Value / 1760;
            }
            else if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "kilometers")
            {
                this.insideCOLSquareKilometers = (double) this.insideSquareDistanceNUD.Value;
                this.insideCOLSquareMeters = (double)this.insideSquareDistanceNUD.Value * 1000;
                this.insideCOLSquareYards = (double)this.insideSquareDistanceNUD.Value * 1093.613;
                this.insideCOLSquareMiles = (double)this.insideSquareDistanceNUD.Value / 1.609344;
            }
            else if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "miles")
            {
                this.insideCOLSquareMiles = (double) this.insideSquareDistanceNUD.Value;
                this.insideCOLSquareYards = (double)this.insideSquareDistanceNUD.Value * 1760;
                this.insideCOLSquareMeters = (double)this.insideSquareDistanceNUD.Value * 1609.344;
                this.insideCOLSquareKilometers = (double)this.insideSquareDistanceNUD.Value * 1.609344;
            }
        }

        /// <summary>
        /// Does the same conversion as the click handler. It reads the unit from the combo box at
        /// the moment it runs, so a call made while the unit handler is refilling the box converts
        /// the rounded figure already in the new unit.
        /// </summary>
        private void insideSquareMetersFeetNUD_ValueChanged(object sender, EventArgs e)
        {
            if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "meters")
            {
                this.insideCOLSquareMeters = (double)this.insideSquareDistanceNUD.Value;
                this.insideCOLSquareYards = (double)this.insideSquareDistanceNUD.Value / 0.9144;
                this.insideCOLSquareKilometers = (double)this.insideSquareDistanceNUD.Value * 0.001;
                this.insideCOLSquareMiles = (double)this.insideSquareDistanceNUD.Value / 1609.344;
            }
            else if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "yards")
            {
                this.insideCOLSquareYards = (double)this.insideSquareDistanceNUD.Value;
                this.insideCOLSquareMeters = (double)this.insideSquareDistanceNUD.Value * 0.9144;
                this.insideCOLSquareKilometers = (double)this.insideSquareDistanceNUD.Value / 1093.613;
                this.insideCOLSquareMiles = (double)this.insideSquareDistanceNUD.Value / 1760;
            }
            else if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "kilometers")
            {
                this.insideCOLSquareKilometers = (double)this.insideSquareDistanceNUD.Value;
                this.insideCOLSquareMeters = (double)this.insideSquareDistanceNUD.Value * 1000;
                this.insideCOLSquareYards = (double)this.insideSquareDistanceNUD.Value * 1093.613;
                this.insideCOLSquareMiles = (double)this.insideSquareDistanceNUD.Value / 1.609344;
            }
            else if (this.insideSquareDistanceComboBox.SelectedItem.ToString() == "miles")
            {
                this.insideCOLSquareMiles = (double)this.insideSquareDistanceNUD.Value;
                this.insideCOLSquareYards = (double)this.insideSquareDistanceNUD.Value * 1760;
                this.insideCOLSquareMeters = (double)this.insideSquareDistanceNUD.Value * 1609.344;
                this.insideCOLSquareKilometers = (double)this.insideSquareDistanceNUD.Value * 1.609344;
            }
        }

        /// <summary>
        /// Runs the cross-checks that depend on the inside-COL interval. It keeps that interval at
        /// 35 minutes or more, then pulls the outside in-motion and position check
        /// (COLDeterminationInterval) intervals down when they exceed it. In Theft mode it also
        /// lowers the in-motion interval when it is not below the enabled at-rest interval.
        /// Messages are collected into one text, and all four totals are saved in the last_COL_*
        /// fields at the end.
        /// </summary>
        private void intervalInsideCOL_NUD(object sender, EventArgs e)
        {
            StringBuilder messageBoxString = new StringBuilder("");

            // The handlers of all four interval groups are detached, even at-rest, which is only
            // read here, so no write below starts another group's checks part way through.
            this.intervalOutsideCOLInMotionDaysNUD.ValueChanged -= this.intervalOutsideCOLInMotion_NUD;
            this.intervalOutsideCOLInMotionHoursNUD.ValueChanged -= this.intervalOutsideCOLInMotion_NUD;
            this.intervalOutsideCOLInMotionMinsNUD.ValueChanged -= this.intervalOutsideCOLInMotion_NUD;
            this.intervalInsideCOLDaysNUD.ValueChanged -= this.intervalInsideCOL_NUD;
            this.intervalInsideCOLHoursNUD.ValueChanged -= this.intervalInsideCOL_NUD;
            this.intervalInsideCOLMinsNUD.ValueChanged -= this.intervalInsideCOL_NUD;
            this.intervalOutsideCOLAtRestDaysNUD.ValueChanged -= this.intervalOutsideCOLAtRest_NUD;
            this.intervalOutsideCOLAtRestHoursNUD.ValueChanged -= this.intervalOutsideCOLAtRest_NUD;
            this.intervalOutsideCOLAtRestMinsNUD.ValueChanged -= this.intervalOutsideCOLAtRest_NUD;
            this.COLDeterminationIntervalDaysNUD.ValueChanged -= this.COLDeterminationInterval_NUD;
            this.COLDeterminationIntervalHoursNUD.ValueChanged -= this.COLDeterminationInterval_NUD;
            this.COLDeterminationIntervalMinsNUD.ValueChanged -= this.COLDeterminationInterval_NUD;

            try
            {
                decimal outsideMotionTime, outsideRestTime, checkOCLInterval, controlOCLInterval;

                if (sender.Equals(this.intervalInsideCOLDaysNUD))
                {
                    // As with the input interval, 45 days locks hours and minutes at 0, capping
                    // the total at 64800 minutes.
                    if (this.intervalInsideCOLDaysNUD.Value >= 45)
                    {
                        this.intervalInsideCOLHoursNUD.Maximum = 0;
                        this.intervalInsideCOLMinsNUD.Maximum = 0;
                    }
                    else
                    {
                        this.intervalInsideCOLHoursNUD.Maximum = 23;
                        this.intervalInsideCOLMinsNUD.Maximum = 59;
                    }
                }
                // The floor here is 35 minutes: 0d 0h 10m becomes 0d 0h 35m.
                if (this.intervalInsideCOLDaysNUD.Value == 0 && this.intervalInsideCOLHoursNUD.Value == 0 && this.intervalInsideCOLMinsNUD.Value < 35)
                {
                    this.intervalInsideCOLMinsNUD.Value = 35;
                }

                // All four intervals are compared as total minutes; for example 0d 6h 0m is 360.
                outsideMotionTime = this.intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60 + this.intervalOutsideCOLInMotionHoursNUD.Value * 60 + this.intervalOutsideCOLInMotionMinsNUD.Value;
                outsideRestTime = this.intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60 + this.intervalOutsideCOLAtRestHoursNUD.Value * 60 + this.intervalOutsideCOLAtRestMinsNUD.Value;
                checkOCLInterval = this.COLDeterminationIntervalDaysNUD.Value * 24 * 60 + this.COLDeterminationIntervalHoursNUD.Value * 60 + this.COLDeterminationIntervalMinsNUD.Value;
                controlOCLInterval = this.intervalInsideCOLDaysNUD.Value * 24 * 60 + this.intervalInsideCOLHoursNUD.Value * 60 + this.intervalInsideCOLMinsNUD.Value;
                // A zero inside total is compared as 1440 minutes, one day.
                if (controlOCLInterval == 0)
                {
                    controlOCLInterval = 1440;
                }

                // In Reduced mode the outside in-motion interval may not exceed the inside
                // interval; when it does, the inside days, hours and minutes are copied over.
                if (this.modeOfOperation == Mode_Of_Operation.Reduced && outsideMotionTime > controlOCLInterval)
                {
                    messageBoxString.AppendLine("It is invalid to have the In Motion Interval larger than the Message Interval inside Change of Location Area");
                    this.intervalOutsideCOLInMotionDaysNUD.Value = this.intervalInsideCOLDaysNUD.Value;
                    // Days are copied first. If the target hours or minutes Maximum is still 0
                    // from an earlier 45-day entry, it is raised to 23 and 59 so the copied hours
                    // and minutes can be assigned without an out-of-range exception.
                    if (this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 || this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0)
                    {
                        if (this.intervalInsideCOLDaysNUD.Value > 0 || this.intervalInsideCOLHoursNUD.Value > 0 || this.intervalInsideCOLMinsNUD.Value > 0)
                        {
                            this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                            this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                        }
                    }
                    this.intervalOutsideCOLInMotionHoursNUD.Value = this.intervalInsideCOLHoursNUD.Value;
                    this.intervalOutsideCOLInMotionMinsNUD.Value = this.intervalInsideCOLMinsNUD.Value;
                }
                // Theft mode applies two rules in turn: first below the at-rest interval, when the
                // at-rest checkbox is on, then no more than the inside interval.
                if (this.modeOfOperation == Mode_Of_Operation.Theft)
                {
                    if ((outsideMotionTime >= outsideRestTime && this.outsideCOLAtRestIntervalCheckBox.Checked) || outsideMotionTime > controlOCLInterval)
                    {
                        if (outsideMotionTime >= outsideRestTime && this.outsideCOLAtRestIntervalCheckBox.Checked)
                        {
                            messageBoxString.AppendLine("It is invalid to have the In Motion Interval greater than or equal to the At Rest Interval");

                            // The in-motion value is set one minute under at-rest and split back
                            // into fields. At rest 1440 becomes 1439, which gives floor(1439 /
                            // 1440) = 0 days, floor(1439 / 60) = 23 hours and 1439 − 1380 = 59
                            // minutes. A zero at-rest total stays at 0.
                            if (outsideRestTime > 0)
                            {
                                outsideRestTime--;
                            }
                            this.intervalOutsideCOLInMotionDaysNUD.Value = Math.Floor(outsideRestTime / 24 / 60);
                            if (this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 || this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0)
                            {
                                if (this.intervalOutsideCOLAtRestDaysNUD.Value > 0 || this.intervalOutsideCOLAtRestHoursNUD.Value > 0 || this.intervalOutsideCOLAtRestMinsNUD.Value > 0)
                                {
                                    this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                    this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                                }
                            }
                            this.intervalOutsideCOLInMotionHoursNUD.Value = Math.Floor((outsideRestTime - this.intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60) / 60);
                            this.intervalOutsideCOLInMotionMinsNUD.Value = Math.Floor(outsideRestTime - this.intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60 - this.intervalOutsideCOLInMotionHoursNUD.Value * 60);
                            outsideMotionTime = outsideRestTime;
                        }
                        // The inside-area limit is then checked on the value the at-rest rule left.
                        if (outsideMotionTime > controlOCLInterval)
                        {
                            messageBoxString.AppendLine("It is invalid to have the Outside In Motion Interval larger than the inside At Rest Message Interval inside Change of Location Area");
                            this.intervalOutsideCOLInMotionDaysNUD.Value = this.intervalInsideCOLDaysNUD.Value;
                            if (this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 || this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0)
                            {
                                if (this.intervalInsideCOLDaysNUD.Value > 0 || this.intervalInsideCOLHoursNUD.Value > 0 || this.intervalInsideCOLMinsNUD.Value > 0)
                                {
                                    this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                    this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                                }
                            }
                            this.intervalOutsideCOLInMotionHoursNUD.Value = this.intervalInsideCOLHoursNUD.Value;
                            this.intervalOutsideCOLInMotionMinsNUD.Value = this.intervalInsideCOLMinsNUD.Value;
                        }
                    }
                }
                // The position check interval is held to the inside interval in every mode, with
                // the same copy and raise-maxima steps.
                if (checkOCLInterval > controlOCLInterval)
                {
                    messageBoxString.AppendLine("It is invalid to have the Position Check Interval larger than the Message Interval inside Change of Location Area");
                    this.COLDeterminationIntervalDaysNUD.Value = this.intervalInsideCOLDaysNUD.Value;
                    if (this.COLDeterminationIntervalHoursNUD.Maximum == 0 || this.COLDeterminationIntervalMinsNUD.Maximum == 0)
                    {
                        if (this.intervalInsideCOLDaysNUD.Value > 0 || this.intervalInsideCOLHoursNUD.Value > 0 || this.intervalInsideCOLMinsNUD.Value > 0)
                        {
                            this.COLDeterminationIntervalHoursNUD.Maximum = 23;
                            this.COLDeterminationIntervalMinsNUD.Maximum = 59;
                        }
                    }
                    this.COLDeterminationIntervalHoursNUD.Value = this.intervalInsideCOLHoursNUD.Value;
                    this.COLDeterminationIntervalMinsNUD.Value = this.intervalInsideCOLMinsNUD.Value;
                }
                // The collected messages appear together in one box, and not at all while
                // loadOrReset is set. newMessageMessBox is hidden and the form repainted before
                // the modal box opens.
                if (!this.loadOrReset && messageBoxString.ToString() != "")
                {
                    this.newMessageMessBox.Hide();
                    this.Refresh();
                    MessageBox.Show(messageBoxString.ToString());
                }
            }
            catch (Exception )
            {

            }

            // These lines run outside the try, so the saved totals are whatever the boxes hold,
            // even if a correction above threw part way.
            this.last_COL_In_Motion_time_in_minutes = this.intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60 +
                              this.intervalOutsideCOLInMotionHoursNUD.Value * 60 +
                              this.intervalOutsideCOLInMotionMinsNUD.Value;
            this.last_COL_At_Rest_time_in_minutes = this.intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60 +
                              this.intervalOutsideCOLAtRestHoursNUD.Value * 60 +
                              this.intervalOutsideCOLAtRestMinsNUD.Value;
            this.last_COL_Determination_time_in_minutes = this.COLDeterminationIntervalDaysNUD.Value * 24 * 60 +
                              this.COLDeterminationIntervalHoursNUD.Value * 60 +
                              this.COLDeterminationIntervalMinsNUD.Value;
            this.last_COL_Interval_Inside_time_in_minutes = this.intervalInsideCOLDaysNUD.Value * 24 * 60 +
                              this.intervalInsideCOLHoursNUD.Value * 60 +
                              this.intervalInsideCOLMinsNUD.Value;

            // The handlers go back on only after every write, in the same four groups that were
            // detached at the start.
            this.intervalOutsideCOLInMotionDaysNUD.ValueChanged += this.intervalOutsideCOLInMotion_NUD;
            this.intervalOutsideCOLInMotionHoursNUD.ValueChanged += this.intervalOutsideCOLInMotion_NUD;
            this.intervalOutsideCOLInMotionMinsNUD.ValueChanged += this.intervalOutsideCOLInMotion_NUD;
            this.intervalInsideCOLDaysNUD.ValueChanged += this.intervalInsideCOL_NUD;
            this.intervalInsideCOLHoursNUD.ValueChanged += this.intervalInsideCOL_NUD;
            this.intervalInsideCOLMinsNUD.ValueChanged += this.intervalInsideCOL_NUD;
            this.intervalOutsideCOLAtRestDaysNUD.ValueChanged += this.intervalOutsideCOLAtRest_NUD;
            this.intervalOutsideCOLAtRestHoursNUD.ValueChanged += this.intervalOutsideCOLAtRest_NUD;
            this.intervalOutsideCOLAtRestMinsNUD.ValueChanged += this.intervalOutsideCOLAtRest_NUD;
            this.COLDeterminationIntervalDaysNUD.ValueChanged += this.COLDeterminationInterval_NUD;
            this.COLDeterminationIntervalHoursNUD.ValueChanged += this.COLDeterminationInterval_NUD;
            this.COLDeterminationIntervalMinsNUD.ValueChanged += this.COLDeterminationInterval_NUD;
        }

        /// <summary>
        /// When the interval radio button becomes checked, lays out the message-interval controls
        /// for interval entry and re-seeds them; nothing happens when it is unchecked.
        /// </summary>
        private void intervalMessageRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.intervalMessageRadioButton.Checked)
            {
                this.timeIntervalListBox.Sorted = false;
                this.daysNUD.Visible = true;

                this.minsNUD.Enabled = true;
                this.hoursNUD.Enabled = true;
                this.daysLabel.Visible = true;
                this.hoursLabel.Enabled = true;
                this.minsLabel.Enabled = true;

                // The list box is one item row plus 18 pixels high and reaches the add button's
                // right edge less 11. The remove and clear buttons sit 6 pixels below it and 6
                // pixels apart, and the group box is grown to enclose them.
                this.timeIntervalListBox.Size = new System.Drawing.Size(this.addButton.Location.X + this.addButton.Width - 11, 18 + this.timeIntervalListBox.ItemHeight);
                this.removeButton.Location = new System.Drawing.Point(
                    this.daysNUD.Location.X,
                    this.timeIntervalListBox.Location.Y + this.timeIntervalListBox.Size.Height + 6);
                this.clearButton.Location = new System.Drawing.Point(
                    this.removeButton.Location.X + this.removeButton.Size.Width + 6,
                    this.removeButton.Location.Y);
                this.messageIntervalGroupBox.Size = new System.Drawing.Size(this.addButton.Location.X + this.addButton.Width + 11, this.removeButton.Location.Y + this.removeButton.Size.Height + 10);
                this.messageIntervalGroupBox.Text = "Interval";
                this.messageListBox.Text = "Add Message Interval to enable Location messages";


                this.GMT_ModeChanged();

                // The index is reset and the clear handler is called before the add handler, so
                // the 0d 12h 0m location entry is added after the clear rather than erased by it.
                this.timeIntervalArrayIndex = 0;
                this.clearButton_Click(this, EventArgs.Empty);
                this.locationRadioButton.Checked = true;
                this.daysNUD.Value = 0;
                this.hoursNUD.Value = 12;
                this.minsNUD.Value = 0;
                this.addButton_Click(this, EventArgs.Empty);

                this.TimesOfDay_Panel.Visible = false;
                this.TimeOfDay_CB.Checked = false;
                // The handler is called directly because setting Checked to false raises
                // CheckedChanged only when the box was checked; this way it runs in both cases.
                this.TimeOfDay_CB_CheckedChanged(this, EventArgs.Empty);
            }
        }
    }
}
