/*
 * Fills a list box from a text history file when the form is built, then hands the user's choice
 * back through a public field once the dialog closes with OK. The constructor reads every line in
 * order, so an item's index equals its line number. The SelectedIndexChanged handler gates the OK
 * button, and the OK click copies the index before the button's dialog result closes the form. If
 * the file is missing, File.OpenRead throws, and the form is never built.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// Lists the programming history, one line of History.thist2 per unit programmed. Line i
    /// belongs to record i of History.bhist2, so on OK the public selectedIndex holds the zero-based
    /// index of the chosen line and the caller loads that record. OK stays disabled until a
    /// line is chosen.
    /// </summary>
    public class programmingHistoryForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only the OK click sets this; after Cancel it keeps its default of 0, so callers must
        /// check the dialog result first.
        /// </summary>
        public int selectedIndex;

        public programmingHistoryForm()
        {
            InitializeComponent();
            // Read the same way the caller counts the lines, so the indexes agree.
            using (FileStream fs = File.OpenRead("C:/Taltevia/Files/History.thist2"))
            {
                // Passing true lets StreamReader choose the encoding from a byte order mark.
                using (StreamReader sr = new StreamReader(fs, true))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Blank lines are added too, which keeps each item aligned with its line
                        // number.
                        historyListBox.Items.Add(line);
                    }
                }
            }
        }

        private void historyListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 while nothing is selected, which keeps OK disabled.
            okButton.Enabled = (historyListBox.SelectedIndex >= 0);
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            selectedIndex = historyListBox.SelectedIndex;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.historyLabel = new System.Windows.Forms.Label();
            this.historyListBox = new System.Windows.Forms.ListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // historyLabel
            // 
            this.historyLabel.Location = new System.Drawing.Point(12, 9);
            this.historyLabel.Name = "historyLabel";
            this.historyLabel.Size = new System.Drawing.Size(356, 20);
            this.historyLabel.TabIndex = 0;
            this.historyLabel.Text = "Choose a programmed unit (date, time, ESN) to load its configuration:";
            this.historyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // historyListBox
            // 
            this.historyListBox.FormattingEnabled = true;
            this.historyListBox.IntegralHeight = false;
            this.historyListBox.Location = new System.Drawing.Point(12, 32);
            this.historyListBox.Name = "historyListBox";
            this.historyListBox.Size = new System.Drawing.Size(356, 220);
            this.historyListBox.TabIndex = 1;
            this.historyListBox.SelectedIndexChanged += new System.EventHandler(this.historyListBox_SelectedIndexChanged);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(212, 264);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(293, 264);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // programmingHistoryForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(380, 301);
            this.Controls.Add(this.historyLabel);
            this.Controls.Add(this.historyListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "programmingHistoryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Programming History";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label historyLabel;
        private System.Windows.Forms.ListBox historyListBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
