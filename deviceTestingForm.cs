using System;
using System.Threading;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// Lists the units found by queryESN and tests each one on its port: the unit is asked for its
    /// ESN (0x01) and firmware versions (0x05) as queryESN asks, and passes when both replies are
    /// good and the ESN is the one listed for that port.
    /// </summary>
    public class deviceTestingForm : System.Windows.Forms.Form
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
            this.deviceListView = new System.Windows.Forms.ListView();
            this.ESNColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.TIFWVersionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.COMSColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.resultColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.testButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // deviceListView
            // 
            this.deviceListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ESNColumnHeader,
            this.TIFWVersionColumnHeader,
            this.COMSColumnHeader,
            this.resultColumnHeader});
            this.deviceListView.FullRowSelect = true;
            this.deviceListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.deviceListView.Location = new System.Drawing.Point(12, 12);
            this.deviceListView.MultiSelect = false;
            this.deviceListView.Name = "deviceListView";
            this.deviceListView.Size = new System.Drawing.Size(456, 180);
            this.deviceListView.UseCompatibleStateImageBehavior = false;
            this.deviceListView.View = System.Windows.Forms.View.Details;
            // 
            // ESNColumnHeader
            // 
            this.ESNColumnHeader.Text = "ESN";
            this.ESNColumnHeader.Width = 80;
            // 
            // TIFWVersionColumnHeader
            // 
            this.TIFWVersionColumnHeader.Text = "FW Ver";
            this.TIFWVersionColumnHeader.Width = 60;
            // 
            // COMSColumnHeader
            // 
            this.COMSColumnHeader.Text = "COM";
            this.COMSColumnHeader.Width = 90;
            // 
            // resultColumnHeader
            // 
            this.resultColumnHeader.Text = "Result";
            this.resultColumnHeader.Width = 220;
            // 
            // testButton
            // 
            this.testButton.Location = new System.Drawing.Point(312, 200);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(75, 23);
            this.testButton.Text = "Test";
            this.testButton.UseVisualStyleBackColor = true;
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(393, 200);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // deviceTestingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(480, 235);
            this.Controls.Add(this.deviceListView);
            this.Controls.Add(this.testButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "deviceTestingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device Testing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.deviceTestingForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView deviceListView;
        private System.Windows.Forms.ColumnHeader ESNColumnHeader;
        private System.Windows.Forms.ColumnHeader TIFWVersionColumnHeader;
        private System.Windows.Forms.ColumnHeader COMSColumnHeader;
        private System.Windows.Forms.ColumnHeader resultColumnHeader;
        private System.Windows.Forms.Button testButton;
        private System.Windows.Forms.Button closeButton;

        private byte[] getESNCommand = new byte[5] { 0xAA, 5, 1, 0x50, 0xD5 };
        private byte[] firmwareVersCommand = new byte[5] { 0xAA, 5, 5, 0x74, 0x93 };
        private string[] unitESNs;
        private string[] unitCOMs;

        // The results are shown through BeginInvoke on the thread that runs this dialog.
        private delegate void SetResultCallback(int index, string result);

        public deviceTestingForm(ListViewItem[] pLVIA)
        {
            InitializeComponent();

            // Items from the first queryESN pass carry a fourth sub-item (the baud rate), those
            // from the retry passes do not; only ESN, firmware and port are used.
            unitESNs = new string[pLVIA.Length];
            unitCOMs = new string[pLVIA.Length];
            for (int n = 0; n < pLVIA.Length; n++)
            {
                unitESNs[n] = pLVIA[n].SubItems[0].Text;
                unitCOMs[n] = pLVIA[n].SubItems[2].Text;
                deviceListView.Items.Add(new ListViewItem(new String[]
                    {pLVIA[n].SubItems[0].Text,
                     pLVIA[n].SubItems[1].Text,
                     pLVIA[n].SubItems[2].Text,
                     ""}));
            }
        }

        private void testButton_Click(object sender, EventArgs e)
        {
            testButton.Enabled = false;
            closeButton.Enabled = false;
            foreach (ListViewItem myLVI in deviceListView.Items)
            {
                myLVI.SubItems[3].Text = "Waiting";
            }
            // The units are tested on a thread of their own, so the dialog keeps painting.
            Thread testThread = new Thread(new ThreadStart(testUnits));
            testThread.Start();
        }

        private void deviceTestingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The dialog stays open while a test runs: the test thread shows its results on
            // this form.
            e.Cancel = !closeButton.Enabled;
        }

        /// <summary>
        /// Runs on its own thread: one session per unit on its port, asking for the ESN and then
        /// the firmware versions with the pause queryESN leaves between them.
        /// </summary>
        private void testUnits()
        {
            for (int n = 0; n < unitCOMs.Length; n++)
            {
                this.BeginInvoke(new SetResultCallback(setResult), new object[] { n, "Testing..." });
                this.BeginInvoke(new SetResultCallback(setResult), new object[] { n, testUnit(unitESNs[n], unitCOMs[n]) });
            }
            this.BeginInvoke(new MethodInvoker(testDone));
        }

        private string testUnit(string ESN, string COMS)
        {
            byte[][] requests = new byte[2][] { getESNCommand, firmwareVersCommand };
            byte[][] replies;
            try
            {
                replies = SerialExchange.Exchange(COMS, requests, 1000);
            }
            catch (Exception ex)
            {
                return "Fail: " + ex.Message;
            }

            for (int k = 0; k < requests.Length; k++)
            {
                // Both replies are 9 bytes in total: 0xAA, length, command, 4 data bytes and CRC.
                if (replies[k][1] != 9)
                {
                    return "Fail: Command Error -> 0x" + requests[k][2].ToString("X");
                }
                if (!CRCFunctions.Check16CRC(replies[k]))
                {
                    return "Fail: CRC Error -> 0x" + requests[k][2].ToString("X");
                }
                if (replies[k][2] != requests[k][2]) // Command reply should match
                {
                    return "Fail: Response Error -> 0x" + requests[k][2].ToString("X");
                }
            }

            // The ESN is built big-endian from data bytes 3 to 6, as queryESN builds it.
            UInt32 answeredESN = Convert.ToUInt32((replies[0][3] << 24) + (replies[0][4] << 16) + (replies[0][5] << 8) + replies[0][6]);
            if (answeredESN.ToString() != ESN)
            {
                return "Fail: answered with ESN " + answeredESN.ToString();
            }
            return "Pass";
        }

        private void setResult(int index, string result)
        {
            deviceListView.Items[index].SubItems[3].Text = result;
        }

        private void testDone()
        {
            testButton.Enabled = true;
            closeButton.Enabled = true;
        }
    }
}
