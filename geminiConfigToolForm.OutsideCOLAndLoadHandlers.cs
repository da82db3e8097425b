/*
 * Keeps four groups of days, hours and minutes spinners consistent with one another: In Motion and
 * At Rest outside the Change of Location Area, the message interval inside it, and the Position
 * Check Interval. It also loads a saved configuration file into the form. Each interval handler
 * first detaches the ValueChanged handlers of all four groups. It then converts every group to
 * total minutes, rewrites any spinner that breaks a rule, and reattaches the handlers, so its own
 * writes never start another round. The rule messages a handler collects are shown only while
 * loadOrReset is false. The load handler holds loadOrReset true for its whole run and restores the
 * caller's value on every exit. It checks the file's marker byte, CRC and three parameter sections
 * before anything reaches updateParams.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Management;
using System.Text;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : Form
    {
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void intervalOutsideCOLAtRest_NUD(object sender, EventArgs e)
        {            
            // Handles a change in any At Rest spinner. It checks In Motion (Theft mode only) and
            // the Position Check Interval against the current totals and rewrites them where they
            // break a rule. It then applies the At Rest day lock and 35-minute floor and records
            // all four totals. The builder collects one line per correction so that a single
            // message box can show them all at the end.
            System.Text.StringBuilder devMessBuilder = new System.Text.StringBuilder("");

            // Every interval handler is detached before any spinner is written, so a correction
            // made here cannot run another handler in the middle of these checks.
            intervalOutsideCOLInMotionDaysNUD.ValueChanged -= new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionHoursNUD.ValueChanged -= new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionMinsNUD.ValueChanged -= new EventHandler(intervalOutsideCOLInMotion_NUD);

            intervalInsideCOLDaysNUD.ValueChanged -= new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged -= new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged -= new EventHandler(intervalInsideCOL_NUD);

            intervalOutsideCOLAtRestDaysNUD.ValueChanged -= new EventHandler(intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestHoursNUD.ValueChanged -= new EventHandler(intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestMinsNUD.ValueChanged -= new EventHandler(intervalOutsideCOLAtRest_NUD);

            COLDeterminationIntervalDaysNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);

            // Any exception thrown inside this block, for example a spinner value written outside
            // its Minimum or Maximum, lands in the empty catch. The remaining checks and the
            // message are then skipped, but the floor, the recorded totals and the reattachment
            // after the block still run.
            try
            {

                // Each group is folded into minutes as days × 1440 + hours × 60 + minutes. For
                // example, 1 day 2 hours 5 minutes gives 1440 + 120 + 5 = 1565.
                decimal inMotionIn_mins = intervalOutsideCOLInMotionDaysNUD.Value * 60 * 24 + intervalOutsideCOLInMotionHoursNUD.Value * 60 + intervalOutsideCOLInMotionMinsNUD.Value;
                decimal atRestIn_mins = intervalOutsideCOLAtRestDaysNUD.Value * 60 * 24 + intervalOutsideCOLAtRestHoursNUD.Value * 60 + intervalOutsideCOLAtRestMinsNUD.Value;
                decimal colDeterIn_mins = COLDeterminationIntervalDaysNUD.Value * 60 * 24 + COLDeterminationIntervalHoursNUD.Value * 60 + COLDeterminationIntervalMinsNUD.Value;
                decimal insideColIn_mins = intervalInsideCOLDaysNUD.Value * 60 * 24 + intervalInsideCOLHoursNUD.Value * 60 + intervalInsideCOLMinsNUD.Value;
                
                //read the checking to bring back to default 35 minutes
                if (atRestIn_mins == 0)
                {
                    // An all-zero At Rest is compared as 35 minutes, the same floor the spinners
                    // get after the checks. Only this local total changes here, not the spinners.
                    atRestIn_mins = 35; 
                }

                // In Theft mode In Motion must stay below At Rest while the At Rest checkbox is
                // ticked, and must not exceed the inside interval. In other modes only the
                // position check rule further down runs.
                if(modeOfOperation == Mode_Of_Operation.Theft)
                {
                    //Check 1: Inside cannot be bigger than in motion / at rest
                    if ((inMotionIn_mins >= atRestIn_mins && outsideCOLAtRestIntervalCheckBox.Checked == true) || (inMotionIn_mins > insideColIn_mins))
                    {
                        // Example: At Rest is 2 hours (120) and In Motion is 3 hours (180) with
                        // the box ticked. At Rest minus one is 119, which is written as 0 days, 1
                        // hour, 59 minutes, and 119 becomes the local In Motion total.
                        if (inMotionIn_mins >= atRestIn_mins && outsideCOLAtRestIntervalCheckBox.Checked == true)
                        {
                            devMessBuilder.AppendLine("It is invalid to have the In Motion Interval greater than or equal to the At Rest Interval");
                            //subtract one minute to make sure the value is updated in this function
                            if (atRestIn_mins > 0)
                            {
                                atRestIn_mins--;
                            }
                            //recalculate
                            intervalOutsideCOLInMotionDaysNUD.Value = Math.Floor(atRestIn_mins / 24 / 60);
                            // A spinner whose Maximum was set to 0 would reject or clamp the hours
                            // and minutes written next, so its range is reopened first. This only
                            // happens when the total written is non-zero; an all-zero At Rest counts
                            // as 35 here, so 34 is written.
                            if (intervalOutsideCOLInMotionHoursNUD.Maximum == 0 || intervalOutsideCOLInMotionMinsNUD.Maximum == 0)
                            {
                                if (atRestIn_mins > 0)
                                {
                                    intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                    intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                                }
                            }
                            // Hours are what is left after whole days, divided by 60 and floored;
                            // minutes are what is left after days and hours. For 1439 minutes this
                            // gives 0 days, floor(1439 / 60) = 23 hours and 1439 − 1380 = 59
                            // minutes.
                            intervalOutsideCOLInMotionHoursNUD.Value = Math.Floor((atRestIn_mins - intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60) / 60);
                            intervalOutsideCOLInMotionMinsNUD.Value = Math.Floor(atRestIn_mins - intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60 - intervalOutsideCOLInMotionHoursNUD.Value * 60);
                            inMotionIn_mins = atRestIn_mins;
                        }

                        // The check uses In Motion as the At Rest correction above left it, so it
                        // can only lower In Motion further.
                        if (inMotionIn_mins > insideColIn_mins)
                        {
                            // Here In Motion is made equal to the inside interval by copying its
                            // days, hours and minutes field by field, not by recomputing them from
                            // a minutes total.
                            devMessBuilder.AppendLine("It is invalid to have the In Motion Interval larger than the Message Interval inside Change of Location Area");
                            //recalculate
                            intervalOutsideCOLInMotionDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                            if (intervalOutsideCOLInMotionHoursNUD.Maximum == 0 || intervalOutsideCOLInMotionMinsNUD.Maximum == 0)
                            {
                                // The locked hours and minutes ranges are reopened only when the
                                // inside interval is not all zero. When it is all zero, the hours
                                // and minutes being copied are 0.
                                if (intervalInsideCOLDaysNUD.Value > 0 || intervalInsideCOLHoursNUD.Value > 0 || intervalInsideCOLMinsNUD.Value > 0)
                                {
                                    intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                    intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                                }
                            }
                            intervalOutsideCOLInMotionHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                            intervalOutsideCOLInMotionMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                        }
                    }
                }                
                
                // This rule runs in every mode. A Position Check Interval longer than the inside
                // interval is replaced by a copy of the inside interval's days, hours and minutes.
                // Neither of these groups is written earlier in the method, so the totals taken at
                // the start are still current.
                if (colDeterIn_mins > insideColIn_mins)
                {
                    devMessBuilder.AppendLine("It is invalid to have the Position Check Interval larger than the Message Interval inside Change of Location Area");                    
                    COLDeterminationIntervalDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                    if (COLDeterminationIntervalHoursNUD.Maximum == 0 || COLDeterminationIntervalMinsNUD.Maximum == 0)
                    {
                        if (intervalInsideCOLDaysNUD.Value > 0 || intervalInsideCOLHoursNUD.Value > 0 || intervalInsideCOLMinsNUD.Value > 0)
                        {
                            COLDeterminationIntervalHoursNUD.Maximum = 23;
                            COLDeterminationIntervalMinsNUD.Maximum = 59;
                        }
                    }
                    COLDeterminationIntervalHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                    COLDeterminationIntervalMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                }

                // While loadOrReset is true the collected lines are dropped. Otherwise the wait
                // box is hidden and the form repainted before the message appears, and an empty
                // builder means no rule was broken.
                if (loadOrReset == false)
                {
                    if (devMessBuilder.ToString() != "")
                    {
                        newMessageMessBox.Hide();
                        this.Refresh();
                        MessageBox.Show(devMessBuilder.ToString());
                    }
                }
            }
            catch (Exception)
            {

            }

            //bring colone to 35 mins
            if (sender.Equals(intervalOutsideCOLAtRestDaysNUD))
            {
                // The day lock moves only when the At Rest days spinner itself sent the change. At
                // 45 days or more, hours and minutes get a Maximum of 0, and NumericUpDown clamps
                // their values down to it. Below 45 days they reopen to 23 and 59. For example, 45
                // days 3 hours becomes 45 days 0 hours.
                if (intervalOutsideCOLAtRestDaysNUD.Value >= 45)
                {
                    intervalOutsideCOLAtRestHoursNUD.Maximum = 0;
                    intervalOutsideCOLAtRestMinsNUD.Maximum = 0;
                }
                else
                {
                    intervalOutsideCOLAtRestHoursNUD.Maximum = 23;
                    intervalOutsideCOLAtRestMinsNUD.Maximum = 59;
                }
            }
            
            // The 35-minute floor is applied to the spinners only after the checks. For example, 0
            // days 0 hours 20 minutes becomes 35 minutes, while 0 days 1 hour 0 minutes is left
            // alone because its hours are not zero.
            if (intervalOutsideCOLAtRestDaysNUD.Value == 0
                && intervalOutsideCOLAtRestHoursNUD.Value == 0
                && intervalOutsideCOLAtRestMinsNUD.Value < 35)
            {
                    intervalOutsideCOLAtRestMinsNUD.Value = 35;
            }

            // These four totals are recorded after every correction and after the floor, so they
            // match what the spinners now show.
            last_COL_In_Motion_time_in_minutes = intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60 +
                                        intervalOutsideCOLInMotionHoursNUD.Value * 60 +
                                        intervalOutsideCOLInMotionMinsNUD.Value;

            last_COL_At_Rest_time_in_minutes = intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60 +
                                            intervalOutsideCOLAtRestHoursNUD.Value * 60 +
                                            intervalOutsideCOLAtRestMinsNUD.Value;

            last_COL_Determination_time_in_minutes = COLDeterminationIntervalDaysNUD.Value * 24 * 60 +
                                            COLDeterminationIntervalHoursNUD.Value * 60 +
                                            COLDeterminationIntervalMinsNUD.Value;

            last_COL_Interval_Inside_time_in_minutes = intervalInsideCOLDaysNUD.Value * 24 * 60 +
                                        intervalInsideCOLHoursNUD.Value * 60 +
                                        intervalInsideCOLMinsNUD.Value;

            // Reattachment comes last, so the day lock, the floor and the corrections above all
            // ran without triggering any handler.
            intervalOutsideCOLInMotionDaysNUD.ValueChanged += new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionHoursNUD.ValueChanged += new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionMinsNUD.ValueChanged += new EventHandler(intervalOutsideCOLInMotion_NUD);

            intervalInsideCOLDaysNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);

            intervalOutsideCOLAtRestDaysNUD.ValueChanged += new EventHandler(intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestHoursNUD.ValueChanged += new EventHandler(intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestMinsNUD.ValueChanged += new EventHandler(intervalOutsideCOLAtRest_NUD);

            COLDeterminationIntervalDaysNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);

        }


        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void intervalOutsideCOLInMotion_NUD(object sender, EventArgs e)
        {
            // Handles a change in any In Motion spinner. It applies the In Motion day lock and
            // 5-minute floor and records the four totals. It then checks In Motion against the
            // Undesired State Interval, the inside interval (Reduced and Theft modes) and At Rest
            // (Theft mode), and checks the position check interval against the inside interval.
            System.Text.StringBuilder devMessBuilder = new System.Text.StringBuilder("");

            // The handlers are detached so the Maximum and floor changes just below, and the
            // corrections after them, do not re-fire handlers.
            intervalOutsideCOLInMotionDaysNUD.ValueChanged -= new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionHoursNUD.ValueChanged -= new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionMinsNUD.ValueChanged -= new EventHandler(intervalOutsideCOLInMotion_NUD);

            intervalInsideCOLDaysNUD.ValueChanged -= new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged -= new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged -= new EventHandler(intervalInsideCOL_NUD);

            intervalOutsideCOLAtRestDaysNUD.ValueChanged -= new EventHandler(intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestHoursNUD.ValueChanged -= new EventHandler(intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestMinsNUD.ValueChanged -= new EventHandler(intervalOutsideCOLAtRest_NUD);

            COLDeterminationIntervalDaysNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged -= new EventHandler(COLDeterminationInterval_NUD);

            // Only a change from the In Motion days spinner moves this lock. One day or more sets
            // the hours and minutes Maximum to 0, which clamps them to 0, so any In Motion of a
            // day or longer is whole days only. Under one day reopens them to 23 and 59.
            if (sender.Equals(intervalOutsideCOLInMotionDaysNUD))
            {
                if (intervalOutsideCOLInMotionDaysNUD.Value >= 1)
                {
                    intervalOutsideCOLInMotionHoursNUD.Maximum = 0;
                    intervalOutsideCOLInMotionMinsNUD.Maximum = 0;
                }
                else
                {
                    intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                    intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                }
            }

            // The floor is 5 minutes, so 0 days 0 hours 3 minutes becomes 5 minutes. With days at
            // 1 or more the condition is false, so the locked minutes spinner is never written
            // here.
            if (intervalOutsideCOLInMotionDaysNUD.Value == 0
                && intervalOutsideCOLInMotionHoursNUD.Value == 0
                && intervalOutsideCOLInMotionMinsNUD.Value < 5)
            {
                intervalOutsideCOLInMotionMinsNUD.Value = 5;
            }            

            // These totals are taken before the cross-checks below. They reflect the entry after
            // the day lock and floor, but not any correction made further down, whereas the At
            // Rest handler records its totals after its corrections.
            last_COL_In_Motion_time_in_minutes = intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60 +
                                        intervalOutsideCOLInMotionHoursNUD.Value * 60 +
                                        intervalOutsideCOLInMotionMinsNUD.Value;

            last_COL_At_Rest_time_in_minutes = intervalOutsideCOLAtRestDaysNUD.Value * 24 * 60 +
                                            intervalOutsideCOLAtRestHoursNUD.Value * 60 +
                                            intervalOutsideCOLAtRestMinsNUD.Value;

            last_COL_Determination_time_in_minutes = COLDeterminationIntervalDaysNUD.Value * 24 * 60 +
                                            COLDeterminationIntervalHoursNUD.Value * 60 +
                                            COLDeterminationIntervalMinsNUD.Value;

            last_COL_Interval_Inside_time_in_minutes = intervalInsideCOLDaysNUD.Value * 24 * 60 +
                                        intervalInsideCOLHoursNUD.Value * 60 +
                                        intervalInsideCOLMinsNUD.Value;

            // The checks read fresh totals. These include the input interval, which the At Rest
            // handler never compares.
            decimal inMotionIn_mins = intervalOutsideCOLInMotionDaysNUD.Value * 60 * 24 + intervalOutsideCOLInMotionHoursNUD.Value * 60 + intervalOutsideCOLInMotionMinsNUD.Value;
            decimal atRestIn_mins = intervalOutsideCOLAtRestDaysNUD.Value * 60 * 24 + intervalOutsideCOLAtRestHoursNUD.Value * 60 + intervalOutsideCOLAtRestMinsNUD.Value;
            decimal colDeterIn_mins = COLDeterminationIntervalDaysNUD.Value * 60 * 24 + COLDeterminationIntervalHoursNUD.Value * 60 + COLDeterminationIntervalMinsNUD.Value;
            decimal insideColIn_mins = intervalInsideCOLDaysNUD.Value * 60 * 24 + intervalInsideCOLHoursNUD.Value * 60 + intervalInsideCOLMinsNUD.Value;
            decimal inputInterval_mins = inputIntervalDaysNUD.Value * 60 * 24 + inputIntervalHoursNUD.Value * 60 + inputIntervalMinsNUD.Value;            

            // A total of zero or above one day is compared as 1440 minutes; only this local copy
            // changes, not the spinners. For example, 2 days (2880) counts as 1440, so against an
            // At Rest of 3 days (4320) it passes the At Rest rule.
            if (inMotionIn_mins == 0 || inMotionIn_mins > 1440)
            {
                inMotionIn_mins = 1440;
            }

            //check if input 1 or 2 interval is enabled
            if (input1Interval_EnabledCheckBox.Checked == true || input2Interval_EnabledCheckBox.Checked == true || vibInterval_EnabledCheckBox.Checked == true)
            {
                // When either input interval or the vibInterval checkbox is enabled, In Motion may
                // not be shorter than the input interval, and it is raised to a copy of that
                // interval. This message is shown at once, not collected, and appears even while
                // loadOrReset is true.
                if (inMotionIn_mins < inputInterval_mins)
                {
                    MessageBox.Show("It is invalid to have the In Motion Interval less than the Undesired State Interval");
                    intervalOutsideCOLInMotionDaysNUD.Value = inputIntervalDaysNUD.Value;
                    // The handlers are still detached, so the day lock is applied here to the
                    // copied days, and the checks below use the copied total.
                    if (intervalOutsideCOLInMotionDaysNUD.Value >= 1)
                    {
                        intervalOutsideCOLInMotionHoursNUD.Maximum = 0;
                        intervalOutsideCOLInMotionMinsNUD.Maximum = 0;
                    }
                    intervalOutsideCOLInMotionHoursNUD.Value = inputIntervalHoursNUD.Value;
                    intervalOutsideCOLInMotionMinsNUD.Value = inputIntervalMinsNUD.Value;
                    inMotionIn_mins = inputInterval_mins;
                }
            }

            // In Reduced mode only the inside-interval rule applies to In Motion, and a longer In
            // Motion is replaced by a copy of the inside interval. The local total is not updated,
            // and no later step reads it in Reduced mode.
            if (modeOfOperation == Mode_Of_Operation.Reduced)
            {
                if (inMotionIn_mins > insideColIn_mins)
                {
                    devMessBuilder.AppendLine("It is invalid to have the In Motion Interval larger than the Message Interval inside Change of Location Area");

                    //recalculate days
                    intervalOutsideCOLInMotionDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                    if (intervalOutsideCOLInMotionHoursNUD.Maximum == 0 || intervalOutsideCOLInMotionMinsNUD.Maximum == 0)
                    {
                        if (intervalInsideCOLDaysNUD.Value > 0 || intervalInsideCOLHoursNUD.Value > 0 || intervalInsideCOLMinsNUD.Value > 0)
                        {
                            intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                            intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                        }
                    }
                    intervalOutsideCOLInMotionHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                    intervalOutsideCOLInMotionMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                }
            }

            // Theft mode repeats the At Rest handler's rules against the local total as clamped or
            // raised above. Unlike that handler, an all-zero At Rest is not counted as 35 minutes
            // here.
            if (modeOfOperation == Mode_Of_Operation.Theft)
            {
                if ((inMotionIn_mins >= atRestIn_mins && outsideCOLAtRestIntervalCheckBox.Checked == true) || (inMotionIn_mins > insideColIn_mins))
                {
                    // Example: In Motion is counted as 1440 against an At Rest of 1 day (1440)
                    // with the box ticked. Since 1440 ≥ 1440, At Rest minus one is 1439, which is
                    // written as 0 days, 23 hours, 59 minutes.
                    if (inMotionIn_mins >= atRestIn_mins && outsideCOLAtRestIntervalCheckBox.Checked == true)
                    {
                        devMessBuilder.AppendLine("It is invalid to have the In Motion Interval greater than or equal to the At Rest Interval");
                        //subtract one minute to make sure the value is updated in this function
                        if (atRestIn_mins > 0)
                        {
                            atRestIn_mins--;
                        }
                        //recalculate
                        intervalOutsideCOLInMotionDaysNUD.Value = Math.Floor(atRestIn_mins / 24 / 60);
                        if (intervalOutsideCOLInMotionHoursNUD.Maximum == 0 || intervalOutsideCOLInMotionMinsNUD.Maximum == 0)
                        {
                            // Here the locked ranges are reopened when any At Rest spinner is
                            // non-zero, tested on the spinners rather than on the decremented
                            // total.
                            if (intervalOutsideCOLAtRestDaysNUD.Value > 0 || intervalOutsideCOLAtRestHoursNUD.Value > 0 || intervalOutsideCOLAtRestMinsNUD.Value > 0)
                            {
                                intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                            }
                        }
                        intervalOutsideCOLInMotionHoursNUD.Value = Math.Floor((atRestIn_mins - intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60)/60);
                        intervalOutsideCOLInMotionMinsNUD.Value = Math.Floor(atRestIn_mins - intervalOutsideCOLInMotionDaysNUD.Value * 24 * 60 - intervalOutsideCOLInMotionHoursNUD.Value * 60);
                        inMotionIn_mins = atRestIn_mins;
                    }

                    // The check again uses In Motion as the At Rest correction left it, so it can
                    // only lower In Motion further.
                    if (inMotionIn_mins > insideColIn_mins)
                    {
                        devMessBuilder.AppendLine("It is invalid to have the In Motion Interval larger than the Message Interval inside Change of Location Area");
                        //recalculate
                        intervalOutsideCOLInMotionDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                        if (intervalOutsideCOLInMotionHoursNUD.Maximum == 0 || intervalOutsideCOLInMotionMinsNUD.Maximum == 0)
                        {
                            if (intervalInsideCOLDaysNUD.Value > 0 || intervalInsideCOLHoursNUD.Value > 0 || intervalInsideCOLMinsNUD.Value > 0)
                            {
                                intervalOutsideCOLInMotionHoursNUD.Maximum = 23;
                                intervalOutsideCOLInMotionMinsNUD.Maximum = 59;
                            }
                        }
                        intervalOutsideCOLInMotionHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                        intervalOutsideCOLInMotionMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
                    }
                }
            }

            // This is the same position check rule as in the At Rest handler and runs in every
            // mode. Its totals were read before this handler wrote anything outside the In Motion
            // group.
            if (colDeterIn_mins > insideColIn_mins)
            {
                devMessBuilder.AppendLine("It is invalid to have the Position Check Interval larger than the Message Interval inside Change of Location Area");

                //recalculate days
                COLDeterminationIntervalDaysNUD.Value = intervalInsideCOLDaysNUD.Value;
                if (COLDeterminationIntervalHoursNUD.Maximum == 0 || COLDeterminationIntervalMinsNUD.Maximum == 0)
                {
                    if (intervalInsideCOLDaysNUD.Value > 0 || intervalInsideCOLHoursNUD.Value > 0 || intervalInsideCOLMinsNUD.Value > 0)
                    {
                        COLDeterminationIntervalHoursNUD.Maximum = 23;
                        COLDeterminationIntervalMinsNUD.Maximum = 59;
                    }
                }
                COLDeterminationIntervalHoursNUD.Value = intervalInsideCOLHoursNUD.Value;
                COLDeterminationIntervalMinsNUD.Value = intervalInsideCOLMinsNUD.Value;
            }

            // The collected lines are shown only while no load or reset is in progress.
            if (loadOrReset == false)
            {
                if (devMessBuilder.ToString() != "")
                {
                    newMessageMessBox.Hide();
                    this.Refresh();
                    MessageBox.Show(devMessBuilder.ToString());
                }
            }

            // Re-attachment mirrors the detach list at the top and comes after every correction,
            // as in the At Rest handler, so no correction re-enters a handler.
            intervalOutsideCOLInMotionDaysNUD.ValueChanged += new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionHoursNUD.ValueChanged += new EventHandler(intervalOutsideCOLInMotion_NUD);
            intervalOutsideCOLInMotionMinsNUD.ValueChanged += new EventHandler(intervalOutsideCOLInMotion_NUD);

            intervalInsideCOLDaysNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLHoursNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);
            intervalInsideCOLMinsNUD.ValueChanged += new EventHandler(intervalInsideCOL_NUD);

            intervalOutsideCOLAtRestDaysNUD.ValueChanged += new EventHandler(intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestHoursNUD.ValueChanged += new EventHandler(intervalOutsideCOLAtRest_NUD);
            intervalOutsideCOLAtRestMinsNUD.ValueChanged += new EventHandler(intervalOutsideCOLAtRest_NUD);

            COLDeterminationIntervalDaysNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalHoursNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);
            COLDeterminationIntervalMinsNUD.ValueChanged += new EventHandler(COLDeterminationInterval_NUD);


        }


        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The caller's loadOrReset is kept in disableMessageBox and written back on every exit
            // below, including cancel and each failed check. Holding it true silences the
            // collected messages of the interval handlers while the file is applied.
            bool disableMessageBox = loadOrReset;
            loadOrReset = true;
            this.Refresh();
            //this will just slow things down for the user to see the difference
            Thread.Sleep(100);

            //use load file dialog
            if (geminiLoadFileDialog.ShowDialog() == DialogResult.OK)
            {
                //open/read the file
                // A file that cannot be opened or read (locked, no access) is refused like a
                // damaged one: its error is shown and the earlier state is restored.
                try
                {
                    using (FileStream fs = File.OpenRead(geminiLoadFileDialog.FileName))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            //get the opConfigs
                            if (fs.ReadByte() == 170)
                            {
                                //load unit settings
                                Array.Resize(ref fileReadBuffer, 67);
                                // A first byte of 170 selects the 67-byte layout. Any other first
                                // byte, including the end-of-file result −1, selects the 74-byte
                                // layout and sets byte 0 to 171.
                                fileReadBuffer[0] = 170;
                                // Array.Resize keeps the earlier contents and the count returned
                                // by fs.Read is not checked. A file shorter than its layout
                                // therefore leaves older bytes or zeros in the tail, and the CRC
                                // check below judges the whole buffer.
                                fs.Read(fileReadBuffer, 1, 66);
                            }
                            else
                            {
                                //load unit settings
                                Array.Resize(ref fileReadBuffer, 74);
                                fileReadBuffer[0] = 171;
                                fs.Read(fileReadBuffer, 1, 73);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An open or read error can leave fileReadBuffer resized or part-filled. No
                    // spinner or parameter has been changed at this point.
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    loadOrReset = disableMessageBox;
                    return;
                }
            }
            else
            {
                // Cancelling the dialog only restores loadOrReset; fileReadBuffer is left
                // untouched.
                loadOrReset = disableMessageBox;
                return;
            }
                
            // The wait box is centred on the form. With the form at X = 100 and 800 wide and a box
            // 300 wide, X = 100 + (800 − 300) / 2 = 350; Y is found the same way from the heights.
            newMessageMessBox.Location = new Point(Location.X + (this.Width - newMessageMessBox.Width) / 2, Location.Y + (this.Height - newMessageMessBox.Height) / 2);
            newMessageMessBox.myMessageBoxLabel.Text = "Unit loading Configuration from file.\n" + "Please wait until operation is complete.";
            newMessageMessBox.Show();
            newMessageMessBox.Activate();
            newMessageMessBox.Refresh();
            //this will just slow things down for the user to see the difference
            Thread.Sleep(100);
            // The marker test runs first, then Check24CRC over the whole buffer, marker byte
            // included. Every refusal from here on hides the wait box, repaints the form and
            // restores loadOrReset before returning.
            if((fileReadBuffer[0] != 171 && fileReadBuffer[0] != 170) || CRCFunctions.Check24CRC(fileReadBuffer, fileReadBuffer.Length) == false)
            {
                MessageBox.Show("Configuration file\n" +
                                "has been incorrectly modified\n" +
                                "and/or damaged or the profile was built for the ESN Range other ESN Range", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                newMessageMessBox.Hide();                
                this.Refresh();
                loadOrReset = disableMessageBox;
                return;
            }
            //check the op config
            byte[] parameterArray = new byte[36];
            // The sections are fixed slices after the marker. OpConfig is bytes 1 to 36 and Motion
            // is bytes 37 to 63. Accum/Count starts at byte 54 and runs to 63 (10 bytes) for the
            // 170 layout or to 70 (17 bytes) for the 171 layout. The last three bytes of either
            // layout fall in no section.
            Array.ConstrainedCopy(fileReadBuffer, 1, parameterArray, 0, parameterArray.Length);
            if (parameterChecking(parameterArray, "OpConfig") == false)
            {
                MessageBox.Show("Configuration file\n" + "has invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                newMessageMessBox.Hide();
                this.Refresh();
                loadOrReset = disableMessageBox;
                return;
            }
            //check motion info
            Array.Resize(ref parameterArray, 27);
            // Each resize sets parameterArray to the section's length, and ConstrainedCopy then
            // fills it completely, so no bytes from the previous section remain.
            Array.ConstrainedCopy(fileReadBuffer, 37, parameterArray, 0, parameterArray.Length);
            if (parameterChecking(parameterArray, "Motion") == false)
            {
                MessageBox.Show("Configuration file\n" + "has invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                newMessageMessBox.Hide();
                this.Refresh();
                loadOrReset = disableMessageBox;
                return;
            }
            if (fileReadBuffer[0] == 170)
            {
                //accum/count
                Array.Resize(ref parameterArray, 10);
                Array.ConstrainedCopy(fileReadBuffer, 54, parameterArray, 0, parameterArray.Length);
                if (parameterChecking(parameterArray, "Accum/Count") == false)
                {
                    MessageBox.Show("Configuration file\n" + "has invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    newMessageMessBox.Hide();
                    this.Refresh();
                    loadOrReset = disableMessageBox;
                    return;
                }
                // For the 170 layout these seven accum/count fields are set to 0 before
                // updateParams runs; the 171 layout leaves them as they were.
                geminiAccumCountParameters.MessageTypeToD01 = 0;
                geminiAccumCountParameters.MessageTypeToD23 = 0;
                geminiAccumCountParameters.MessageTypeToD45 = 0;
                geminiAccumCountParameters.MessageTypeToD67 = 0;
                geminiAccumCountParameters.MessageTypeToD89 = 0;
                geminiAccumCountParameters.MessageTypeToD1011 = 0;
                geminiAccumCountParameters.VibInputSetup = 0;
            }
            else
            {
                //accum/count
                Array.Resize(ref parameterArray, 17);
                Array.ConstrainedCopy(fileReadBuffer, 54, parameterArray, 0, parameterArray.Length);
                if (parameterChecking(parameterArray, "Accum/Count") == false)
                {
                    MessageBox.Show("Configuration file\n" + "has invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    newMessageMessBox.Hide();
                    this.Refresh();
                    loadOrReset = disableMessageBox;
                    return;
                }
            }
            //now we can load either version
            updateParams((byte[])fileReadBuffer.Clone());
            resetFormParameters();
            trackingModeRadioButton.Checked = true;
            // Setting Checked does not raise Click, so trackingModeRadioButton_Click runs only
            // through this direct call.
            trackingModeRadioButton_Click(this, EventArgs.Empty);
            mainTabControl.SelectedIndex = 0;
            updateFormParametersFromDevice();

            // The two flags are read only after updateFormParametersFromDevice has run and are
            // cleared below, so neither carries into the next load. The Change of Location message
            // appears only in Reduced or Theft mode.
            if (IsOldParameter == true)
            {
                if (modeOfOperation == Mode_Of_Operation.Reduced || modeOfOperation == Mode_Of_Operation.Theft)
                {
                    MessageBox.Show("Change of Location Range of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (IsOldParameter1 == true)
            {
                MessageBox.Show("Motion Distance of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
                
            newMessageMessBox.Hide();
            this.Refresh();

            IsOldParameter = false;
            IsOldParameter1 = false;

            loadOrReset = disableMessageBox;
        }
    }
}

#pragma warning restore 1591
