using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Threading;

namespace SMARTONE
{
    //--------------------------------------------------------------------------
    /// <summary>
    /// geminiConfigToolForm
    /// </summary>
    //--------------------------------------------------------------------------
    public partial class geminiConfigToolForm : Form
    {
        #region Variables
        /// <summary>
        /// This flag is volatile because it is read from a worker thread. Without that, a cached
        /// value could keep the loop running after a stop request.
        /// </summary>
        private volatile bool _shouldStop;
        
        // this variable is set whenever NewDefault or Load are used to let UpdateParams know
        // that the NUDs are being updated manually and not from the Device.
        private bool UpdateFromDevice;

        // ARM FW Major
        private byte ARM_FW_Ver_Major = 0;

        // ARM FW Minor
        private byte ARM_FW_Ver_Minor = 0;

        // TI FW Major
        private byte TI_FW_Ver_Major = 0;

        // TI FW Minor
        private byte TI_FW_Ver_Minor = 0;

        // the amount of tries to get the esn before stopping
        private byte esnRetry = 2;

        // the amount of secs for a tooltip window to be displayed
        private byte toolTimerCounter;

        // used by the tool tip windoe when performing a search on device history
        private int counter;

        // the delay between esn tries
        private byte toolTimerDelaySecs = 4;

        // the index counter for addition to the time interval array box
        private int timeIntervalArrayIndex;
        
        // this is the entered esn
        private uint myESNVariable;

        /// <summary>
        /// These flags drive the under-100-meter warnings shown after a file load. They are reset
        /// once the warnings have been shown.
        /// </summary>
        private bool IsOldParameter;
        private bool IsOldParameter1;

        private Mode_Of_Operation modeOfOperation;

        // conversion factors for the InCOLSquare areas
        private double insideCOLSquareMeters = 100;
        /// <summary>
        /// These factors express the same base square size in each unit: 100 meters, 0.1 km, 110
        /// yards or 0.063 miles. The previously selected unit is kept in previousUnits.
        /// </summary>
        private double insideCOLSquareKilometers = 0.1;
        private double insideCOLSquareYards = 110;
        private double insideCOLSquareMiles = 0.063;
        
        // the converted strings for NUDs
        private string days = "00";
        /// <summary>
        /// These fields hold two-digit text, so zero is stored as "00", not "0".
        /// </summary>
        private string hours = "00";
        private string minutes = "00";
        private string GMThours = "00";
        private string GMTmins = "00";
        // the previous units that was selected
        private string previousUnits = "meters";

        public string fileName;

        private myMessageBox toolMessageBox = 
                new myMessageBox("This is the Toop Tip Window", "", false);

        private myMessageBox newMessageMessBox = new myMessageBox("Unit attempting to retrieve SMARTONE configuration. " + 
                                            "Please wait until communication is completed.", "Connecting...", false);

        public string myGemFormVibSensorMotion = "12";
        // The amount of time unit is motionless before switching to Connected at Rest Mode upon reconnecting to configuration tool.
        public decimal myGemFormLackingVibMotion = 5;
        public decimal myGemFormVibMotion = 5;
        
        // array holding the passed parameters from the configuration bytes returned
        // in the query response
        private cAccumCountParameters geminiAccumCountParameters = new cAccumCountParameters();
        private cGeminiConfigParameters geminiOperationalConfigParameters = new cGeminiConfigParameters();
        private cMotionCOLParameters geminiMotionCOLParameters = new cMotionCOLParameters();

        private cAccumulateCountConfiguration myAccumConfig = new cAccumulateCountConfiguration();
        private cOperationalConfiguration myOpConfig = new cOperationalConfiguration();
        private cMotionCOLConfiguration myMotionConfig = new cMotionCOLConfiguration();

        /// <summary>
        /// There are twelve slots, one for each Interval1-Interval12 field in the operational
        /// block.
        /// </summary>
        private ushort[] timeIntervalArray = new ushort[12];
        private cQueryStateResponse geminiQueryStateResponse = new cQueryStateResponse();
        
