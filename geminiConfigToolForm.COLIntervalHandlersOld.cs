/*
 * Keeps four day/hour/minute NumericUpDown groups on the form consistent with each other: the
 * message interval inside the Change of Location area, the At Rest and In Motion intervals outside
 * it, and the Position Check interval. Each interval handler first detaches the ValueChanged
 * handlers of all twelve controls. It then adjusts the edited group's hour and minute limits and
 * its minimum, converts every group to total minutes, and clamps any child interval that exceeds
 * its parent by copying the parent's fields. The mode of operation decides whether In Motion is
 * bound by inside COL alone or also by At Rest. A separate radio-button handler lays out the
 * message interval panel and seeds it with a 12-hour entry.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Management;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : Form
    {
        /// <summary>
        /// event handler for intervalInsideCOL NUDs: 
        ///     Rules: 
        ///         1.  The Interval inside Cop should NOT be LESS than 35 mins 
        ///             (to make room for the Cop/ REP/ LBM/ LOC messages which take about 35 mins to send in-total)
        ///         2.  The Interval inside Cop is be the parent-time used to determine 
        ///             the max-values of all other interval parameters.
        ///             Any NUD value above the max is invalid and should get changed to the max value.
        /// </summary>
        private void intervalInsideCOL_NUD_old(object sender, EventArgs e)
        {
            // Gathers one line per clamp performed below; the message box is shown only if at
            // least one line was appended and loadOrReset is false.
            StringBuilder theErrMsgs = new StringBuilder("");
            // All twelve ValueChanged subscriptions are removed before any Value or Maximum is
            // written, so the writes below do not re-enter these interval handlers and set off a
            // chain of further clamps. Removing a delegate that is not subscribed is a no-op in
            // C#.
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
            // Any exception in this block is swallowed, and control still reaches the
            // re-subscription below. One example is the ArgumentOutOfRangeException a
            // NumericUpDown throws when Value is set outside Minimum..Maximum.
            try
            {
                // Hour and minute limits are recomputed only when the days control raised the
                // event; edits to the hours or minutes keep whatever limits are current.
                if (sender.Equals(this.intervalInsideCOLDaysNUD))
                {
                    // From 45 days upward, hours and minutes are locked at 0, so the longest
                    // inside-COL interval is exactly 45d 0h 0m (64800 minutes). Lowering Maximum
                    // below the current Value makes WinForms lower that Value to the new Maximum.
                    if (this.intervalInsideCOLDaysNUD.Value >= 45)
                    {
                        // The decimal(int[]) constructor takes the raw low, mid, high and flags
                        // words of a decimal. With only the low word set, this is simply the
                        // integer 0; the else branch builds 23 and 59 the same way.
                        this.intervalInsideCOLHoursNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                        this.intervalInsideCOLMinsNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                    }
                    else
                    {
                        // Below 45 days the normal 23-hour and 59-minute limits return, so
                        // dropping from 45 back to 44 days lets hours and minutes be edited again.
                        this.intervalInsideCOLHoursNUD.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
                        this.intervalInsideCOLMinsNUD.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
                    }
                }
                // The 35-minute floor applies only when days and hours are both zero. For example,
                // 0d 0h 10m becomes 0d 0h 35m, while 0d 1h 0m is left alone.
                if ((this.intervalInsideCOLDaysNUD.Value == 0) && (this.intervalInsideCOLHoursNUD.Value == 0) && (this.intervalInsideCOLMinsNUD.Value < 35))
                {
                    this.intervalInsideCOLMinsNUD.Value = 35;
                }
                //check once more
                decimal intervalOutsideCOLInMotionNUD = (intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60) + (intervalOutsideCOLInMotionHoursNUD.Value * 60) + (intervalOutsideCOLInMotionMinsNUD.Value);
                // Each group is reduced to total minutes as days*1440 + hours*60 + minutes. For
                // example, 1d 2h 30m gives 1440 + 120 + 30 = 1590; the In Motion total just above
                // is computed the same way.
                decimal intervalOutsideCOLAtRestNUD = (intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60) + (intervalOutsideCOLAtRestHoursNUD.Value * 60) + (intervalOutsideCOLAtRestMinsNUD.Value);
                decimal COLDeterminationIntervalNUD = (COLDeterminationIntervalDaysNUD.Value * 24 * 60) + (COLDeterminationIntervalHoursNUD.Value * 60) + (COLDeterminationIntervalMinsNUD.Value);
                decimal intervalInsideCOLNUD = (intervalInsideCOLDaysNUD.Value * 24 * 60) + (intervalInsideCOLHoursNUD.Value * 60) + (intervalInsideCOLMinsNUD.Value);
                // A zero total is compared as 1440 minutes, one day. Only the local value is
                // replaced; the controls keep their fields, so a clamp still copies the parent's
                // displayed day, hour and minute values.
                if (intervalOutsideCOLAtRestNUD == 0)
                {
                    intervalOutsideCOLAtRestNUD = 1440;
                }
                if (intervalInsideCOLNUD == 0)
                {
                    intervalInsideCOLNUD = 1440;
                }

                // In Reduced mode, In Motion is bounded only by the inside-COL interval, and At
                // Rest is not consulted.
                if (modeOfOperation == Mode_Of_Operation.Reduced)
                {
                    if (intervalOutsideCOLInMotionNUD > intervalInsideCOLNUD)
                    {
                        theErrMsgs.AppendLine("It is invalid to have the In Motion Interval larger than the Message Interval inside Change of Location Area");
                        // The clamp copies days, hours and minutes field by field rather than
                        // writing a total, so the child ends up showing exactly the parent's
                        // breakdown.
                        this.intervalOutsideCOLInMotionDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                        // The child's hours or minutes Maximum may still be 0 from an earlier days
                        // value, and writing a nonzero hour or minute then would throw. The limits
                        // are therefore reopened to 23 and 59 before the copy. For example, In
                        // Motion 2d (locked) against inside COL 1d 6h 0m gets days 1, then its
                        // limits are raised, then hours 6.
                        if ((this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 && this.intervalInsideCOLHoursNUD.Value > 0)
                            || (this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0 && this.intervalInsideCOLMinsNUD.Value > 0))
                        {
                            this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                            this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                        }
                        this.intervalOutsideCOLInMotionHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                        this.intervalOutsideCOLInMotionMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                    }
                }
                if (modeOfOperation == Mode_Of_Operation.Theft)
                {
                    // In Theft mode, In Motion is clamped to the smaller of its two parents, At
                    // Rest and inside COL. Like the sibling handlers this uses >, so an In Motion
                    // value equal to a parent is kept.
                    if ((intervalOutsideCOLInMotionNUD > intervalOutsideCOLAtRestNUD) || (intervalOutsideCOLInMotionNUD > intervalInsideCOLNUD))
                    {
                        // The shorter parent wins. If At Rest is strictly shorter, its fields are
                        // copied; if the two parents are equal or inside COL is shorter, the else
                        // branch copies inside COL. For example, In Motion 180, At Rest 120 and
                        // inside COL 240 minutes yield In Motion 0d 2h 0m.
                        if (intervalOutsideCOLAtRestNUD < intervalInsideCOLNUD)
                        {
                            theErrMsgs.AppendLine("It is invalid to have the In Motion Interval larger than the At Rest Interval");
                            this.intervalOutsideCOLInMotionDaysNUD.Value = intervalOutsideCOLAtRestDaysNUD.Value;
                            // Reopens the In Motion sub-field limits when At Rest has nonzero
                            // hours or minutes to copy, the same guard as in the Reduced branch.
                            if ((this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 && this.intervalOutsideCOLAtRestHoursNUD.Value > 0) 
                                || (this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0 && this.intervalOutsideCOLAtRestMinsNUD.Value > 0))
                            {
                                this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                            }
                            this.intervalOutsideCOLInMotionHoursNUD.Value = intervalOutsideCOLAtRestHoursNUD.Value;
                            this.intervalOutsideCOLInMotionMinsNUD.Value = intervalOutsideCOLAtRestMinsNUD.Value;
                        }
                        else
                        {
                            // Reached when inside COL is the smaller or equal parent, so In Motion
                            // takes the inside-COL fields even if At Rest was the one exceeded.
                            theErrMsgs.AppendLine("It is invalid to have the In Motion Interval larger than the Message Interval inside Change of Location Area");
                            this.intervalOutsideCOLInMotionDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                            if ((this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 && this.intervalInsideCOLHoursNUD.Value > 0) 
                                || (this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0 && this.intervalInsideCOLMinsNUD.Value > 0))
                            {
                                this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                            }
                            this.intervalOutsideCOLInMotionHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                            this.intervalOutsideCOLInMotionMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                        }
                    }
                }
                // Position Check is bounded by inside COL in every mode, and this check runs after
                // the In Motion clamps. For example, Position Check 2d (2880 minutes) against
                // inside COL 1d 12h (2160 minutes) becomes 1d 12h 0m.
                if (COLDeterminationIntervalNUD > intervalInsideCOLNUD)
                {
                    theErrMsgs.AppendLine("It is invalid to have the Position Check Interval larger than the Message Interval inside Change of Location Area");
                    this.COLDeterminationIntervalDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                    if ((this.COLDeterminationIntervalHoursNUD.Maximum == 0 && this.intervalInsideCOLHoursNUD.Value > 0) 
                        || (this.COLDeterminationIntervalMinsNUD.Maximum == 0 && this.intervalInsideCOLMinsNUD.Value > 0))
                    {
                        this.COLDeterminationIntervalHoursNUD.Maximum = 23;
                        this.COLDeterminationIntervalMinsNUD.Maximum = 59;
                    }
                    // Hours and minutes are copied only after the limits were possibly reopened
                    // above, so a nonzero inside-COL hour can be written.
                    this.COLDeterminationIntervalHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                    this.COLDeterminationIntervalMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                }

                // During a load or reset the clamps still take effect silently. Otherwise,
                // newMessageMessBox is hidden and the form repainted with Refresh before the modal
                // MessageBox blocks the UI thread.
                if ((!loadOrReset) && (theErrMsgs.ToString() != ""))
                {
                    this.newMessageMessBox.Hide();
                    this.Refresh();
                    MessageBox.Show(theErrMsgs.ToString());
                }

            }
            catch (Exception)
            {
            }
            // Here the twelve subscriptions are restored whatever loadOrReset holds. The At Rest
            // and In Motion handlers below restore them only when loadOrReset is false.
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
        /// event handler for intervalMessageRadioButton: 
        ///     Loads a new Message Interval
        /// </summary>
        private void intervalMessageRadioButton_CheckedChanged_old(object sender, EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking; only the transition to checked
            // does anything.
            if (this.intervalMessageRadioButton.Checked)
            {
                // Turning Sorted off keeps list entries in the order they are added. The days
                // controls are shown and the hour and minute controls enabled, so all three fields
                // can be edited.
                this.timeIntervalListBox.Sorted = false;
                this.daysNUD.Visible = true;
                this.minsNUD.Enabled = true;
                this.hoursNUD.Enabled = true;
                this.daysLabel.Visible = true;
                this.hoursLabel.Enabled = true;
                this.minsLabel.Enabled = true;
                // The layout is chained. The list is 259 pixels wide and one item plus 18 pixels
                // tall; the remove button sits 6 pixels below it, level with daysNUD; the clear
                // button sits 6 pixels to its right; and the group box ends 10 pixels below the
                // buttons. Changing the list height moves all of them.
                this.timeIntervalListBox.Size = new Size(259, 18 + this.timeIntervalListBox.ItemHeight);
                this.removeButton.Location = new Point(this.daysNUD.Location.X, this.timeIntervalListBox.Location.Y + this.timeIntervalListBox.Size.Height + 6);
                this.clearButton.Location = new Point(this.removeButton.Location.X + this.removeButton.Size.Width + 6, this.removeButton.Location.Y);
                this.messageIntervalGroupBox.Size = new Size(284, this.removeButton.Location.Y + this.removeButton.Size.Height + 10);
                this.messageIntervalGroupBox.Text = "Interval";
                this.messageListBox.Text = "Add Message Interval to enable Location messages";
                // After the layout, GMT_ModeChanged runs and timeIntervalArrayIndex is reset to 0.
                // The clear handler is then invoked directly with this form as sender, before any
                // new entry is added.
                GMT_ModeChanged();
                timeIntervalArrayIndex = 0;
                clearButton_Click(this, EventArgs.Empty);
                // The three NUDs are set to 0 days, 12 hours and 0 minutes before addButton_Click
                // is invoked, so that call sees a 12-hour interval.
                this.daysNUD.Value = 0;
                this.hoursNUD.Value = 12;
                this.minsNUD.Value = 0;
                addButton_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// event handler for intervalOutsideCOLAtRest NUDs: 
        ///     Rules: 
        ///         1.  The At Rest Interval should NOT be LESS than 35 mins.
        ///         2.  The In Motion and Position Check intervals may not be larger than their parent intervals;
        ///             any value above the max is invalid and gets changed to the max value.
        /// </summary>
        private void intervalOutsideCOLAtRest_NUD_old(object sender, EventArgs e)
        {
            // Follows the same collect-then-show pattern as the inside-COL handler, with At Rest
            // as the edited group.
            StringBuilder theErrMsgs = new StringBuilder("");
            // Detaches the same twelve subscriptions, including this handler's own counterpart, so
            // the clamps below cannot trigger one another.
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
                // At Rest gets the same 45-day lock on its hour and minute fields as inside COL.
                // At 45d it is forced to 45d 0h 0m, while 44d still allows up to 44d 23h 59m.
                if (sender.Equals(this.intervalOutsideCOLAtRestDaysNUD))
                {
                    if (this.intervalOutsideCOLAtRestDaysNUD.Value >= 45)
                    {
                        this.intervalOutsideCOLAtRestHoursNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                        this.intervalOutsideCOLAtRestMinsNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                    }
                    else
                    {
                        this.intervalOutsideCOLAtRestHoursNUD.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
                        this.intervalOutsideCOLAtRestMinsNUD.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
                    }
                }
                // At Rest has its own 35-minute floor, again only when its days and hours are both
                // zero.
                if ((this.intervalOutsideCOLAtRestDaysNUD.Value == 0) && (this.intervalOutsideCOLAtRestHoursNUD.Value == 0) && (this.intervalOutsideCOLAtRestMinsNUD.Value < 35))
                {
                    this.intervalOutsideCOLAtRestMinsNUD.Value = 35;
                }
                //check once more
                decimal intervalOutsideCOLInMotionNUD = (intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60) + (intervalOutsideCOLInMotionHoursNUD.Value * 60) + (intervalOutsideCOLInMotionMinsNUD.Value);
                // Totals use the same days*1440 + hours*60 + minutes conversion; At Rest was
                // possibly just raised to 35 minutes above, and the total reflects that.
                decimal intervalOutsideCOLAtRestNUD = (intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60) + (intervalOutsideCOLAtRestHoursNUD.Value * 60) + (intervalOutsideCOLAtRestMinsNUD.Value);
                decimal COLDeterminationIntervalNUD = (COLDeterminationIntervalDaysNUD.Value * 24 * 60) + (COLDeterminationIntervalHoursNUD.Value * 60) + (COLDeterminationIntervalMinsNUD.Value);
                decimal intervalInsideCOLNUD = (intervalInsideCOLDaysNUD.Value * 24 * 60) + (intervalInsideCOLHoursNUD.Value * 60) + (intervalInsideCOLMinsNUD.Value);
                if (intervalOutsideCOLAtRestNUD == 0)
                {
                    intervalOutsideCOLAtRestNUD = 1440;
                }
                if (intervalInsideCOLNUD == 0)
                {
                    intervalInsideCOLNUD = 1440;
                }

                // Only the Theft-mode rule for In Motion is applied in this handler. In Reduced
                // mode an At Rest change leaves In Motion as it is.
                if (modeOfOperation == Mode_Of_Operation.Theft)
                {
                    if ((intervalOutsideCOLInMotionNUD > intervalOutsideCOLAtRestNUD) || (intervalOutsideCOLInMotionNUD > intervalInsideCOLNUD))
                    {
                        // For example, At Rest lowered to 0d 1h 0m (60 minutes), with In Motion at
                        // 90 and inside COL at 120, copies 0d 1h 0m into In Motion.
                        if (intervalOutsideCOLAtRestNUD < intervalInsideCOLNUD)
                        {
                            theErrMsgs.AppendLine("It is invalid to have the In Motion Interval larger than the At Rest Interval");
                            this.intervalOutsideCOLInMotionDaysNUD.Value = intervalOutsideCOLAtRestDaysNUD.Value;
                            if ((this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 && this.intervalOutsideCOLAtRestHoursNUD.Value > 0) 
                                || (this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0 && this.intervalOutsideCOLAtRestMinsNUD.Value > 0))
                            {
                                this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                            }
                            this.intervalOutsideCOLInMotionHoursNUD.Value = intervalOutsideCOLAtRestHoursNUD.Value;
                            this.intervalOutsideCOLInMotionMinsNUD.Value = intervalOutsideCOLAtRestMinsNUD.Value;
                        }
                        else
                        {
                            // When inside COL is the smaller or equal parent, In Motion takes the
                            // inside-COL fields even though the change came from At Rest.
                            theErrMsgs.AppendLine("It is invalid to have the In Motion Interval larger than the Message Interval inside Change of Location Area");
                            this.intervalOutsideCOLInMotionDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                            if ((this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 && this.intervalInsideCOLHoursNUD.Value > 0) 
                                || (this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0 && this.intervalInsideCOLMinsNUD.Value > 0))
                            {
                                this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                            }
                            this.intervalOutsideCOLInMotionHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                            this.intervalOutsideCOLInMotionMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                        }
                    }
                }
                // Position Check is checked against inside COL here too, though At Rest is not its
                // parent. Any excess over inside COL is therefore corrected on this event as well.
                if (COLDeterminationIntervalNUD > intervalInsideCOLNUD)
                {
                    theErrMsgs.AppendLine("It is invalid to have the Position Check Interval larger than the Message Interval inside Change of Location Area");
                    this.COLDeterminationIntervalDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                    if ((this.COLDeterminationIntervalHoursNUD.Maximum == 0 && this.intervalInsideCOLHoursNUD.Value > 0) 
                        || (this.COLDeterminationIntervalMinsNUD.Maximum == 0 && this.intervalInsideCOLMinsNUD.Value > 0))
                    {
                        this.COLDeterminationIntervalHoursNUD.Maximum = 23;
                        this.COLDeterminationIntervalMinsNUD.Maximum = 59;
                    }
                    this.COLDeterminationIntervalHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                    this.COLDeterminationIntervalMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                }

                // The same rule as the other handlers: silent during a load or reset, otherwise
                // newMessageMessBox is hidden and the form repainted before the message box.
                if ((!loadOrReset) && (theErrMsgs.ToString() != ""))
                {
                    this.newMessageMessBox.Hide();
                    this.Refresh();
                    MessageBox.Show(theErrMsgs.ToString());
                }


            }
            catch (Exception)
            {
            }

            // Subscriptions are restored only when loadOrReset is false. During a load or reset,
            // all twelve ValueChanged handlers stay detached after this call returns.
            if (!loadOrReset)
            {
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
        }
       
        /// <summary>
        /// event handler for intervalOutsideCOLInMotion NUDs: 
        ///     Rules: 
        ///         Each NUD value can be no larger than the value in the corresponding intervalInsideCOL NUD.
        ///         Any NUD value above the max is invalid and should get changed to the max value.
        /// </summary>
        private void intervalOutsideCOLInMotion_NUD_old(object sender, EventArgs e)
        {
            // Follows the same pattern once more, with In Motion as the edited group and both of
            // its parents checked.
            StringBuilder theErrMsgs = new StringBuilder("");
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
                // In Motion locks its hour and minute fields from 1 day upward rather than 45, so
                // any In Motion value of a day or more is a whole number of days.
                if (sender.Equals(this.intervalOutsideCOLInMotionDaysNUD))
                {
                    if (this.intervalOutsideCOLInMotionDaysNUD.Value >= 1)
                    {
                        this.intervalOutsideCOLInMotionHoursNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                        this.intervalOutsideCOLInMotionMinsNUD.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
                    }
                    else
                    {
                        this.intervalOutsideCOLInMotionHoursNUD.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
                        this.intervalOutsideCOLInMotionMinsNUD.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
                    }
                }
                // The In Motion floor is 5 minutes rather than 35. For example, 0d 0h 2m becomes
                // 0d 0h 5m, while 0d 0h 7m is kept.
                if ((this.intervalOutsideCOLInMotionDaysNUD.Value == 0) && (this.intervalOutsideCOLInMotionHoursNUD.Value == 0) && (this.intervalOutsideCOLInMotionMinsNUD.Value < 5))
                {
                    this.intervalOutsideCOLInMotionMinsNUD.Value = 5;
                }
                //check once more
                decimal intervalOutsideCOLInMotionNUD = (intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60) + (intervalOutsideCOLInMotionHoursNUD.Value * 60) + (intervalOutsideCOLInMotionMinsNUD.Value);
                // The In Motion total above already includes any 5-minute floor applied just
                // before it.
                decimal intervalOutsideCOLAtRestNUD = (intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60) + (intervalOutsideCOLAtRestHoursNUD.Value * 60) + (intervalOutsideCOLAtRestMinsNUD.Value);
                decimal COLDeterminationIntervalNUD = (COLDeterminationIntervalDaysNUD.Value * 24 * 60) + (COLDeterminationIntervalHoursNUD.Value * 60) + (COLDeterminationIntervalMinsNUD.Value);
                decimal intervalInsideCOLNUD = (intervalInsideCOLDaysNUD.Value * 24 * 60) + (intervalInsideCOLHoursNUD.Value * 60) + (intervalInsideCOLMinsNUD.Value);
                if (intervalOutsideCOLAtRestNUD == 0)
                {
                    intervalOutsideCOLAtRestNUD = 1440;
                }
                if (intervalInsideCOLNUD == 0)
                {
                    intervalInsideCOLNUD = 1440;
                }

                // In Reduced mode, an edited In Motion is capped at inside COL. For example, 0d
                // 20h 0m (1200 minutes) against inside COL 0d 12h 0m (720 minutes) becomes 0d 12h
                // 0m, with a message.
                if (modeOfOperation == Mode_Of_Operation.Reduced)
                {
                    if (intervalOutsideCOLInMotionNUD > intervalInsideCOLNUD)
                    {
                        theErrMsgs.AppendLine("It is invalid to have the In Motion Interval larger than the Message Interval inside Change of Location Area");
                        this.intervalOutsideCOLInMotionDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                        // For example, if In Motion was 1d, its hours Maximum is 0. After its days
                        // are set to inside COL's 0, that limit is still 0, so it is raised before
                        // inside COL's 12 hours are written.
                        if ((this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 && this.intervalInsideCOLHoursNUD.Value > 0) 
                            || (this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0 && this.intervalInsideCOLMinsNUD.Value > 0))
                        {
                            this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                            this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                        }
                        this.intervalOutsideCOLInMotionHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                        this.intervalOutsideCOLInMotionMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                    }
                }
                if (modeOfOperation == Mode_Of_Operation.Theft)
                {
                    // In Theft mode, the edited In Motion must not exceed either At Rest or inside
                    // COL, whichever is shorter.
                    if ((intervalOutsideCOLInMotionNUD > intervalOutsideCOLAtRestNUD) || (intervalOutsideCOLInMotionNUD > intervalInsideCOLNUD))
                    {
                        // Ties between the two parents go to the else branch, which copies inside
                        // COL. For example, In Motion 300, At Rest 240 and inside COL 240 minutes
                        // copy inside COL's fields.
                        if (intervalOutsideCOLAtRestNUD < intervalInsideCOLNUD)
                        {
                            theErrMsgs.AppendLine("It is invalid to have the In Motion Interval larger than the At Rest Interval");
                            this.intervalOutsideCOLInMotionDaysNUD.Value = intervalOutsideCOLAtRestDaysNUD.Value;
                            if ((this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 && this.intervalOutsideCOLAtRestHoursNUD.Value > 0) 
                                || (this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0 && this.intervalOutsideCOLAtRestMinsNUD.Value > 0))
                            {
                                this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                            }
                            this.intervalOutsideCOLInMotionHoursNUD.Value = intervalOutsideCOLAtRestHoursNUD.Value;
                            this.intervalOutsideCOLInMotionMinsNUD.Value = intervalOutsideCOLAtRestMinsNUD.Value;
                        }
                        else
                        {
                            theErrMsgs.AppendLine("It is invalid to have the In Motion Interval larger than the Message Interval inside Change of Location Area");
                            this.intervalOutsideCOLInMotionDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                            if ((this.intervalOutsideCOLInMotionHoursNUD.Maximum == 0 && this.intervalInsideCOLHoursNUD.Value > 0) 
                                || (this.intervalOutsideCOLInMotionMinsNUD.Maximum == 0 && this.intervalInsideCOLMinsNUD.Value > 0))
                            {
                                this.intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                this.intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                            }
                            this.intervalOutsideCOLInMotionHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                            this.intervalOutsideCOLInMotionMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                        }
                    }
                }
                // Position Check is validated on every In Motion change as well, independently of
                // the mode.
                if (COLDeterminationIntervalNUD > intervalInsideCOLNUD)
                {
                    theErrMsgs.AppendLine("It is invalid to have the Position Check Interval larger than the Message Interval inside Change of Location Area");
                    this.COLDeterminationIntervalDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                    if ((this.COLDeterminationIntervalHoursNUD.Maximum == 0 && this.intervalInsideCOLHoursNUD.Value > 0) 
                        || (this.COLDeterminationIntervalMinsNUD.Maximum == 0 && this.intervalInsideCOLMinsNUD.Value > 0))
                    {
                        this.COLDeterminationIntervalHoursNUD.Maximum = 23;
                        this.COLDeterminationIntervalMinsNUD.Maximum = 59;
                    }
                    this.COLDeterminationIntervalHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                    this.COLDeterminationIntervalMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                }

                // As before, the combined clamp messages are suppressed while loadOrReset is true.
                if ((!loadOrReset) && (theErrMsgs.ToString() != ""))
                {
                    this.newMessageMessBox.Hide();
                    this.Refresh();
                    MessageBox.Show(theErrMsgs.ToString());
                }

            }
            catch (Exception)
            {
            }
            // As in the At Rest handler, subscriptions come back only outside a load or reset;
            // otherwise all twelve stay detached.
            if (!loadOrReset)
            {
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
        }
    }
}
