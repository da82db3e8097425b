/*
 * Builds a read-only table from the given query state response when the form is constructed. The
 * form keeps no reference to the response and has no event handlers. OK is both the accept and the
 * cancel button, so Enter and Escape both close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// Shows the diagnostic information read from one unit: its ESN and the state bytes of its
    /// reply to the query state command (0x44), listed by index in hex and decimal.
    /// </summary>
    public class statsForm : System.Windows.Forms.Form
    {
        public statsForm(cQueryStateResponse stateResponse, string esn)
        {
            InitializeComponent();
            // The ESN is shown exactly as passed, with no formatting.
            esnValueLabel.Text = esn;
            // Adds one row per state byte, and an empty array gives an empty table. For example,
            // byte 5 holding 200 becomes the row "5", "0xC8", "200".
            for (int i = 0; i < stateResponse.StateBytes.Length; i++)
            {
                stateBytesListView.Items.Add(new ListViewItem(new String[]
                        {i.ToString(),
                         "0x" + stateResponse.StateBytes[i].ToString("X2"),
                         stateResponse.StateBytes[i].ToString()}));
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.esnLabel = new System.Windows.Forms.Label();
            this.esnValueLabel = new System.Windows.Forms.Label();
            this.stateBytesListView = new System.Windows.Forms.ListView();
            this.byteColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.hexColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.decimalColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // esnLabel
            // 
            this.esnLabel.Location = new System.Drawing.Point(12, 9);
            this.esnLabel.Name = "esnLabel";
            this.esnLabel.Size = new System.Drawing.Size(40, 20);
            this.esnLabel.TabIndex = 0;
            this.esnLabel.Text = "ESN:";
            this.esnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // esnValueLabel
            // 
            this.esnValueLabel.Location = new System.Drawing.Point(58, 9);
            this.esnValueLabel.Name = "esnValueLabel";
            this.esnValueLabel.Size = new System.Drawing.Size(210, 20);
            this.esnValueLabel.TabIndex = 1;
            this.esnValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stateBytesListView
            // 
            this.stateBytesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.byteColumnHeader,
            this.hexColumnHeader,
            this.decimalColumnHeader});
            this.stateBytesListView.FullRowSelect = true;
            this.stateBytesListView.GridLines = true;
            this.stateBytesListView.Location = new System.Drawing.Point(12, 34);
            this.stateBytesListView.MultiSelect = false;
            this.stateBytesListView.Name = "stateBytesListView";
            this.stateBytesListView.Size = new System.Drawing.Size(256, 392);
            this.stateBytesListView.TabIndex = 2;
            this.stateBytesListView.UseCompatibleStateImageBehavior = false;
            this.stateBytesListView.View = System.Windows.Forms.View.Details;
            // 
            // byteColumnHeader
            // 
            this.byteColumnHeader.Text = "State byte";
            this.byteColumnHeader.Width = 80;
            // 
            // hexColumnHeader
            // 
            this.hexColumnHeader.Text = "Hex";
            this.hexColumnHeader.Width = 70;
            // 
            // decimalColumnHeader
            // 
            this.decimalColumnHeader.Text = "Decimal";
            this.decimalColumnHeader.Width = 70;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(193, 438);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // statsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(280, 475);
            this.Controls.Add(this.esnLabel);
            this.Controls.Add(this.esnValueLabel);
            this.Controls.Add(this.stateBytesListView);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "statsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SMARTONE Diagnostic Information";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label esnLabel;
        private System.Windows.Forms.Label esnValueLabel;
        private System.Windows.Forms.ListView stateBytesListView;
        private System.Windows.Forms.ColumnHeader byteColumnHeader;
        private System.Windows.Forms.ColumnHeader hexColumnHeader;
        private System.Windows.Forms.ColumnHeader decimalColumnHeader;
        private System.Windows.Forms.Button okButton;
    }
}
