using System;
using System.Drawing;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// The program's own message window. With yesNoCancel true it is a modal notice that the
    /// callers show with ShowDialog and close with its OK button. With yesNoCancel false it is a
    /// long-lived modeless window without buttons (the tool tip window and the "please wait"
    /// box): the main form shows, hides and re-shows it, so closing it only hides it.
    /// </summary>
    public class myMessageBox : System.Windows.Forms.Form
    {
        private bool isModalNotice;

        public myMessageBox(string text, string caption, bool yesNoCancel)
        {
            isModalNotice = yesNoCancel;
            InitializeComponent();
            this.Text = caption;
            this.myMessageBoxLabel.Text = text;
            if (isModalNotice)
            {
                this.AcceptButton = this.okButton;
                this.CancelButton = this.okButton;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            }
            else
            {
                // The callers place the modeless windows themselves, from Width and Height,
                // before each Show.
                this.okButton.Visible = false;
                this.myMessageBoxLabel.Height = this.ClientSize.Height - 24;
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            }
        }

        /// <summary>
        /// The modeless windows are reused after Hide, so a user close only hides them.
        /// </summary>
        private void myMessageBox_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!isModalNotice && e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.myMessageBoxLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // myMessageBoxLabel
            // 
            this.myMessageBoxLabel.Location = new System.Drawing.Point(12, 12);
            this.myMessageBoxLabel.Name = "myMessageBoxLabel";
            this.myMessageBoxLabel.Size = new System.Drawing.Size(336, 72);
            this.myMessageBoxLabel.TabIndex = 0;
            this.myMessageBoxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(142, 92);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // myMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 128);
            this.Controls.Add(this.myMessageBoxLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "myMessageBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.myMessageBox_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label myMessageBoxLabel;
        private System.Windows.Forms.Button okButton;
    }
}