        private bool drag = new bool();
        private byte[] setESNMessage = new byte[9];
        /// <summary>
        /// The file buffers match the 67-byte saved record. Reading into a smaller buffer would cut
        /// off the checksum.
        /// </summary>
        private byte[] RXBuffer = new byte[50];
        private byte[] fileReadBuffer = new byte[67];
        private byte[] fileWriteBuffer = new byte[67];

        private string[] GMT_TimesArray = new string[12];

        private bool loadOrReset = false;

        // holds the temporary results from search
        private RichTextBox logErrorsRichTextBox = new RichTextBox();

        // the drag point when form is moved
        Point start_point = new Point(0, 0);

        //this component is for the Designer to maintain the objects
        //in the GUI
        private System.ComponentModel.IContainer components;


        // adds permission to have read/write entry on specified file - "C:/Taltevia"
        private System.Security.Permissions.FileIOPermission filePermission =
            new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.AllAccess, "C:/Taltevia");
        #endregion
        #region Controls
        private TabControl MineControl1;
        private TabPage locationMessagesTabPage;
        private TabPage motionSettingsTabPage;
        private TabPage inputSettingsTabPage;
        private TabPage optionsTabPage;
        private Button addButton;
        private Button clearButton;
        private Button removeButton;
        private Button viewConfigSummaryButton;
        private Button programButton;
        private Label minsLabel;
        private Label hoursLabel;
        private Label daysLabel;
        private System.Windows.Forms.Timer TalteviaTimer;
        private Label motionTrackerInMotionLabel;
        private TabPage insideSquareTabPage;
        private RadioButton timesOfDayMessageRadioButton;
        private RadioButton intervalMessageRadioButton;
        private ListBox localTimeListBox;
        private ListBox GMTTimeListBox2;
        private Panel CPU_TimePanel;
        private GroupBox COL_RelAreaGroupBox;
        private Label distanceOutsideCOLSquareLabel;
        private Label insideCOLMinsLabel;
        private Label insideCOLHoursLabel;
        private Label insideCOLDaysLabel;
        private Label messageIntervalInsideCOLLabel;
        private ComboBox insideSquareDistanceComboBox;
        private Label statisticsIntervalLabel;
        private Label replaceBatteryIntervalLabel;
        private Label unitTurnedOnMessageLabel;
        private Label delayToStartLabel;
        private Label statisticsIntervalMinsLAbel;
        private Label replaceBattIntervalMinsLAbel;
        private Label DTSIntervalMinsLAbel;
        private Label statisticsIntervalHoursLAbel;
        private Label replaceBattIntervalHoursLAbel;
        private Label DTSIntervalHoursLAbel;
        private Label statisticsIntervalDaysLAbel;
        private Label replaceBattIntervalDaysLAbel;
        private Label DTSIntervalDaysLAbel;
        private GroupBox accumulateCountMessageGroupBox;
        private GroupBox inputMessageIntervalGroupBox;
        private GroupBox inputStateMessageGroupBox;
        private TabControl inputStateMessageTabControl;
        private TabPage inputStateMessageInput1TabPage;
        private TabPage inputStateMessageInput2TabPage;
        private TabControl accumulateCountMessageTabControl;
        private TabPage accumulateCountMessageInput1TabPage;
        private TabPage accumulateCountMessageInput2TabPage;
        private TabControl inputMessageIntervalTabControl;
        private TabPage inputMessageIntervalInput1TabPage;
        private Label accumCountIntervalMinsLabel;
        private Label accumCountIntervalHoursLabel;
        private Label accumCountIntervalDaysLabel;
        private Label input1StateLabel;
        private TabPage accumulateCountMessageVibTabPage;
        private Button backButton;
        private Button nextButton;
        private Button refreshESNButton;
        private ListView firmwareESNListView;
        private ColumnHeader ESNColumnHeader;
        private ColumnHeader TIFWVersionColumnHeader;
        private GroupBox messageIntervalGroupBox;
        private CheckBox input1ChangeState_EnabledCheckBox;
        private Label input2StateLabel;
        private Label input1IntervalLabel;
        private Label input2IntervalLabel;
        private Label accumIntervalLabel;
        private Label input1AccumulateHoursLabel;
        private Label countEventsInput1Label;
        private Label accumHoursInput1Label;
        private Label sendAccumCountInput1Label;
        private Label accumCountVibrationLabel;
        private GroupBox motionSettingsGroupBox;
        private Label SOVHoursLabel;
        private Label SOVDaysLabel;
        private Label insideCOLCheckRateLabel;
        private Label InMotionMinsLabel;
        private Label InMotionHoursLabel;
        private Label InMotionDaysLabel;
        private Label currentGMTTimeLabel;
        private Label currentLocalTimeLabel;
        private RadioButton input1OpensRadioButton;
        private RadioButton input1ClosesRadioButton;
        private CheckBox input1Interval_EnabledCheckBox;
        private RadioButton input1BothRadioButton;
        private CheckBox accumulateInput1CheckBox;
        private ComboBox input1SendMessage_ComboBox;
        private Panel input1Panel;
        private Panel input1SendMessagePanel;
        private RadioButton input1IntervalOpenedRadioButton;
        private RadioButton input1IntervalClosedRadioButton;
        private Panel input2Panel;
        private RadioButton input2OpensRadioButton;
        private ComboBox input2SendMessage_ComboBox;
        private RadioButton input2ClosesRadioButton;
        private RadioButton input2BothRadioButton;
        private CheckBox input2ChangeState_EnabledCheckBox;
        private Panel input2SendMessagePanel;
        private RadioButton input2IntervalOpenedRadioButton;
        private RadioButton input2IntervalClosedRadioButton;
        private CheckBox input2Interval_EnabledCheckBox;
        private CheckBox accumulateInput2CheckBox;
        private Panel accumulateCountMessageInput1Panel;
        private RadioButton accumulateCountInput1OpenedRadioButton;
        private RadioButton accumulateCountInput1ClosedRadioButton;
        private Panel accumulateCountMessageInput2Panel;
        private RadioButton accumulateCountInput2OpenedRadioButton;
        private RadioButton accumulateCountInput2ClosedRadioButton;
        private CheckBox accumulateCountVibrationCheckBox;
        private Panel accumulateCountInput1SendPanel;
        private Panel accumulateCountInput2SendPanel;
        private Label sendAccumCountInput2Label;
        private Label countEventsInput2Label;
        private Label accumHoursInput2Label;
        private Panel accumulateCountVibrationSendPanel;
        private Label sendAccumCountVibrationLabel;
        private Label accumHoursVibrationLabel;
        private CheckBox statisticsIntervalCheckBox;
        private CheckBox replaceBatteryIntervalCheckBox;
        private Panel replaceBatteryIntervalPanel;
        private Panel statisticsIntervalPanel;
        private Label inputIntervalWhileMinsLabel;
        private Label InputIntervalLabel;
        private Label inputIntervalWhileHoursLabel;
        private Label inputIntervalWhileDaysLabel;
        private CheckBox insideCOLIntervalEnabledCheckBox;
        private Panel insideCOLIntervalNumericPanel;
        private CheckBox unitTurnedOnEnabledCheckBox;
        private ColumnHeader COMSColumnHeader;
        private Panel accumCountMessageIntervalPanel;
        private CheckBox accumCountMessageIntervalCheckBox;
        private Panel accumulateCountMessageIntervalPanel;
        private Panel InputIntervalWhilePanel;
        private OpenFileDialog geminiLoadFileDialog;
        private SaveFileDialog geminiSaveFileDialog;
        private GroupBox OptionsGroupBox;
        private Panel inMotionMessagePanel;
        private CheckBox inMotionMessageCheckBox;
        private TabPage modeOfOperationTabPage;
        private GroupBox modeOfOperationGroupBox;
        private Panel motionModePanel;
        private RadioButton wMotionReportingRadioButton;
        private RadioButton woMotionReportingRadioButton;
        private RadioButton trackingModeRadioButton;
        private RadioButton relocationModeRadioButton;
        private RadioButton changeOfLocationModeRadioButton;
        private PictureBox pictureBox1;
        private Label dividerLabel;
        private Panel geminiPanel;
        private Button redXButton;
        private Button questionMarkButton;
        private Button vibrationSettingsButton;
        private PictureBox pictureBox2;
        private Button vibeSensorSettingsButton2;
        private GroupBox leavingGeoRangeGroupBox;
        private Label inMotionOutsideHoursLAbel;
        private Label inMotionOutsideMinsLAbel;
        private Label inMotionOutsideDaysLAbel;
        private Label COL_AlertMessageLabel;
        private Panel relocationRecenteringMessagePanel;
        private CheckBox relocationAtRestMessageCheckBox;
        private Label COL_ReCenterMessageLabel;
        private Label messageIntervalOutsideCOLLabel;
        private Label SOVMinsLabel;
        private Panel changeOfLocationMessagePanel;
        private CheckBox outsideCOLAtRestIntervalCheckBox;
        private Label intervalOutsideCOLAtRestDaysLabel;
        private ListBox messageListBox;
        private Label input1CountEventsLabel;
        private CheckBox countInput1CheckBox;
        private Label input2CountEventsLabel;
        private Label input2AccumulateHoursLabel;
        private CheckBox countInput2CheckBox;
        private Button minimizeButton;
        private MenuStrip TalteviaMenuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newDefaultConfigurationToolStripMenuItem;
        private ToolStripMenuItem loadConfigurationToolStripMenuItem;
        private ToolStripMenuItem readConfigurationFromDeviceToolStripMenuItem;
        private ToolStripMenuItem saveConfigurationToolStripMenuItem;
        private ToolStripMenuItem openProgrammingHistoryToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem deviceTestingToolStripMenuItem;
        private ToolStripMenuItem loadStatisticalInformationToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutTalteviaToolStripMenuItem;
        private ToolStripMenuItem fAQToolStripMenuItem;
        private ToolStripMenuItem testVibrationSensorSensitivityToolStripMenuItem;
        private Panel messagePanel;
        private myNUD daysNUD;
        private myNUD minsNUD;
        private myNUD hoursNUD;
        private myNUD insideSquareDistanceNUD;
        private myNUD intervalInsideCOLDaysNUD;
        private myNUD intervalInsideCOLMinsNUD;
        private myNUD intervalInsideCOLHoursNUD;
        private myNUD statisticsIntervalMinsNUD;
        private myNUD replaceBatteryIntervalMinsNUD;
        private myNUD delayToStartMinsNUD;
        private myNUD statisticsIntervalHoursNUD;
        private myNUD replaceBatteryIntervalHoursNUD;
        private myNUD delayToStartHoursNUD;
        private myNUD statisticsIntervalDaysNUD;
        private myNUD replaceBatteryIntervalDaysNUD;
        private myNUD delayToStartDaysNUD;
        private myNUD accumulateCountMinsNUD;
        private myNUD accumulateCountHoursNUD;
        private myNUD accumulateCountDaysNUD;
        private myNUD input1AccumHoursNUD;
        private myNUD input1CountEventsNUD;
        private myNUD COLDeterminationIntervalDaysNUD;
        private myNUD COLDeterminationIntervalMinsNUD;
        private myNUD COLDeterminationIntervalHoursNUD;
        private myNUD inMotionIntervalMinsNUD;
        private myNUD inMotionIntervalHoursNUD;
        private myNUD inMotionIntervalDaysNUD;
        private myNUD input2CountEventsNUD;
        private myNUD input2AccumHoursNUD;
        private myNUD vibrationAccumHoursNUD;
        private myNUD inputIntervalMinsNUD;
        private myNUD inputIntervalHoursNUD;
        private myNUD inputIntervalDaysNUD;
        private myNUD intervalOutsideCOLInMotionMinsNUD;
        private myNUD intervalOutsideCOLInMotionDaysNUD;
        private myNUD intervalOutsideCOLInMotionHoursNUD;
        private myNUD numberOfHighPriorityMessagesNUD;
        private Panel outsideCOLAtRestIntervalPanel;
        private myNUD intervalOutsideCOLAtRestMinsNUD;
        private Label atRestOutsideHoursLabel;
        private myNUD intervalOutsideCOLAtRestDaysNUD;
        private Label atRestOutsideMinsLabel;
        private myNUD intervalOutsideCOLAtRestHoursNUD;
        private Label atRestOutsideDaysLabel;
        private ProgressBar progressBar1;
        private Button abortSearchButton;
        private System.Windows.Forms.Timer toolTipTimer;
        private ListBox timeIntervalListBox;
        #endregion
        #region constructor
        //----------------------------------------------------------------------
        /// <summary>
        /// geminiConfigToolForm Constructor
        /// </summary>
        //----------------------------------------------------------------------
        public geminiConfigToolForm()
        {
            // Controls are created here, so anything that touches the form must come after this
            // call.
            InitializeComponent();

            // create sCOMSError object for later use
            sCOMSError.InstantiateArrays();

            // if the directory doesn't exist, create it
            if (!Directory.Exists("C:/Taltevia/Files")) Directory.CreateDirectory("C:/Taltevia/Files");
            if (!Directory.Exists("C:/Taltevia/Files")) Directory.CreateDirectory("C:/Taltevia/Files");
            // File.Create returns an open stream. Closing it at once releases the handle so later
            // reads and writes of the same file do not fail with a sharing error.
            if (!File.Exists("C:/Taltevia/Files/History.bhist")) File.Create("C:/Taltevia/Files/History.bhist").Close();
            if (!File.Exists("C:/Taltevia/Files/History.thist")) File.Create("C:/Taltevia/Files/History.thist").Close();
            if (!File.Exists("C:/Taltevia/Files/Error.log")) File.Create("C:/Taltevia/Files/Error.log").Close();

            // send demand for file's permission
            filePermission.Demand();
        }
        #endregion
        #region GUI Methods
        //----------------------------------------------------------------------
        /// <summary>
        /// helper for the distance between two coordinates;
        /// always reports a distance of zero
        /// </summary>
        /// <param name="lat1"></param>
        /// <param name="lon1"></param>
        /// <param name="lat2"></param>
        /// <param name="lon2"></param>
        //----------------------------------------------------------------------
        private void distVincenty(double lat1, double lon1, double lat2, double lon2, out double distance)
        {
            // An out parameter must be assigned on every path, so callers always receive 0.0.
            distance = 0.0;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// function used to shift a time of day (in minutes) by the local
        /// UTC offset, wrapping it into the range of one day
        /// </summary>
        /// <param name="OldTime"></param>
        //---------------------------------------------------------------------
        private void GMT_Calc2(ref ushort OldTime)
        {
            // The UTC offset is taken for the current moment, so the shift follows today's
            // daylight-saving state, not the state on the day the stored time applies. For
            // example, at an offset of -5 hours, OldTime 120 (02:00) becomes 120 - 300 = -180
            // before wrapping.
            decimal NewTime = Convert.ToDecimal(OldTime + (TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Minutes + 
                                                           TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Hours * 60));
            
            // Only one wrap is applied, so OldTime must already be 0-1439 for the result to land
            // in one day. Offsets never exceed a day, so one correction is enough for such input.
            if (NewTime >= 1440)
            {
                NewTime -= 1440;
            }
            else if (NewTime < 0)
            {
                // -180 + 1440 = 1260, which is 21:00 on the previous day.
                NewTime += 1440;
            }

            // After wrapping, NewTime is non-negative and below 1440, so the cast to ushort cannot
            // lose data for in-range input.
            OldTime = (ushort)(NewTime);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// helper function for when the GMT/Local radio buttons are changed.
        /// This clears the time interval list and re-enables the add button.
        /// </summary>
        //---------------------------------------------------------------------
        private void GMT_ModeChanged()
        {
            timeIntervalListBox.Items.Clear();
            timeIntervalListBox.Refresh();
            // After the clear, Count is zero, so the next added time is written at the start of
            // the interval array instead of after the entries that were just discarded.
            timeIntervalArrayIndex = timeIntervalListBox.Items.Count;

            // The add button is disabled elsewhere when the list is full. Emptying the list frees
            // every slot, so it is turned back on.
            addButton.Enabled = true;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// For when a file gets dropped onto the main form
        /// </summary>
        /// <param name="fileName"></param>
        //------------------------------------------------------------------------
        private void handleDragedFile(string fileName)
        {
            // This flag stays true for the whole load. It is set back to false only at the end of
            // the successful path.
            loadOrReset = true;
            // The file layout is a 67-byte record: a start byte at 0, three configuration blocks,
            // then checksum bytes after them.
            using (FileStream fs = File.OpenRead(fileName))
            {
                using (BinaryReader br = new BinaryReader(fs))
                {
                    // read in the bytes, should be 67
                    fs.Read(fileReadBuffer, 0, 67);
                }
            }

            //let the user know the data is being loaded
            newMessageMessBox.Location = new System.Drawing.Point
                (
                Location.X + (Width - newMessageMessBox.Width) / 2,
                Location.Y + (Height - newMessageMessBox.Height) / 2
                );
            // The same box is reused for device reads. Its text is overwritten here so the user
            // sees a file-load message instead.
            newMessageMessBox.myMessageBoxLabel.Text = "Unit loading Configuration from file." +
                                                       "\nPlease wait until operation is complete.";
            // Show, Activate and Refresh are all needed because the work that follows runs on the
            // UI thread. Without the forced repaint, the box could stay blank until the load
            // finishes.
            newMessageMessBox.Show();
            newMessageMessBox.Activate();
            newMessageMessBox.Refresh();
            
            // give some time for newMessageMessBox to become visible - before calling parameterChecking()
            Thread.Sleep(100);

            // check the first packet for the start byte and the CRC
            if ((fileReadBuffer[0] == 0xAA) && CRCFunctions.Check24CRC(fileReadBuffer))
            {
                // extract the first packet
                byte[] tempArray1 = new byte[36];
                // Block one is bytes 1-36 of the file, copied to index 0 so the checker sees it
                // without the start byte.
                Array.ConstrainedCopy(fileReadBuffer, 1, tempArray1, 0, tempArray1.Length);

                //check if the parameters are valid
                if (!parameterChecking(tempArray1, "OpConfig"))
                {
                    MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    newMessageMessBox.Hide();
                    this.Refresh();
                    return;
                }

                // extract second packet
                Array.Resize<byte>(ref tempArray1, 27);
                // The array is resized, not re-created, and then fully overwritten from offset 37.
                // Stale data from block one does not remain.
                Array.ConstrainedCopy(fileReadBuffer, 37, tempArray1, 0, tempArray1.Length);

                // Each block is validated before anything is applied. A failure in any block
                // leaves the current parameters and form untouched.
                if (!parameterChecking(tempArray1, "Motion"))
                {
                    MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    newMessageMessBox.Hide();
                    this.Refresh();
                    return;
                }

                // extract the third packet
                Array.Resize<byte>(ref tempArray1, 10);
                // Block three starts at file offset 54.
                Array.ConstrainedCopy(fileReadBuffer, 54, tempArray1, 0, tempArray1.Length);

                if (!parameterChecking(tempArray1, "Accum/Count"))
                {
                    MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    newMessageMessBox.Hide();
                    this.Refresh();
                    return;
                }

                // update the local array
                updateParams((byte[])fileReadBuffer.Clone());
                // update the form values
                updateFormParametersFromDevice();

                // These warnings run after the form update, so the user sees them with the
                // substituted minimum already displayed.
                if (IsOldParameter)
                {
                    if (modeOfOperation == Mode_Of_Operation.Reduced || modeOfOperation == Mode_Of_Operation.Theft)
                    {
                        MessageBox.Show("Change of Location Range of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }

                if (IsOldParameter1)
                {
                    MessageBox.Show("Motion Distance of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

                newMessageMessBox.Hide();
                this.Refresh();
                // The flags are cleared so that a later load does not repeat warnings that belong
                // to this file.
                IsOldParameter = false;
                IsOldParameter1 = false;
                loadOrReset = false;
            }
            else
            {
                // This branch covers both a missing 0xAA start byte and a checksum mismatch over
                // the record. In either case nothing is applied.
                MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                newMessageMessBox.Hide();
                this.Refresh();
                return;
            }
        }
        //----------------------------------------------------------
        /// <summary>
        /// used to update the parameter objects from the configuration bytes:
        /// bytes 1-36 hold the operational configuration,
        /// bytes 37-53 the motion configuration
        /// and bytes 54-63 the accum/count configuration
        /// </summary>
        /// <param name="passedArray"></param>
        //----------------------------------------------------------
        private void updateParams(byte[] passedArray)
        {
            // op configuration
            geminiOperationalConfigParameters.Channel_Interval = passedArray[1];
            // Single-byte fields are stored as they are. Each value is 0-255.
            geminiOperationalConfigParameters.NumTries = passedArray[2];
            geminiOperationalConfigParameters.MinInterval = passedArray[3];
            geminiOperationalConfigParameters.MaxInterval = passedArray[4];
            geminiOperationalConfigParameters.Dither = passedArray[5];
            geminiOperationalConfigParameters.Hysteresis = passedArray[6];
            geminiOperationalConfigParameters.Input1Setup = passedArray[7];
            geminiOperationalConfigParameters.Input2Setup = passedArray[8];
            // Two-byte fields are big-endian: the high byte comes first. For example, bytes 0x01
            // and 0x2C give 256 + 44 = 300. The sum never exceeds 65535, so Convert.ToUInt16
            // cannot overflow here.
            geminiOperationalConfigParameters.ContactNotNormalInterval =
                Convert.ToUInt16((passedArray[9] << 8) + passedArray[10]);
            geminiOperationalConfigParameters.DelayToStart =
                Convert.ToUInt16((passedArray[11] << 8) + passedArray[12]);
            // Interval1 to Interval12 occupy twelve consecutive byte pairs, 13-36, matching the
            // twelve slots of timeIntervalArray and GMT_TimesArray.
            geminiOperationalConfigParameters.Interval1 =
                Convert.ToUInt16((passedArray[13] << 8) + passedArray[14]);
            geminiOperationalConfigParameters.Interval2 =
                Convert.ToUInt16((passedArray[15] << 8) + passedArray[16]);
            geminiOperationalConfigParameters.Interval3 =
                Convert.ToUInt16((passedArray[17] << 8) + passedArray[18]);
            geminiOperationalConfigParameters.Interval4 =
                Convert.ToUInt16((passedArray[19] << 8) + passedArray[20]);
            geminiOperationalConfigParameters.Interval5 =
                Convert.ToUInt16((passedArray[21] << 8) + passedArray[22]);
            geminiOperationalConfigParameters.Interval6 =
                Convert.ToUInt16((passedArray[23] << 8) + passedArray[24]);
            geminiOperationalConfigParameters.Interval7 =
                Convert.ToUInt16((passedArray[25] << 8) + passedArray[26]);
            geminiOperationalConfigParameters.Interval8 =
                Convert.ToUInt16((passedArray[27] << 8) + passedArray[28]);
            geminiOperationalConfigParameters.Interval9 =
                Convert.ToUInt16((passedArray[29] << 8) + passedArray[30]);
            geminiOperationalConfigParameters.Interval10 =
                Convert.ToUInt16((passedArray[31] << 8) + passedArray[32]);
            geminiOperationalConfigParameters.Interval11 =
                Convert.ToUInt16((passedArray[33] << 8) + passedArray[34]);
            geminiOperationalConfigParameters.Interval12 =
                Convert.ToUInt16((passedArray[35] << 8) + passedArray[36]);

            // motion configuration
            geminiMotionCOLParameters.InMotionInterval =
                Convert.ToUInt16((passedArray[37] << 8) + passedArray[38]);
            geminiMotionCOLParameters.StatisticsInterval =
                Convert.ToUInt16((passedArray[39] << 8) + passedArray[40]);
            geminiMotionCOLParameters.ReplaceBatteryInterval =
                Convert.ToUInt16((passedArray[41] << 8) + passedArray[42]);
            geminiMotionCOLParameters.InCOLSOLVInterval =
                Convert.ToUInt16((passedArray[43] << 8) + passedArray[44]);
            geminiMotionCOLParameters.InCOLSOVInterval =
                Convert.ToUInt16((passedArray[45] << 8) + passedArray[46]);
            // Attack, Decay and the motion square size sit between the bit flags and the two-byte
            // COL square size. Moving any of them shifts every later index.
            geminiMotionCOLParameters.MotionBitFlags = passedArray[47];
            geminiMotionCOLParameters.Attack = passedArray[48];
            geminiMotionCOLParameters.Decay = passedArray[49];
            geminiMotionCOLParameters.MotionSquareSize = passedArray[50];
            geminiMotionCOLParameters.COLSquareSize =
                Convert.ToUInt16((passedArray[51] << 8) + passedArray[52]);
            geminiMotionCOLParameters.TXTimesHighPriority = passedArray[53];

            // accum_count
            geminiAccumCountParameters.Contact1AccumModulo =
                Convert.ToUInt16((passedArray[54] << 8) + passedArray[55]);
            geminiAccumCountParameters.Contact2AccumModulo =
                Convert.ToUInt16((passedArray[56] << 8) + passedArray[57]);
            geminiAccumCountParameters.VibrationAccumModulo =
                Convert.ToUInt16((passedArray[58] << 8) + passedArray[59]);
            // The two count moduli are single bytes, unlike the accumulate moduli before them.
            geminiAccumCountParameters.Contact1CountModulo = passedArray[60];
            geminiAccumCountParameters.Contact2CountModulo = passedArray[61];
            // Bytes 62-63 are the last configuration data. The record continues past them to 67
            // bytes.
            geminiAccumCountParameters.AccumTXRate = 
                Convert.ToUInt16((passedArray[62] << 8) + passedArray[63]);
        }
        //------------------------------------------------------------------------
        /// <summary>
        /// controls the enable/disable and hide/show features 
        /// for the three buttons on the tab control.
        /// </summary>
        //-----------------------------------------------------------------------
        private void mineControlIndexProcessing()
        {
            // this will hold the tabPageIndex number
            int tabPageIndex;

            // update tabPageIndex with the selected tab from the control
            tabPageIndex = MineControl1.SelectedIndex;

            // disable the back button
            if (tabPageIndex <= 0)
            {
                // An index of -1, when no tab is selected, also falls here, so back is never
                // enabled without a current tab.
                backButton.Enabled = false;
                nextButton.Enabled = true;
            }
            //check the selected index to see if it is between the 0 and maximum amount of selected tabs
            else if (tabPageIndex > 0 && tabPageIndex < MineControl1.TabCount - 1)
            {
                // With only one tab, TabCount - 1 is 0. The first branch handles that case and
                // leaves next enabled.
                backButton.Enabled = true;
                nextButton.Enabled = true;
            }
            //disable the next button
            else if (tabPageIndex == MineControl1.TabCount - 1)
            {
                // On the last tab only back is offered. The buttons always move one tab at a time.
                backButton.Enabled = true;
                nextButton.Enabled = false;
            }

            // The vibration accumulate tab is shown whenever a motion-related page is part of the
            // flow.
            if (MineControl1.TabPages.Contains(motionSettingsTabPage) || MineControl1.TabPages.Contains(insideSquareTabPage))
            {
                // The Contains check keeps repeated calls from inserting the page twice.
                if (!accumulateCountMessageTabControl.TabPages.Contains(accumulateCountMessageVibTabPage))
                {
                    // Position 2 puts vibration after the Input 1 and Input 2 pages, so those two
                    // pages must already be present for the index to be valid.
                    accumulateCountMessageTabControl.TabPages.Insert(2, accumulateCountMessageVibTabPage);
                }
            }
        }
        #endregion
    }
}
