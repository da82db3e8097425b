/*
 * A modal dialog seeds three numeric controls from its constructor arguments and copies their
 * values back into the public fields only when OK is clicked. The buttons' DialogResult values
 * close the form, so a caller shows it with ShowDialog and reads the fields once the result is OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// Edits the vibration sensor settings: the vibration sensor motion value (stored times 4 in
    /// bits 2-6 of MotionBitFlags, so 1..31) and the state of vibration and state of lacking
    /// vibration times (the Attack and Decay bytes, which must not be 0). On OK the three public
    /// fields hold the new values; on Cancel the caller keeps its own.
    /// </summary>
    public class vibrationSettingsForm : System.Windows.Forms.Form
    {
        public string vibrationSensorMotion;
        public decimal stateOfLackingVibrationMotion;
        public decimal stateOfVibrationMotion;

        public vibrationSettingsForm(string vibSensorMotion, decimal lackingVibMotion, decimal vibMotion)
        {
            // The controls are created here, so this call must come before the assignments below
            // that write to them.
            InitializeComponent();
            // Starting the fields at the caller's values means a Cancel leaves them unchanged.
            vibrationSensorMotion = vibSensorMotion;
            stateOfLackingVibrationMotion = lackingVibMotion;
            stateOfVibrationMotion = vibMotion;
            // The string goes through Convert.ToDecimal, so for example "12" becomes 12.
            vibrationSensorMotionNUD.Value = Convert.ToDecimal(vibSensorMotion);
            stateOfLackingVibrationNUD.Value = lackingVibMotion;
            stateOfVibrationNUD.Value = vibMotion;
        }

        /// <summary>
        /// This runs before the OK button's DialogResult closes the dialog, so the caller sees the
        /// edited values.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            vibrationSensorMotion = Convert.ToString(vibrationSensorMotionNUD.Value);
            stateOfLackingVibrationMotion = stateOfLackingVibrationNUD.Value;
            stateOfVibrationMotion = stateOfVibrationNUD.Value;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vibrationSensorMotionLabel = new System.Windows.Forms.Label();
            this.vibrationSensorMotionNUD = new myNUD();
            this.stateOfVibrationLabel = new System.Windows.Forms.Label();
            this.stateOfVibrationNUD = new myNUD();
            this.stateOfLackingVibrationLabel = new System.Windows.Forms.Label();
            this.stateOfLackingVibrationNUD = new myNUD();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.vibrationSensorMotionNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateOfVibrationNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateOfLackingVibrationNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // vibrationSensorMotionLabel
            // 
            this.vibrationSensorMotionLabel.Location = new System.Drawing.Point(12, 16);
            this.vibrationSensorMotionLabel.Name = "vibrationSensorMotionLabel";
            this.vibrationSensorMotionLabel.Size = new System.Drawing.Size(230, 20);
            this.vibrationSensorMotionLabel.TabIndex = 0;
            this.vibrationSensorMotionLabel.Text = "Vibration sensor motion value (1 - 31):";
            this.vibrationSensorMotionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vibrationSensorMotionNUD
            // 
            this.vibrationSensorMotionNUD.Location = new System.Drawing.Point(250, 16);
            this.vibrationSensorMotionNUD.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.vibrationSensorMotionNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vibrationSensorMotionNUD.Name = "vibrationSensorMotionNUD";
            this.vibrationSensorMotionNUD.Size = new System.Drawing.Size(60, 20);
            this.vibrationSensorMotionNUD.TabIndex = 1;
            this.vibrationSensorMotionNUD.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // stateOfVibrationLabel
            // 
            this.stateOfVibrationLabel.Location = new System.Drawing.Point(12, 48);
            this.stateOfVibrationLabel.Name = "stateOfVibrationLabel";
            this.stateOfVibrationLabel.Size = new System.Drawing.Size(230, 20);
            this.stateOfVibrationLabel.TabIndex = 2;
            this.stateOfVibrationLabel.Text = "State of vibration time (1 - 255):";
            this.stateOfVibrationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stateOfVibrationNUD
            // 
            this.stateOfVibrationNUD.Location = new System.Drawing.Point(250, 48);
            this.stateOfVibrationNUD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.stateOfVibrationNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.stateOfVibrationNUD.Name = "stateOfVibrationNUD";
            this.stateOfVibrationNUD.Size = new System.Drawing.Size(60, 20);
            this.stateOfVibrationNUD.TabIndex = 3;
            this.stateOfVibrationNUD.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // stateOfLackingVibrationLabel
            // 
            this.stateOfLackingVibrationLabel.Location = new System.Drawing.Point(12, 80);
            this.stateOfLackingVibrationLabel.Name = "stateOfLackingVibrationLabel";
            this.stateOfLackingVibrationLabel.Size = new System.Drawing.Size(230, 20);
            this.stateOfLackingVibrationLabel.TabIndex = 4;
            this.stateOfLackingVibrationLabel.Text = "State of lacking vibration time (1 - 255):";
            this.stateOfLackingVibrationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stateOfLackingVibrationNUD
            // 
            this.stateOfLackingVibrationNUD.Location = new System.Drawing.Point(250, 80);
            this.stateOfLackingVibrationNUD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.stateOfLackingVibrationNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.stateOfLackingVibrationNUD.Name = "stateOfLackingVibrationNUD";
            this.stateOfLackingVibrationNUD.Size = new System.Drawing.Size(60, 20);
            this.stateOfLackingVibrationNUD.TabIndex = 5;
            this.stateOfLackingVibrationNUD.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(154, 120);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(235, 120);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // vibrationSettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(324, 157);
            this.Controls.Add(this.vibrationSensorMotionLabel);
            this.Controls.Add(this.vibrationSensorMotionNUD);
            this.Controls.Add(this.stateOfVibrationLabel);
            this.Controls.Add(this.stateOfVibrationNUD);
            this.Controls.Add(this.stateOfLackingVibrationLabel);
            this.Controls.Add(this.stateOfLackingVibrationNUD);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "vibrationSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vibration Settings";
            ((System.ComponentModel.ISupportInitialize)(this.vibrationSensorMotionNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateOfVibrationNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateOfLackingVibrationNUD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// InitializeComponent creates all of these.
        /// </summary>
        private System.Windows.Forms.Label vibrationSensorMotionLabel;
        private myNUD vibrationSensorMotionNUD;
        private System.Windows.Forms.Label stateOfVibrationLabel;
        private myNUD stateOfVibrationNUD;
        private System.Windows.Forms.Label stateOfLackingVibrationLabel;
        private myNUD stateOfLackingVibrationNUD;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
