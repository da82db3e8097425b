/*
 * Turns the three parameter objects into a read-only text report in one multiline box. The
 * constructor decodes the bit fields of MotionBitFlags, Channel_Interval, the two contact setup
 * bytes and VibInputSetup into words, one section at a time. It collects all lines in one list and
 * assigns that list to the box once, at the end. addInputLines serves both contact inputs with one
 * bit layout, and intervalText formats every minute count, so a change to either shows up in every
 * section that calls it. Nothing is written back to the parameter objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// The configuration summary: every setting of the three parameter blocks the form has
    /// just collected, written out in words. The times of day come from the form's
    /// GMT_TimesArray, where "65535" marks an unused slot.
    /// </summary>
    public class displayParametersForm : System.Windows.Forms.Form
    {
        public displayParametersForm(cGeminiConfigParameters opParameters, string[] GMT_TimesArray, cMotionCOLParameters motionParameters, cAccumCountParameters accumParameters)
        {
            InitializeComponent();
            List<string> lines = new List<string>();
            // MotionBitFlags bits 0-1 give the mode: 0 tracking (bit 7 set: with motion
            // reporting), 1 change of location, 2 relocation, 3 relocation with the at-rest
            // message.
            int mode = motionParameters.MotionBitFlags & 3;
            // Bit 7 only changes the mode text in mode 0, but it also decides whether the
            // vibration sensor section is filled in.
            bool withMotion = (motionParameters.MotionBitFlags & 128) != 0;
            lines.Add("MODE OF OPERATION");
            if (mode == 0)
            {
                lines.Add("  Tracking " + (withMotion ? "with" : "without") + " motion reporting");
            }
            else if (mode == 1)
            {
                lines.Add("  Change of location");
            }
            else
            {
                // Mode values 2 and 3 both land here; for example MotionBitFlags 131 gives 131 & 3
                // = 3, which prints the at-rest message as on.
                lines.Add("  Relocation, at rest message " + ((mode == 3) ? "on" : "off"));
            }
            lines.Add("");
            lines.Add("MESSAGING");
            if (mode == 0)
            {
                // Bit 7 of Channel_Interval selects times of day over a single repeating interval.
                if ((opParameters.Channel_Interval & 128) != 0)
                {
                    lines.Add("  Times of day messages:");
                    // Times are listed in array order with no sorting; if every slot is unused,
                    // only the heading is printed.
                    foreach (string time in GMT_TimesArray)
                    {
                        if (time != "65535")
                        {
                            lines.Add("    " + time);
                        }
                    }
                }
                else
                {
                    lines.Add("  Interval message: " + intervalText(opParameters.Interval1));
                }
                if (withMotion)
                {
                    lines.Add("  In motion message: " + intervalText(motionParameters.InMotionInterval));
                }
            }
            else
            {
                // In the change of location modes Interval1 is the at-rest interval outside the
                // change of location area.
                lines.Add("  Change of location distance: " + motionParameters.COLSquareSize + " meters");
                lines.Add("  Change of location check: " + intervalText(motionParameters.InCOLSOVInterval));
                lines.Add("  Message inside change of location area: " + intervalText(motionParameters.InCOLSOLVInterval));
                lines.Add("  At rest message outside change of location area: " + intervalText(opParameters.Interval1));
                lines.Add("  In motion message outside change of location area: " + intervalText(motionParameters.InMotionInterval));
            }
            // Bit 4 of Channel_Interval is read in every mode, not only in tracking.
            lines.Add("  Unit turned on message: " + (((opParameters.Channel_Interval & 16) != 0) ? "on" : "off"));
            lines.Add("");
            lines.Add("VIBRATION SENSOR");
            if (mode != 0 || withMotion)
            {
                // Bits 2-6 hold the motion value, and masking with 124 and then dividing by 4
                // shifts them down: 140 & 124 = 12, and 12 / 4 = 3.
                lines.Add("  Vibration sensor motion value: " + ((motionParameters.MotionBitFlags & 124) / 4));
                lines.Add("  State of vibration time: " + motionParameters.Attack);
                lines.Add("  State of lacking vibration time: " + motionParameters.Decay);
            }
            else
            {
                lines.Add("  Not used without motion reporting");
            }
            lines.Add("");
            addInputLines(lines, "INPUT 1", opParameters.Input1Setup, opParameters.ContactNotNormalInterval, accumParameters.Contact1AccumModulo, accumParameters.Contact1CountModulo);
            lines.Add("");
            addInputLines(lines, "INPUT 2", opParameters.Input2Setup, opParameters.ContactNotNormalInterval, accumParameters.Contact2AccumModulo, accumParameters.Contact2CountModulo);
            lines.Add("");
            // VibInputSetup has the input layout, with entering/exiting vibration in bits 0-1 and
            // the state of lacking vibration (SOLV) selected by bits 4 and 7.
            byte vib = accumParameters.VibInputSetup;
            string[] vibChange = { "off", "on entering vibration", "on exiting vibration", "on entering and exiting vibration" };
            lines.Add("VIBRATION INPUT");
            // vib & 3 always indexes one of the four texts. The GPS suffix is added only when some
            // state change message is on.
            lines.Add("  State change message: " + vibChange[vib & 3] + (((vib & 3) != 0) ? (((vib & 4) != 0) ? ", without GPS" : ", with GPS") : ""));
            // The vibration input reads ContactNotNormalInterval, the same interval that both
            // contact inputs show.
            lines.Add("  Interval message: " + (((vib & 64) != 0) ? intervalText(opParameters.ContactNotNormalInterval) + " in state of " + (((vib & 128) != 0) ? "lacking vibration" : "vibration") : "off"));
            // Integer division by 6 truncates: 60 shows 10 hours, and 65 also shows 10.
            lines.Add("  Accumulate: " + (((vib & 8) != 0) ? "time in state of " + (((vib & 16) != 0) ? "lacking vibration" : "vibration") + ", " + (accumParameters.VibrationAccumModulo / 6) + " hours" : "off"));
            lines.Add("");
            lines.Add("ACCUMULATE / COUNT");
            // Both 0 and 65535 print as off here; passed to intervalText, 65535 would print as 45
            // days 12 hours 15 minutes.
            if (accumParameters.AccumTXRate == 0 || accumParameters.AccumTXRate == 65535)
            {
                lines.Add("  Accumulate / count message: off");
            }
            else
            {
                lines.Add("  Accumulate / count message: " + intervalText(accumParameters.AccumTXRate));
            }
            lines.Add("");
            lines.Add("STATISTICS AND BATTERY");
            // These two intervals go to intervalText unfiltered, so only 0 shows as off.
            lines.Add("  Statistics message: " + intervalText(motionParameters.StatisticsInterval));
            lines.Add("  Replace battery message: " + intervalText(motionParameters.ReplaceBatteryInterval));
            summaryTextBox.Lines = lines.ToArray();
        }

        /// <summary>
        /// Adds the lines for one contact input. Setup bits: 0-1 state change (1 closes, 2
        /// opens, 3 both), 2 without GPS, 3 accumulate, 4 opened (accumulate and count), 5
        /// count, 6 interval message, 7 interval while opened.
        /// </summary>
        private void addInputLines(List<string> lines, string title, byte setup, ushort notNormalInterval, ushort accumModulo, byte countModulo)
        {
            // The table is indexed by setup & 3, so all four values have a text.
            string[] change = { "off", "when closes", "when opens", "when opens or closes" };
            lines.Add(title);
            lines.Add("  State change message: " + change[setup & 3] + (((setup & 3) != 0) ? (((setup & 4) != 0) ? ", without GPS" : ", with GPS") : ""));
            lines.Add("  Interval message: " + (((setup & 64) != 0) ? intervalText(notNormalInterval) + " while " + (((setup & 128) != 0) ? "opened" : "closed") : "off"));
            // Bit 4 picks opened or closed for both the accumulate line and the count line, so the
            // two always agree; accumModulo / 6 truncates, so 30 shows 5 hours.
            lines.Add("  Accumulate: " + (((setup & 8) != 0) ? "time " + (((setup & 16) != 0) ? "opened" : "closed") + ", " + (accumModulo / 6) + " hours" : "off"));
            // countModulo is printed as stored, with no conversion.
            lines.Add("  Count: " + (((setup & 32) != 0) ? "times " + (((setup & 16) != 0) ? "opened" : "closed") + ", every " + countModulo + " events" : "off"));
        }

        /// <summary>
        /// An interval in minutes as days, hours and minutes; 0 is off.
        /// </summary>
        private string intervalText(ushort minutes)
        {
            // Zero is the only value that prints as off.
            if (minutes == 0)
            {
                return "off";
            }
            // Integer division splits the minutes, and every part is printed even when it is zero:
            // 1500 gives 1500 / 1440 = 1 day, 60 / 60 = 1 hour and 1500 % 60 = 0 minutes.
            return "every " + (minutes / 1440) + " days " + ((minutes % 1440) / 60) + " hours " + (minutes % 60) + " minutes";
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.summaryTextBox = new System.Windows.Forms.TextBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // summaryTextBox
            // 
            this.summaryTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.summaryTextBox.Location = new System.Drawing.Point(12, 12);
            this.summaryTextBox.Multiline = true;
            this.summaryTextBox.Name = "summaryTextBox";
            this.summaryTextBox.ReadOnly = true;
            this.summaryTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.summaryTextBox.Size = new System.Drawing.Size(496, 440);
            this.summaryTextBox.TabIndex = 0;
            this.summaryTextBox.TabStop = false;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(433, 464);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 25);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // displayParametersForm
            // 
            this.AcceptButton = this.closeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(520, 501);
            this.Controls.Add(this.summaryTextBox);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "displayParametersForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration Summary";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox summaryTextBox;
        private System.Windows.Forms.Button closeButton;
    }
}
