/*
 * Runs a repeated vibration-sensitivity test against one unit chosen from the list passed to the
 * constructor. Each unit is reached through its COM port. Start checks that the port still exists
 * and sends a first query. It then spins a DoEvents loop while vibTimer's ticks reopen the port
 * every 30 seconds, send QueryVibStatus, read one framed reply and validate it. Every second good
 * reply is shown as that minute's reading, and the Min/Max boxes are updated with it. The loop
 * ends when Stop is pressed, the form closes, three failures occur in a row, or a timed test's
 * minute count is reached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SMARTONE
{
    public class vibSensorTestingForm : System.Windows.Forms.Form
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
            // components owns the serial port and timer created in InitializeComponent, so
            // disposing it releases both.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMARTONE.vibSensorTestingForm));
            this.startTestButton = new System.Windows.Forms.Button();
            this.stopTestButton = new System.Windows.Forms.Button();
            this.VSTGroupBox = new System.Windows.Forms.GroupBox();
            this.sensitivityOfPreMinGroupBox = new System.Windows.Forms.GroupBox();
            this.currentTextBox = new System.Windows.Forms.TextBox();
            this.minimumLabel = new System.Windows.Forms.Label();
            this.vibOutRichTextBox = new System.Windows.Forms.RichTextBox();
            this.currentLabel = new System.Windows.Forms.Label();
            this.maximumLabel = new System.Windows.Forms.Label();
            this.maxTextBox = new System.Windows.Forms.TextBox();
            this.minTextBox = new System.Windows.Forms.TextBox();
            this.SMARTONE_ComboBox = new System.Windows.Forms.ComboBox();
            this.VST_MinutesOfTestingPanel = new System.Windows.Forms.Panel();
            this.minuteOfTestingLabel = new System.Windows.Forms.Label();
            this.VST_MinutesOfTesting_NUD = new myNUD();
            this.timedTestingCheckBox = new System.Windows.Forms.CheckBox();
            this.smartoneLabel = new System.Windows.Forms.Label();
            this.ttLabel = new System.Windows.Forms.Label();
            this.vibTestSerialPort = new System.IO.Ports.SerialPort(this.components);
            this.vibTimer = new System.Windows.Forms.Timer(this.components);
            this.VSTGroupBox.SuspendLayout();
            this.sensitivityOfPreMinGroupBox.SuspendLayout();
            this.VST_MinutesOfTestingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VST_MinutesOfTesting_NUD)).BeginInit();
            this.SuspendLayout();
            // 
            // startTestButton
            // 
            this.startTestButton.Location = new System.Drawing.Point(112, 278);
            this.startTestButton.Name = "startTestButton";
            this.startTestButton.Size = new System.Drawing.Size(68, 22);
            this.startTestButton.Text = "Start";
            this.startTestButton.UseVisualStyleBackColor = true;
            this.startTestButton.Click += new System.EventHandler(this.startTestButton_Click);
            // 
            // stopTestButton
            // 
            this.stopTestButton.Location = new System.Drawing.Point(185, 278);
            this.stopTestButton.Name = "stopTestButton";
            this.stopTestButton.Size = new System.Drawing.Size(68, 22);
            this.stopTestButton.Text = "Stop";
            this.stopTestButton.UseVisualStyleBackColor = true;
            this.stopTestButton.Click += new System.EventHandler(this.stopTestButton_Click);
            // 
            // VSTGroupBox
            // 
            this.VSTGroupBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.VSTGroupBox.Controls.Add(this.sensitivityOfPreMinGroupBox);
            this.VSTGroupBox.Controls.Add(this.SMARTONE_ComboBox);
            this.VSTGroupBox.Controls.Add(this.VST_MinutesOfTestingPanel);
            this.VSTGroupBox.Controls.Add(this.timedTestingCheckBox);
            this.VSTGroupBox.Controls.Add(this.smartoneLabel);
            this.VSTGroupBox.Controls.Add(this.ttLabel);
            this.VSTGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VSTGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VSTGroupBox.ForeColor = System.Drawing.Color.Black;
            this.VSTGroupBox.Location = new System.Drawing.Point(12, 4);
            this.VSTGroupBox.Name = "VSTGroupBox";
            this.VSTGroupBox.Size = new System.Drawing.Size(341, 268);
            this.VSTGroupBox.UseCompatibleTextRendering = true;
            // 
            // sensitivityOfPreMinGroupBox
            // 
            this.sensitivityOfPreMinGroupBox.Controls.Add(this.currentTextBox);
            this.sensitivityOfPreMinGroupBox.Controls.Add(this.minimumLabel);
            this.sensitivityOfPreMinGroupBox.Controls.Add(this.vibOutRichTextBox);
            this.sensitivityOfPreMinGroupBox.Controls.Add(this.currentLabel);
            this.sensitivityOfPreMinGroupBox.Controls.Add(this.maximumLabel);
            this.sensitivityOfPreMinGroupBox.Controls.Add(this.maxTextBox);
            this.sensitivityOfPreMinGroupBox.Controls.Add(this.minTextBox);
            this.sensitivityOfPreMinGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sensitivityOfPreMinGroupBox.Location = new System.Drawing.Point(6, 102);
            this.sensitivityOfPreMinGroupBox.Name = "sensitivityOfPreMinGroupBox";
            this.sensitivityOfPreMinGroupBox.Size = new System.Drawing.Size(329, 160);
            this.sensitivityOfPreMinGroupBox.Text = "Sensitivity of Previous Minute";
            // 
            // currentTextBox
            // 
            this.currentTextBox.BackColor = System.Drawing.Color.White;
            this.currentTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.currentTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentTextBox.ForeColor = System.Drawing.Color.RoyalBlue;
            this.currentTextBox.Location = new System.Drawing.Point(63, 74);
            this.currentTextBox.MaxLength = 5;
            this.currentTextBox.Name = "currentTextBox";
            this.currentTextBox.ReadOnly = true;
            this.currentTextBox.ShortcutsEnabled = false;
            this.currentTextBox.Size = new System.Drawing.Size(29, 29);
            // 
            // minimumLabel
            // 
            this.minimumLabel.AutoSize = true;
            this.minimumLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minimumLabel.Location = new System.Drawing.Point(20, 58);
            this.minimumLabel.Name = "minimumLabel";
            this.minimumLabel.Size = new System.Drawing.Size(24, 13);
            this.minimumLabel.Text = "Min";
            // 
            // vibOutRichTextBox
            // 
            this.vibOutRichTextBox.BackColor = System.Drawing.Color.White;
            this.vibOutRichTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vibOutRichTextBox.ForeColor = System.Drawing.Color.Black;
            this.vibOutRichTextBox.Location = new System.Drawing.Point(175, 23);
            this.vibOutRichTextBox.MaxLength = 5000;
            this.vibOutRichTextBox.Name = "vibOutRichTextBox";
            this.vibOutRichTextBox.ReadOnly = true;
            this.vibOutRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.vibOutRichTextBox.Size = new System.Drawing.Size(137, 114);
            this.vibOutRichTextBox.Text = "";
            // 
            // currentLabel
            // 
            this.currentLabel.AutoSize = true;
            this.currentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentLabel.Location = new System.Drawing.Point(57, 58);
            this.currentLabel.Name = "currentLabel";
            this.currentLabel.Size = new System.Drawing.Size(41, 13);
            this.currentLabel.Text = "Current";
            // 
            // maximumLabel
            // 
            this.maximumLabel.AutoSize = true;
            this.maximumLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maximumLabel.Location = new System.Drawing.Point(109, 58);
            this.maximumLabel.Name = "maximumLabel";
            this.maximumLabel.Size = new System.Drawing.Size(27, 13);
            this.maximumLabel.Text = "Max";
            // 
            // maxTextBox
            // 
            this.maxTextBox.BackColor = System.Drawing.Color.White;
            this.maxTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.maxTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxTextBox.ForeColor = System.Drawing.Color.RoyalBlue;
            this.maxTextBox.Location = new System.Drawing.Point(108, 74);
            this.maxTextBox.MaxLength = 5;
            this.maxTextBox.Name = "maxTextBox";
            this.maxTextBox.ReadOnly = true;
            this.maxTextBox.ShortcutsEnabled = false;
            this.maxTextBox.Size = new System.Drawing.Size(29, 29);
            // 
            // minTextBox
            // 
            this.minTextBox.BackColor = System.Drawing.Color.White;
            this.minTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.minTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minTextBox.ForeColor = System.Drawing.Color.RoyalBlue;
            this.minTextBox.Location = new System.Drawing.Point(18, 74);
            this.minTextBox.MaxLength = 5;
            this.minTextBox.Name = "minTextBox";
            this.minTextBox.ReadOnly = true;
            this.minTextBox.ShortcutsEnabled = false;
            this.minTextBox.Size = new System.Drawing.Size(29, 29);
            // 
            // SMARTONE_ComboBox
            // 
            this.SMARTONE_ComboBox.BackColor = System.Drawing.Color.White;
            this.SMARTONE_ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SMARTONE_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SMARTONE_ComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SMARTONE_ComboBox.ForeColor = System.Drawing.Color.Black;
            this.SMARTONE_ComboBox.FormattingEnabled = true;
            this.SMARTONE_ComboBox.Location = new System.Drawing.Point(24, 54);
            this.SMARTONE_ComboBox.Name = "SMARTONE_ComboBox";
            this.SMARTONE_ComboBox.Size = new System.Drawing.Size(112, 22);
            // 
            // VST_MinutesOfTestingPanel
            // 
            this.VST_MinutesOfTestingPanel.Controls.Add(this.minuteOfTestingLabel);
            this.VST_MinutesOfTestingPanel.Controls.Add(this.VST_MinutesOfTesting_NUD);
            this.VST_MinutesOfTestingPanel.Enabled = false;
            this.VST_MinutesOfTestingPanel.Location = new System.Drawing.Point(209, 54);
            this.VST_MinutesOfTestingPanel.Name = "VST_MinutesOfTestingPanel";
            this.VST_MinutesOfTestingPanel.Size = new System.Drawing.Size(117, 42);
            // 
            // minuteOfTestingLabel
            // 
            this.minuteOfTestingLabel.AutoSize = true;
            this.minuteOfTestingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minuteOfTestingLabel.Location = new System.Drawing.Point(11, 2);
            this.minuteOfTestingLabel.Name = "minuteOfTestingLabel";
            this.minuteOfTestingLabel.Size = new System.Drawing.Size(94, 13);
            this.minuteOfTestingLabel.Text = "Minutes of Testing";
            // 
            // VST_MinutesOfTesting_NUD
            // 
            this.VST_MinutesOfTesting_NUD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.VST_MinutesOfTesting_NUD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VST_MinutesOfTesting_NUD.ForeColor = System.Drawing.Color.Black;
            this.VST_MinutesOfTesting_NUD.Location = new System.Drawing.Point(53, 18);
            this.VST_MinutesOfTesting_NUD.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.VST_MinutesOfTesting_NUD.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.VST_MinutesOfTesting_NUD.Name = "VST_MinutesOfTesting_NUD";
            this.VST_MinutesOfTesting_NUD.Size = new System.Drawing.Size(49, 20);
            this.VST_MinutesOfTesting_NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.VST_MinutesOfTesting_NUD.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // timedTestingCheckBox
            // 
            this.timedTestingCheckBox.AutoSize = true;
            this.timedTestingCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.timedTestingCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timedTestingCheckBox.Location = new System.Drawing.Point(262, 27);
            this.timedTestingCheckBox.Name = "timedTestingCheckBox";
            this.timedTestingCheckBox.Size = new System.Drawing.Size(65, 17);
            this.timedTestingCheckBox.Text = "Enabled";
            this.timedTestingCheckBox.UseVisualStyleBackColor = true;
            this.timedTestingCheckBox.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // smartoneLabel
            // 
            this.smartoneLabel.AutoSize = true;
            this.smartoneLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smartoneLabel.Location = new System.Drawing.Point(24, 28);
            this.smartoneLabel.Name = "smartoneLabel";
            this.smartoneLabel.Size = new System.Drawing.Size(89, 15);
            this.smartoneLabel.Text = "SMARTONE(s)";
            // 
            // ttLabel
            // 
            this.ttLabel.AutoSize = true;
            this.ttLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttLabel.Location = new System.Drawing.Point(171, 28);
            this.ttLabel.Name = "ttLabel";
            this.ttLabel.Size = new System.Drawing.Size(74, 13);
            this.ttLabel.Text = "Timed Testing";
            // 
            // vibTestSerialPort
            // 
            this.vibTestSerialPort.BaudRate = 9600;
            this.vibTestSerialPort.ReadBufferSize = 50;
            this.vibTestSerialPort.ReadTimeout = 500;
            this.vibTestSerialPort.WriteBufferSize = 50;
            // 
            // vibTimer
            // 
            this.vibTimer.Interval = 65000;
            this.vibTimer.Tick += new System.EventHandler(this.vibTimer_Tick);
            // 
            // vibSensorTestingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(365, 312);
            this.Controls.Add(this.VSTGroupBox);
            this.Controls.Add(this.stopTestButton);
            this.Controls.Add(this.startTestButton);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "vibSensorTestingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vibration Sensor Testing";
            this.Load += new System.EventHandler(this.vibSensorTestingForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.stopTestButton_Click);
            this.VSTGroupBox.ResumeLayout(false);
            this.VSTGroupBox.PerformLayout();
            this.sensitivityOfPreMinGroupBox.ResumeLayout(false);
            this.sensitivityOfPreMinGroupBox.PerformLayout();
            this.VST_MinutesOfTestingPanel.ResumeLayout(false);
            this.VST_MinutesOfTestingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VST_MinutesOfTesting_NUD)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button startTestButton;
        private System.Windows.Forms.Button stopTestButton;
        private System.Windows.Forms.GroupBox VSTGroupBox;
        private System.Windows.Forms.RichTextBox vibOutRichTextBox;
        private System.Windows.Forms.Label minuteOfTestingLabel;
        private myNUD VST_MinutesOfTesting_NUD;
        private System.Windows.Forms.TextBox minTextBox;
        private System.Windows.Forms.Label ttLabel;
        private System.Windows.Forms.Panel VST_MinutesOfTestingPanel;
        private System.Windows.Forms.CheckBox timedTestingCheckBox;
        private System.Windows.Forms.TextBox maxTextBox;
        private System.Windows.Forms.TextBox currentTextBox;
        private System.Windows.Forms.Label maximumLabel;
        private System.Windows.Forms.Label currentLabel;
        private System.Windows.Forms.Label minimumLabel;
        private System.Windows.Forms.ComboBox SMARTONE_ComboBox;
        private System.Windows.Forms.Label smartoneLabel;
        private System.Windows.Forms.Timer vibTimer;
        private System.Windows.Forms.GroupBox sensitivityOfPreMinGroupBox;
        internal System.IO.Ports.SerialPort vibTestSerialPort;
        private byte ErrorCOMsArrayIndex;
        /// <summary>
        /// Incremented once per tick and reset by Start; with two ticks a minute, timerCount / 2 is
        /// the elapsed minute count used for labels and the timeout.
        /// </summary>
        internal uint timerCount;
        internal int my9600;
        /// <summary>
        /// Counts failures since the last good reply; a valid matching reply resets it, and
        /// reaching 3 ends the test.
        /// </summary>
        internal byte errorCount;
        /// <summary>
        /// min and max hold the extremes of displayed readings and are reseeded only when a reading
        /// is shown for minute 1.
        /// </summary>
        internal byte min;
        internal byte max;
        /// <summary>
        /// Flips on every valid reply, and only a reply that finds it true is displayed, so one of
        /// each minute's two readings is shown; it is not reset by Start.
        /// </summary>
        internal bool AppendNow;

        /// <summary>
        /// Prepares the columns of the hidden list view that keeps each unit's ESN, firmware
        /// version and COM name.
        /// </summary>
        private void Setup_Form()
        {
            myFirmwareESNListView.Columns.AddRange(new ColumnHeader[] { this.ESNColumnHeader, this.TIFWVersionColumnHeader, this.COMSColumnHeader });
            myFirmwareESNListView.Name = "myFirmwareESNListView";
            //     === ESNColumnHeader ===
            ESNColumnHeader.Text = "ESN";
            ESNColumnHeader.Width = 68;
            //     === TIFWVersionColumnHeader ===
            TIFWVersionColumnHeader.Text = "FW Ver";
            TIFWVersionColumnHeader.Width = 81;
            //     === COMSColumnHeader ===            
            COMSColumnHeader.Text = "COM";
        }

        private string myErrorString = "";
        /// <summary>
        /// Never added to Controls; its items are filled in the same loop as SMARTONE_ComboBox, so
        /// combo index i names list item i.
        /// </summary>
        private System.Windows.Forms.ListView myFirmwareESNListView = new System.Windows.Forms.ListView();
        private System.Windows.Forms.ColumnHeader ESNColumnHeader = new System.Windows.Forms.ColumnHeader();
        private System.Windows.Forms.ColumnHeader TIFWVersionColumnHeader = new System.Windows.Forms.ColumnHeader();
        private System.Windows.Forms.ColumnHeader COMSColumnHeader = new System.Windows.Forms.ColumnHeader();

        /// <summary>
        /// Cleared by Stop, by form closing or after three errors, which ends the wait loop in
        /// startTestButton_Click.
        /// </summary>
        private bool testNotDone = true;
        /// <summary>
        /// Element 1 is used as the write length (5, the whole array), and element 2 is compared
        /// against byte 2 of each reply.
        /// </summary>
        private byte[] QueryVibStatus = new byte[] { 0xAA, 0x05, 0x4B, 0x0E, 0x38 };
        /// <summary>
        /// Untimed tests use this very large minute limit, so only Stop or errors end them.
        /// </summary>
        internal uint timeoutMinutes = 268435455;
        internal string myCOMSText = "COM";

        /// <summary>
        /// Every item needs at least three subitems; an empty array makes SelectedIndex = 0 throw
        /// because the combo box has no entries.
        /// </summary>
        public vibSensorTestingForm(System.Windows.Forms.ListViewItem[] pLVIA)
        {
            InitializeComponent();
            Setup_Form();
            foreach (System.Windows.Forms.ListViewItem myLVI in pLVIA )
            {
                myFirmwareESNListView.Items.Add(new ListViewItem(new String[]
	    				{myLVI.SubItems[0].Text, 
	    				 myLVI.SubItems[1].Text, 
	    				 myLVI.SubItems[2].Text}));
                SMARTONE_ComboBox.Items.Add((myLVI.SubItems[0].Text).ToString());
            }
            // The first unit is preselected, so Start has a valid index unless the list is empty.
            SMARTONE_ComboBox.SelectedIndex = 0;
            sCOMSError.Clear();
            sCOMSError.setArraySize(myFirmwareESNListView.Items.Count);
        }

        /// <summary>
        /// The minutes selector (3 to 240, default 5) is usable only while timed testing is
        /// checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (timedTestingCheckBox.Checked)
            {
                VST_MinutesOfTestingPanel.Enabled = true;
            }
            else
            {
                VST_MinutesOfTestingPanel.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the whole test inside this handler: it validates the selection and port, sends an
        /// initial query, then pumps messages until the test ends, so the Tick handler executes
        /// from within this loop.
        /// </summary>
        private void startTestButton_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ListViewItem myLVI = new System.Windows.Forms.ListViewItem();
            testNotDone = true;
            timerCount = 0;

            // Previous readings are cleared only after confirmation; declining leaves them and
            // aborts the start.
            if (vibOutRichTextBox.TextLength != 0)
            {
                if (MessageBox.Show("All readings will be lost!\nClick Yes to continue. Click No to abort.", "Clear and Start Testing", 
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    vibOutRichTextBox.Clear();
                    minTextBox.Text = String.Empty;
                    maxTextBox.Text = String.Empty;
                    currentTextBox.Text = String.Empty;
                }
                else
                {
                    return;
                }
            }

            if (SMARTONE_ComboBox.Items.Count == 1)
            {
                myLVI = myFirmwareESNListView.Items[0];
                myLVI.Selected = true;
            }
            int myIndex = SMARTONE_ComboBox.SelectedIndex;

            if (myIndex == -1)
            {
                MessageBox.Show("Please Try Again", "Error");
                return;
            }

            // The combo index picks the matching hidden list item, whose third subitem is the COM
            // port name.
            myLVI = myFirmwareESNListView.Items[myIndex];
            myLVI.Selected = true;
            myCOMSText = myLVI.SubItems[2].Text;
            SMARTONE_ComboBox.Enabled = false;

            timedTestingCheckBox.Enabled = false;

            bool myPortFound = false;
            // A port counts as present only on an exact name match, such as "COM4" against "COM4".
            foreach (string s in System.IO.Ports.SerialPort.GetPortNames())
            {
                if (s == myCOMSText)
                {
                    myPortFound = true;
                }
            }
            // The selector and check box are unlocked again here because no test was started.
            if (myPortFound == false)
            {
                MessageBox.Show("Unit is no longer attached or driver\nis no longer recognized by Windows.", 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                SMARTONE_ComboBox.Enabled = true;
                timedTestingCheckBox.Enabled = true;
                return;
            }

            // The first tick fires after 32 s, and each tick sets 30 s from then on.
            vibTimer.Interval = 32000;
            if (timedTestingCheckBox.Checked)
            {
                // For example, 5 minutes lets the loop below run until timerCount reaches 10.
                timeoutMinutes = System.Convert.ToUInt32(VST_MinutesOfTesting_NUD.Value);
            }
            else
            {
                timeoutMinutes = 268435455;
            }

            // Cancel only unlocks the controls; nothing has been sent yet.
            if (MessageBox.Show("Updates will occur every minute. \nTo stop this test, simply press\nthe Stop button.",
                "Vibration Testing", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;

                vibOutRichTextBox.SelectionFont = new Font(vibOutRichTextBox.SelectionFont.FontFamily, (float)10.0, FontStyle.Bold);
                vibOutRichTextBox.AppendText("Test Started");
                vibOutRichTextBox.SelectionFont = new Font(vibOutRichTextBox.SelectionFont.FontFamily, (float)10.0, FontStyle.Regular);

                startTestButton.Enabled = false;
                this.Refresh();

                System.Threading.Thread.Sleep(300);

                // A local port is opened for this query and closed at once; the reply is not read
                // here.
                using (System.IO.Ports.SerialPort myVibTestSerialPort = new System.IO.Ports.SerialPort(myCOMSText, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One))
                {
                    myVibTestSerialPort.DtrEnable = false;
                    try
                    {
                        if (myVibTestSerialPort.IsOpen) myVibTestSerialPort.Close();
                        myVibTestSerialPort.DtrEnable = true;
                        myVibTestSerialPort.Open();
                        System.Threading.Thread.Sleep(1500);
                        // The port waits 1.5 s after opening with DTR raised before the query is
                        // written.
                        myVibTestSerialPort.Write(QueryVibStatus, 0, QueryVibStatus[1]);
                    }
                    finally
                    {
                        if (myVibTestSerialPort.IsOpen) myVibTestSerialPort.Close();
                    }
                }
                
                vibTimer.Start();
                this.Cursor = Cursors.Default;
                // Busy-waits while pumping messages so Stop, form closing and vibTimer ticks are
                // processed; for a 5-minute test it exits once timerCount / 2 reaches 5.
                while (testNotDone && (timerCount / 2) < timeoutMinutes)
                {                   
                    Application.DoEvents();
                }

                // Stopping here covers the timed exit, where no other code has stopped the timer.
                if (vibTimer.Enabled)
                {
                    vibTimer.Stop();
                }

                vibOutRichTextBox.SelectionFont = new Font(vibOutRichTextBox.SelectionFont.FontFamily, (float)10.0, FontStyle.Bold);
                vibOutRichTextBox.AppendText("\nTest Done");
                vibOutRichTextBox.SelectionFont = new Font(vibOutRichTextBox.SelectionFont.FontFamily, (float)10.0, FontStyle.Regular);
                startTestButton.Enabled = true;
            }
            else
            {
                SMARTONE_ComboBox.Enabled = true;
                timedTestingCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// Also handles FormClosing, so closing the window ends the wait loop and the timer as
        /// well.
        /// </summary>
        private void stopTestButton_Click(object sender, System.EventArgs e)
        {
            testNotDone = false;
            timedTestingCheckBox.Enabled = true;
            SMARTONE_ComboBox.Enabled = true;
            vibTimer.Stop();
        }

        private void vibSensorTestingForm_Load(object sender, System.EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Opens the port each tick, sends the query, reads one packet, validates it and updates
        /// the display or error state. It then advances timerCount, which drives both the minute
        /// labels and the timeout.
        /// </summary>
        private void vibTimer_Tick(object sender, System.EventArgs e)
        {
            byte myCount = 0;
            int myPacketLength = 0;
            bool myPacketDone = false;
            byte myVibFromCursor = 0;
            byte[] myReadBuffer = new byte[10];

            vibTimer.Interval = 30000;

            // Serves as a second guard behind Start's loop limit; the +1 cannot overflow even with
            // the untimed limit.
            if ((timerCount / 2) >= (timeoutMinutes + 1))
            {
                vibTimer.Stop();
                return;
            }

            myCount = 0;
            Array.Clear(myReadBuffer,0,myReadBuffer.Length);
            using (System.IO.Ports.SerialPort myVibTestSerialPort = new System.IO.Ports.SerialPort(myCOMSText, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One))
            {
                try
                {
                    if (myVibTestSerialPort.IsOpen) myVibTestSerialPort.Close();
                    myVibTestSerialPort.DtrEnable = true;
                    myVibTestSerialPort.Open();
                    System.Threading.Thread.Sleep(1500);
                    myVibTestSerialPort.Write(QueryVibStatus, 0, QueryVibStatus[1]);
                    // Each single-byte read may wait up to 2 s; a timeout throws and is counted by
                    // the catch below.
                    myVibTestSerialPort.ReadTimeout = 2000;
                    // Bytes are read one at a time into a 10-byte buffer until a frame starting
                    // with 0xAA has as many bytes as its byte 1 gives.
                    while (myPacketDone == false)
                    {
                        // myCount is used as the index before it increments, so the first byte
                        // lands in element 0.
                        myVibTestSerialPort.Read(myReadBuffer, myCount++, 1);
                        if (myReadBuffer[0] == 0xAA)
                        {
                            if (myCount >= 2)
                            {
                                if (myCount == 2)
                                {
                                    // Taken once, when the second byte arrives; a length byte of
                                    // 12 gives 7.
                                    myPacketLength = myReadBuffer[1] - 5;
                                }
                                // When an oversized length is claimed, reading stops and the
                                // partial buffer goes to the CRC check.
                                if (myPacketLength > 45)
                                {
                                    myCount = 0;
                                    myPacketDone = true;
                                }
                                else if ((myReadBuffer[1] > 0) && (myCount >= myReadBuffer[1]))
                                {
                                    myCount = 0;
                                    myPacketDone = true;
                                }
                            }
                        }
                        else
                        {
                            // Bytes before a 0xAA are discarded, because each one is written to
                            // element 0 again.
                            myCount = 0;
                        }
                    }

                    if (CRCFunctions.Check16CRC(myReadBuffer))
                    {
                        // The reply's byte 2 must echo the query's byte 2; a mismatch is recorded
                        // as an error and does not reset errorCount.
                        if (myReadBuffer[2] != QueryVibStatus[2])
                        {
                            sCOMSError.sErrorArray[ErrorCOMsArrayIndex] = myErrorString = "Error -> 0x" + QueryVibStatus[2].ToString("X");
                            sCOMSError.sErrorCOMsArray[ErrorCOMsArrayIndex] = myCOMSText;
                            ErrorCOMsArrayIndex++;
                            sCOMSError.sCRCErrorFlag = true;
                            errorCount++;
                        }
                        else
                        {
                            // Only the low seven bits of byte 4 are kept, so readings range from 0
                            // to 127; 0xC5 becomes 69.
                            myVibFromCursor = System.Convert.ToByte((myReadBuffer[4]) & (0x7F));
                            if (AppendNow)
                            {
                                // This is true when timerCount is 0 or 1, so min and max are
                                // reseeded whichever of the first two ticks is displayed.
                                if ((timerCount / 2) + 1 == 1)
                                {
                                    min = max = myVibFromCursor;
                                    minTextBox.Text = myVibFromCursor.ToString();
                                    maxTextBox.Text = myVibFromCursor.ToString();
                                    currentTextBox.Text = myVibFromCursor.ToString();
                                }
                                currentTextBox.Text = myVibFromCursor.ToString();
                                if (myVibFromCursor < min)
                                {
                                    minTextBox.Text = myVibFromCursor.ToString();
                                    min = myVibFromCursor;
                                }
                                if (myVibFromCursor > max)
                                {
                                    maxTextBox.Text = myVibFromCursor.ToString();
                                    max = myVibFromCursor;
                                }

                                // The minute label is timerCount / 2 + 1; the second tick
                                // (timerCount 1) shows as "1 - value".
                                vibOutRichTextBox.AppendText("\n" + ((timerCount / 2) + 1).ToString() + " - " + myVibFromCursor.ToString());
                                vibOutRichTextBox.SelectionStart = vibOutRichTextBox.TextLength;
                                vibOutRichTextBox.ScrollToCaret();

                                AppendNow = false;
                            }
                            else
                            {
                                AppendNow = true;
                            }
                            // Any valid matching reply clears the run of failures, even one that
                            // is not displayed.
                            errorCount = 0;
                        }
                    }
                    else
                    {
                        // CRC failures are labelled with timerCount / 2, without the +1 used for
                        // readings.
                        vibOutRichTextBox.AppendText("\n" + (timerCount / 2).ToString() + " - Error");
                        sCOMSError.sErrorArray[ErrorCOMsArrayIndex] = myErrorString = "CRC Error -> 0x" + QueryVibStatus[2].ToString("X");
                        sCOMSError.sErrorCOMsArray[ErrorCOMsArrayIndex++] = myCOMSText;
                        sCOMSError.sCRCErrorFlag = true;
                        errorCount++;
                    }

                    Array.Clear(myReadBuffer, 0, myReadBuffer.Length);
                    myPacketDone = false;
                }
                catch (Exception eN)
                {
                    // Timeouts and port errors are counted like bad replies, and their message is
                    // kept for the final dialog.
                    errorCount++;
                    myErrorString = eN.Message;
                }
                finally
                {
                    // This runs after success, failure or exception alike; three failures in a row
                    // stop the timer and end Start's wait loop before the port is closed.
                    if (errorCount >= 3)
                    {
                        testNotDone = false;
                        vibTimer.Stop();
                        MessageBox.Show(myErrorString.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    if (myVibTestSerialPort.IsOpen) myVibTestSerialPort.Close();
                }
            }            
            // This also runs after caught errors, so a failed tick still uses up half a minute of
            // the test time.
            timerCount++;
        }
    }
}
