using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// Programs every unit listed in ProgrammingData with the three configuration frames built
    /// from the form, one unit after another, and records each unit programmed in the history
    /// files. It runs modally on its own thread (programmingThreadStart); the main form polls
    /// ProgrammingStatus to know when it has finished.
    /// </summary>
    public class programmingGeminisForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.programmingLabel = new System.Windows.Forms.Label();
            this.programmingProgressBar = new System.Windows.Forms.ProgressBar();
            this.resultListView = new System.Windows.Forms.ListView();
            this.ESNColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.COMSColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.resultColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // programmingLabel
            // 
            this.programmingLabel.AutoSize = true;
            this.programmingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.programmingLabel.Location = new System.Drawing.Point(12, 12);
            this.programmingLabel.Name = "programmingLabel";
            this.programmingLabel.Size = new System.Drawing.Size(160, 15);
            this.programmingLabel.Text = "Programming SMARTONE(s)...";
            // 
            // programmingProgressBar
            // 
            this.programmingProgressBar.Location = new System.Drawing.Point(12, 36);
            this.programmingProgressBar.Name = "programmingProgressBar";
            this.programmingProgressBar.Size = new System.Drawing.Size(376, 20);
            // 
            // resultListView
            // 
            this.resultListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ESNColumnHeader,
            this.COMSColumnHeader,
            this.resultColumnHeader});
            this.resultListView.FullRowSelect = true;
            this.resultListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.resultListView.Location = new System.Drawing.Point(12, 64);
            this.resultListView.MultiSelect = false;
            this.resultListView.Name = "resultListView";
            this.resultListView.Size = new System.Drawing.Size(376, 160);
            this.resultListView.UseCompatibleStateImageBehavior = false;
            this.resultListView.View = System.Windows.Forms.View.Details;
            // 
            // ESNColumnHeader
            // 
            this.ESNColumnHeader.Text = "ESN";
            this.ESNColumnHeader.Width = 80;
            // 
            // COMSColumnHeader
            // 
            this.COMSColumnHeader.Text = "COM";
            this.COMSColumnHeader.Width = 90;
            // 
            // resultColumnHeader
            // 
            this.resultColumnHeader.Text = "Result";
            this.resultColumnHeader.Width = 200;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(313, 232);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // programmingGeminisForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 267);
            this.Controls.Add(this.programmingLabel);
            this.Controls.Add(this.programmingProgressBar);
            this.Controls.Add(this.resultListView);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "programmingGeminisForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Programming";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.programmingGeminisForm_FormClosing);
            this.Shown += new System.EventHandler(this.programmingGeminisForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label programmingLabel;
        private System.Windows.Forms.ProgressBar programmingProgressBar;
        private System.Windows.Forms.ListView resultListView;
        private System.Windows.Forms.ColumnHeader ESNColumnHeader;
        private System.Windows.Forms.ColumnHeader COMSColumnHeader;
        private System.Windows.Forms.ColumnHeader resultColumnHeader;
        private System.Windows.Forms.Button okButton;

        private ListViewItem[] unitItems;
        private int programmedCount = 0;

        // The results are shown through BeginInvoke on the thread that runs this dialog.
        private delegate void SetResultCallback(int index, string result);

        public programmingGeminisForm()
        {
            InitializeComponent();

            // One result line per unit, in the order the units are programmed.
            unitItems = ProgrammingData.getInfo().pLVIA;
            foreach (ListViewItem myLVI in unitItems)
            {
                resultListView.Items.Add(new ListViewItem(new String[]
                    {myLVI.SubItems[0].Text,
                     myLVI.SubItems[2].Text,
                     "Waiting"}));
            }
            programmingProgressBar.Maximum = unitItems.Length;
        }

        private void programmingGeminisForm_Shown(object sender, EventArgs e)
        {
            ProgrammingStatus.SetHasStarted(true);
            // The units are programmed on a thread of their own, so the dialog keeps painting.
            Thread programmingUnitsThread = new Thread(new ThreadStart(programUnits));
            programmingUnitsThread.Start();
        }

        private void programmingGeminisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The dialog stays open until every unit has its result: the programming thread
            // shows its results on this form.
            e.Cancel = !okButton.Enabled;
        }

        /// <summary>
        /// Runs on its own thread: sends the operational, motion/COL and accum/count frames to
        /// each unit and checks each acknowledgement, AA 05 cmd crc. A unit whose three frames
        /// were all acknowledged gets a history record; any other unit is reported as failed.
        /// </summary>
        private void programUnits()
        {
            byte[][] configFrames = new byte[3][] { ProgrammingData.getOpCfg(), ProgrammingData.getMotCfg(), ProgrammingData.getAccumCountConfig() };
            byte[] historyRecord = buildHistoryRecord(configFrames);

            for (int n = 0; n < unitItems.Length; n++)
            {
                string result = "Programmed";
                this.BeginInvoke(new SetResultCallback(setResult), new object[] { n, "Programming..." });
                try
                {
                    // The pause between frames is the one the configuration read leaves between
                    // its three commands.
                    byte[][] replies = SerialExchange.Exchange(unitItems[n].SubItems[2].Text, configFrames, 300);
                    for (int k = 0; k < replies.Length; k++)
                    {
                        if (!CRCFunctions.Check16CRC(replies[k]))
                        {
                            result = "Failed: CRC Error -> 0x" + configFrames[k][2].ToString("X");
                            break;
                        }
                        if (replies[k][2] != configFrames[k][2]) // Command reply should match
                        {
                            result = "Failed: Response Error -> 0x" + configFrames[k][2].ToString("X");
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = "Failed: " + ex.Message;
                }

                if (result == "Programmed")
                {
                    historyWrite(historyRecord, unitItems[n].SubItems[0].Text);
                    programmedCount++;
                }
                this.BeginInvoke(new SetResultCallback(setResult), new object[] { n, result });
            }
            this.BeginInvoke(new MethodInvoker(programmingDone));
        }

        private void setResult(int index, string result)
        {
            resultListView.Items[index].SubItems[2].Text = result;
            if (result != "Programming...")
            {
                programmingProgressBar.Value = index + 1;
            }
        }

        private void programmingDone()
        {
            programmingLabel.Text = "Programming done: " + programmedCount.ToString() + " of " + unitItems.Length.ToString() + " SMARTONE(s) programmed";
            ProgrammingStatus.SetProgrammingStatus(true);
            okButton.Enabled = true;
            okButton.Focus();
        }

        /// <summary>
        /// Builds the 74-byte history record as updateFileWriteBuffer builds a profile: 0xAB, the
        /// blocks from offset 3 of the three frames at 1, 37 and 54, and the CRC-24 over bytes
        /// 0..70 stored low byte first in 71..73.
        /// </summary>
        private byte[] buildHistoryRecord(byte[][] configFrames)
        {
            byte[] record = new byte[74];

            record[0] = 0xAB;
            Array.ConstrainedCopy(configFrames[0], 3, record, 1, 36);
            Array.ConstrainedCopy(configFrames[1], 3, record, 37, 17);
            Array.ConstrainedCopy(configFrames[2], 3, record, 54, 17);

            uint crc_result = CRCFunctions.CalcCRC24(record, Convert.ToUInt16(71));

            record[71] = Convert.ToByte(crc_result & 0x000000ff);
            record[72] = Convert.ToByte((crc_result >> 8) & 0x000000ff);
            record[73] = Convert.ToByte((crc_result >> 16) & 0x000000ff);
            return record;
        }

        /// <summary>
        /// Appends one record to History.bhist2 and the matching line, date, time and ESN, to
        /// History.thist2, so line i of the text file names record i of the binary file.
        /// </summary>
        private void historyWrite(byte[] historyRecord, string ESN)
        {
            using (FileStream historyStream = new FileStream("C:/Taltevia/Files/History.bhist2", FileMode.Append))
            {
                historyStream.Write(historyRecord, 0, historyRecord.Length);
            }

            using (StreamWriter historyWriter = new StreamWriter("C:/Taltevia/Files/History.thist2", true))
            {
                historyWriter.Write(DateTime.Now.Date.ToShortDateString() + ",");
                historyWriter.Write(DateTime.Now.ToLocalTime().ToString("HH:mm") + ",");
                historyWriter.Write(ESN + historyWriter.NewLine);
            }
        }
    }
}
