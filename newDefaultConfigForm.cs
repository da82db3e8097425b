/*
 * A fixed-size modal dialog whose two buttons carry their dialog results themselves, so it needs
 * no click handlers and ShowDialog returns the choice directly; Enter picks Yes and Escape picks
 * No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// Asks whether the tool should start over from a new default configuration. Yes closes
    /// with DialogResult.Yes, and the caller then resets the form; No closes with
    /// DialogResult.No and nothing changes.
    /// </summary>
    public class newDefaultConfigForm : System.Windows.Forms.Form
    {
        public newDefaultConfigForm()
        {
            // Builds the label and both buttons; the form needs no other setup.
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.questionLabel = new System.Windows.Forms.Label();
            this.yesButton = new System.Windows.Forms.Button();
            this.noButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // questionLabel
            // 
            this.questionLabel.Location = new System.Drawing.Point(12, 12);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(336, 60);
            this.questionLabel.TabIndex = 0;
            this.questionLabel.Text = "Reset all settings to a new default configuration?\n\nSettings that have not been saved will be lost.";
            this.questionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // yesButton
            // 
            this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.yesButton.Location = new System.Drawing.Point(98, 84);
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new System.Drawing.Size(75, 25);
            this.yesButton.TabIndex = 1;
            this.yesButton.Text = "Yes";
            this.yesButton.UseVisualStyleBackColor = true;
            // 
            // noButton
            // 
            this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.noButton.Location = new System.Drawing.Point(187, 84);
            this.noButton.Name = "noButton";
            this.noButton.Size = new System.Drawing.Size(75, 25);
            this.noButton.TabIndex = 2;
            this.noButton.Text = "No";
            this.noButton.UseVisualStyleBackColor = true;
            // 
            // newDefaultConfigForm
            // 
            this.AcceptButton = this.yesButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.noButton;
            this.ClientSize = new System.Drawing.Size(360, 121);
            this.Controls.Add(this.questionLabel);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.noButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "newDefaultConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Default Configuration";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label questionLabel;
        private System.Windows.Forms.Button yesButton;
        private System.Windows.Forms.Button noButton;
    }
}
