/*
 * Builds the borderless configuration window: a device list and programming controls on the left,
 * and six settings tab pages on the right with Back and Next buttons. Layout is suspended while
 * properties and handlers are set. Each interval is split into day, hour (0–23) and minute (0–59)
 * spinners that share one handler.
 */
namespace SMARTONE
{
    public partial class geminiConfigToolForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The input 2 page of the interval message tabs. The vibration page is inserted after it
        /// at index 2, so the page has to exist for those inserts to work.
        /// </summary>
        private System.Windows.Forms.TabPage inputMessageIntervalInput2TabPage;
        /// <summary>
        /// Help menu items for the help contents and website handlers, which no other declared
        /// menu item runs.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
        /// <summary>
        /// Sits fourth in the Help drop-down, after Product Specification and before About.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem sMARTONEWebsiteToolStripMenuItem;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.minimizeButton = new System.Windows.Forms.Button();
            this.questionMarkButton = new System.Windows.Forms.Button();
            this.redXButton = new System.Windows.Forms.Button();
            this.TalteviaMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newDefaultConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readConfigurationFromDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProgrammingHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceTestingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadStatisticalInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testVibrationSensorSensitivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fAQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productSpecificationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sMARTONEWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutTalteviaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abortSearchButton = new System.Windows.Forms.Button();
            this.refreshESNButton = new System.Windows.Forms.Button();
            this.firmwareESNListView = new System.Windows.Forms.ListView();
            this.ESNColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.TIFWVersionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.COMSColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.programButton = new System.Windows.Forms.Button();
            this.viewConfigSummaryButton = new System.Windows.Forms.Button();
            this.dividerLabel = new System.Windows.Forms.Label();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.modeOfOperationTabPage = new System.Windows.Forms.TabPage();
            this.modeOfOperationGroupBox = new System.Windows.Forms.GroupBox();
            this.trackingModeRadioButton = new System.Windows.Forms.RadioButton();
            this.motionModePanel = new System.Windows.Forms.Panel();
            this.wMotionReportingRadioButton = new System.Windows.Forms.RadioButton();
            this.woMotionReportingRadioButton = new System.Windows.Forms.RadioButton();
            this.changeOfLocationModeRadioButton = new System.Windows.Forms.RadioButton();
            this.relocationModeRadioButton = new System.Windows.Forms.RadioButton();
            this.motionSettingsTabPage = new System.Windows.Forms.TabPage();
            this.motionSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.motionTrackerInMotionLabel = new System.Windows.Forms.Label();
            this.inMotionMessageCheckBox = new System.Windows.Forms.CheckBox();
            this.inMotionMessagePanel = new System.Windows.Forms.Panel();
            this.inMotionIntervalDaysNUD = new myNUD();
            this.InMotionDaysLabel = new System.Windows.Forms.Label();
            this.inMotionIntervalHoursNUD = new myNUD();
            this.InMotionHoursLabel = new System.Windows.Forms.Label();
            this.inMotionIntervalMinsNUD = new myNUD();
            this.InMotionMinsLabel = new System.Windows.Forms.Label();
            this.vibrationSettingsButton = new System.Windows.Forms.Button();
            this.locationMessagesTabPage = new System.Windows.Forms.TabPage();
            this.intervalMessageRadioButton = new System.Windows.Forms.RadioButton();
            this.timesOfDayMessageRadioButton = new System.Windows.Forms.RadioButton();
            this.messageIntervalGroupBox = new System.Windows.Forms.GroupBox();
            this.daysNUD = new myNUD();
            this.daysLabel = new System.Windows.Forms.Label();
            this.hoursNUD = new myNUD();
            this.hoursLabel = new System.Windows.Forms.Label();
            this.minsNUD = new myNUD();
            this.minsLabel = new System.Windows.Forms.Label();
            this.addButton = new System.Windows.Forms.Button();
            this.messageListBox = new System.Windows.Forms.ListBox();
            this.timeIntervalListBox = new System.Windows.Forms.ListBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.CPU_TimePanel = new System.Windows.Forms.Panel();
            this.currentLocalTimeLabel = new System.Windows.Forms.Label();
            this.localTimeListBox = new System.Windows.Forms.ListBox();
            this.currentGMTTimeLabel = new System.Windows.Forms.Label();
            this.GMTTimeListBox2 = new System.Windows.Forms.ListBox();
            this.TimesOfDay_Panel = new System.Windows.Forms.Panel();
            this.accumulationRB = new System.Windows.Forms.RadioButton();
            this.locationRadioButton = new System.Windows.Forms.RadioButton();
            this.insideSquareTabPage = new System.Windows.Forms.TabPage();
            this.COL_RelAreaGroupBox = new System.Windows.Forms.GroupBox();
            this.distanceOutsideCOLSquareLabel = new System.Windows.Forms.Label();
            this.insideSquareDistanceNUD = new myNUD();
            this.insideSquareDistanceComboBox = new System.Windows.Forms.ComboBox();
            this.messageIntervalInsideCOLLabel = new System.Windows.Forms.Label();
            this.insideCOLIntervalEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.insideCOLIntervalNumericPanel = new System.Windows.Forms.Panel();
            this.intervalInsideCOLDaysNUD = new myNUD();
            this.insideCOLDaysLabel = new System.Windows.Forms.Label();
            this.intervalInsideCOLHoursNUD = new myNUD();
            this.insideCOLHoursLabel = new System.Windows.Forms.Label();
            this.intervalInsideCOLMinsNUD = new myNUD();
            this.insideCOLMinsLabel = new System.Windows.Forms.Label();
            this.insideCOLCheckRateLabel = new System.Windows.Forms.Label();
            this.COLDeterminationIntervalDaysNUD = new myNUD();
            this.SOVDaysLabel = new System.Windows.Forms.Label();
            this.COLDeterminationIntervalHoursNUD = new myNUD();
            this.SOVHoursLabel = new System.Windows.Forms.Label();
            this.COLDeterminationIntervalMinsNUD = new myNUD();
            this.SOVMinsLabel = new System.Windows.Forms.Label();
            this.leavingGeoRangeGroupBox = new System.Windows.Forms.GroupBox();
            this.messageIntervalOutsideCOLLabel = new System.Windows.Forms.Label();
            this.intervalOutsideCOLInMotionDaysNUD = new myNUD();
            this.inMotionOutsideDaysLAbel = new System.Windows.Forms.Label();
            this.intervalOutsideCOLInMotionHoursNUD = new myNUD();
            this.inMotionOutsideHoursLAbel = new System.Windows.Forms.Label();
            this.intervalOutsideCOLInMotionMinsNUD = new myNUD();
            this.inMotionOutsideMinsLAbel = new System.Windows.Forms.Label();
            this.changeOfLocationMessagePanel = new System.Windows.Forms.Panel();
            this.outsideCOLAtRestIntervalCheckBox = new System.Windows.Forms.CheckBox();
            this.outsideCOLAtRestIntervalPanel = new System.Windows.Forms.Panel();
            this.intervalOutsideCOLAtRestDaysNUD = new myNUD();
            this.atRestOutsideDaysLabel = new System.Windows.Forms.Label();
            this.intervalOutsideCOLAtRestHoursNUD = new myNUD();
            this.atRestOutsideHoursLabel = new System.Windows.Forms.Label();
            this.intervalOutsideCOLAtRestMinsNUD = new myNUD();
            this.atRestOutsideMinsLabel = new System.Windows.Forms.Label();
            this.intervalOutsideCOLAtRestDaysLabel = new System.Windows.Forms.Label();
            this.relocationRecenteringMessagePanel = new System.Windows.Forms.Panel();
            this.relocationAtRestMessageCheckBox = new System.Windows.Forms.CheckBox();
            this.COL_ReCenterMessageLabel = new System.Windows.Forms.Label();
            this.vibeSensorSettingsButton2 = new System.Windows.Forms.Button();
            this.inputSettingsTabPage = new System.Windows.Forms.TabPage();
            this.inputStateMessageGroupBox = new System.Windows.Forms.GroupBox();
            this.inputStateMessageTabControl = new System.Windows.Forms.TabControl();
            this.inputStateMessageInput1TabPage = new System.Windows.Forms.TabPage();
            this.input1ChangeState_EnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.input1SendMessage_ComboBox = new System.Windows.Forms.ComboBox();
            this.input1StateLabel = new System.Windows.Forms.Label();
            this.input1Panel = new System.Windows.Forms.Panel();
            this.input1OpensRadioButton = new System.Windows.Forms.RadioButton();
            this.input1ClosesRadioButton = new System.Windows.Forms.RadioButton();
            this.input1BothRadioButton = new System.Windows.Forms.RadioButton();
            this.inputStateMessageInput2TabPage = new System.Windows.Forms.TabPage();
            this.input2ChangeState_EnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.input2SendMessage_ComboBox = new System.Windows.Forms.ComboBox();
            this.input2StateLabel = new System.Windows.Forms.Label();
            this.input2Panel = new System.Windows.Forms.Panel();
            this.input2OpensRadioButton = new System.Windows.Forms.RadioButton();
            this.input2ClosesRadioButton = new System.Windows.Forms.RadioButton();
            this.input2BothRadioButton = new System.Windows.Forms.RadioButton();
            this.inputStateMessageVibTabPage = new System.Windows.Forms.TabPage();
            this.vibChangeState_EnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.vibSendMessage_ComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.vibPanel = new System.Windows.Forms.Panel();
            this.vibEntersRadioButton = new System.Windows.Forms.RadioButton();
            this.vibExitsRadioButton = new System.Windows.Forms.RadioButton();
            this.vibBothRadioButton = new System.Windows.Forms.RadioButton();
            this.inputMessageIntervalGroupBox = new System.Windows.Forms.GroupBox();
            this.inputMessageIntervalTabControl = new System.Windows.Forms.TabControl();
            this.inputMessageIntervalInput1TabPage = new System.Windows.Forms.TabPage();
            this.input1Interval_EnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.input1IntervalLabel = new System.Windows.Forms.Label();
            this.input1SendMessagePanel = new System.Windows.Forms.Panel();
            this.input1IntervalOpenedRadioButton = new System.Windows.Forms.RadioButton();
            this.input1IntervalClosedRadioButton = new System.Windows.Forms.RadioButton();
            this.inputMessageIntervalInput2TabPage = new System.Windows.Forms.TabPage();
            this.input2Interval_EnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.input2IntervalLabel = new System.Windows.Forms.Label();
            this.input2SendMessagePanel = new System.Windows.Forms.Panel();
            this.input2IntervalOpenedRadioButton = new System.Windows.Forms.RadioButton();
            this.input2IntervalClosedRadioButton = new System.Windows.Forms.RadioButton();
            this.inputMessageIntervalVibTabPage = new System.Windows.Forms.TabPage();
            this.vibInterval_EnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.vibSendMessagePanel = new System.Windows.Forms.Panel();
            this.vibIntervalSOLVRadioButton = new System.Windows.Forms.RadioButton();
            this.vibIntervalSOVRadioButton = new System.Windows.Forms.RadioButton();
            this.InputIntervalWhilePanel = new System.Windows.Forms.Panel();
            this.InputIntervalLabel = new System.Windows.Forms.Label();
            this.inputIntervalDaysNUD = new myNUD();
            this.inputIntervalWhileDaysLabel = new System.Windows.Forms.Label();
            this.inputIntervalHoursNUD = new myNUD();
            this.inputIntervalWhileHoursLabel = new System.Windows.Forms.Label();
            this.inputIntervalMinsNUD = new myNUD();
            this.inputIntervalWhileMinsLabel = new System.Windows.Forms.Label();
            this.accumulateCountMessageGroupBox = new System.Windows.Forms.GroupBox();
            this.accumulateCountMessageTabControl = new System.Windows.Forms.TabControl();
            this.accumulateCountMessageInput1TabPage = new System.Windows.Forms.TabPage();
            this.accumulateInput1CheckBox = new System.Windows.Forms.CheckBox();
            this.input1AccumulateHoursLabel = new System.Windows.Forms.Label();
            this.countInput1CheckBox = new System.Windows.Forms.CheckBox();
            this.input1CountEventsLabel = new System.Windows.Forms.Label();
            this.accumulateCountMessageInput1Panel = new System.Windows.Forms.Panel();
            this.accumulateCountInput1OpenedRadioButton = new System.Windows.Forms.RadioButton();
            this.accumulateCountInput1ClosedRadioButton = new System.Windows.Forms.RadioButton();
            this.accumulateCountInput1SendPanel = new System.Windows.Forms.Panel();
            this.sendAccumCountInput1Label = new System.Windows.Forms.Label();
            this.input1AccumHoursNUD = new myNUD();
            this.accumHoursInput1Label = new System.Windows.Forms.Label();
            this.input1CountEventsNUD = new myNUD();
            this.countEventsInput1Label = new System.Windows.Forms.Label();
            this.accumulateCountMessageInput2TabPage = new System.Windows.Forms.TabPage();
            this.accumulateInput2CheckBox = new System.Windows.Forms.CheckBox();
            this.input2AccumulateHoursLabel = new System.Windows.Forms.Label();
            this.countInput2CheckBox = new System.Windows.Forms.CheckBox();
            this.input2CountEventsLabel = new System.Windows.Forms.Label();
            this.accumulateCountMessageInput2Panel = new System.Windows.Forms.Panel();
            this.accumulateCountInput2OpenedRadioButton = new System.Windows.Forms.RadioButton();
            this.accumulateCountInput2ClosedRadioButton = new System.Windows.Forms.RadioButton();
            this.accumulateCountInput2SendPanel = new System.Windows.Forms.Panel();
            this.sendAccumCountInput2Label = new System.Windows.Forms.Label();
            this.input2AccumHoursNUD = new myNUD();
            this.accumHoursInput2Label = new System.Windows.Forms.Label();
            this.input2CountEventsNUD = new myNUD();
            this.countEventsInput2Label = new System.Windows.Forms.Label();
            this.accumulateCountMessageVibTabPage = new System.Windows.Forms.TabPage();
            this.accumulateCountVibrationCheckBox = new System.Windows.Forms.CheckBox();
            this.accumCountVibrationLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.accumulateHoursRadioButtonPanel = new System.Windows.Forms.Panel();
            this.accumulateCountVibSOVRadioButton = new System.Windows.Forms.RadioButton();
            this.accumulateCountVibSOLVRadioButton = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.accumulateCountVibrationSendPanel = new System.Windows.Forms.Panel();
            this.sendAccumCountVibrationLabel = new System.Windows.Forms.Label();
            this.vibrationAccumHoursNUD = new myNUD();
            this.accumHoursVibrationLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.accumulateCountMessageIntervalPanel = new System.Windows.Forms.Panel();
            this.accumIntervalLabel = new System.Windows.Forms.Label();
            this.accumCountMessageIntervalCheckBox = new System.Windows.Forms.CheckBox();
            this.accumCountMessageIntervalPanel = new System.Windows.Forms.Panel();
            this.accumulateCountDaysNUD = new myNUD();
            this.accumCountIntervalDaysLabel = new System.Windows.Forms.Label();
            this.accumulateCountHoursNUD = new myNUD();
            this.accumCountIntervalHoursLabel = new System.Windows.Forms.Label();
            this.accumulateCountMinsNUD = new myNUD();
            this.accumCountIntervalMinsLabel = new System.Windows.Forms.Label();
            this.AccumulateTimesOfDay_Label = new System.Windows.Forms.Label();
            this.TimeOfDay_CB = new System.Windows.Forms.CheckBox();
            this.optionsTabPage = new System.Windows.Forms.TabPage();
            this.OptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.statisticsIntervalCheckBox = new System.Windows.Forms.CheckBox();
            this.statisticsIntervalLabel = new System.Windows.Forms.Label();
            this.statisticsIntervalPanel = new System.Windows.Forms.Panel();
            this.statisticsIntervalDaysNUD = new myNUD();
            this.statisticsIntervalDaysLAbel = new System.Windows.Forms.Label();
            this.statisticsIntervalHoursNUD = new myNUD();
            this.statisticsIntervalHoursLAbel = new System.Windows.Forms.Label();
            this.statisticsIntervalMinsNUD = new myNUD();
            this.statisticsIntervalMinsLAbel = new System.Windows.Forms.Label();
            this.replaceBatteryIntervalCheckBox = new System.Windows.Forms.CheckBox();
            this.replaceBatteryIntervalLabel = new System.Windows.Forms.Label();
            this.replaceBatteryIntervalPanel = new System.Windows.Forms.Panel();
            this.replaceBatteryIntervalDaysNUD = new myNUD();
            this.replaceBattIntervalDaysLAbel = new System.Windows.Forms.Label();
            this.replaceBatteryIntervalHoursNUD = new myNUD();
            this.replaceBattIntervalHoursLAbel = new System.Windows.Forms.Label();
            this.replaceBatteryIntervalMinsNUD = new myNUD();
            this.replaceBattIntervalMinsLAbel = new System.Windows.Forms.Label();
            this.unitTurnedOnMessageLabel = new System.Windows.Forms.Label();
            this.TalteviaTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTipTimer = new System.Windows.Forms.Timer(this.components);
            this.geminiLoadFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.geminiSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.TalteviaMenuStrip.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.modeOfOperationTabPage.SuspendLayout();
            this.modeOfOperationGroupBox.SuspendLayout();
            this.motionModePanel.SuspendLayout();
            this.motionSettingsTabPage.SuspendLayout();
            this.motionSettingsGroupBox.SuspendLayout();
            this.inMotionMessagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inMotionIntervalDaysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inMotionIntervalHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inMotionIntervalMinsNUD)).BeginInit();
            this.locationMessagesTabPage.SuspendLayout();
            this.messageIntervalGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minsNUD)).BeginInit();
            this.CPU_TimePanel.SuspendLayout();
            this.TimesOfDay_Panel.SuspendLayout();
            this.insideSquareTabPage.SuspendLayout();
            this.COL_RelAreaGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insideSquareDistanceNUD)).BeginInit();
            this.insideCOLIntervalNumericPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalInsideCOLDaysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalInsideCOLHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalInsideCOLMinsNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.COLDeterminationIntervalDaysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.COLDeterminationIntervalHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.COLDeterminationIntervalMinsNUD)).BeginInit();
            this.leavingGeoRangeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLInMotionDaysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLInMotionHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLInMotionMinsNUD)).BeginInit();
            this.changeOfLocationMessagePanel.SuspendLayout();
            this.outsideCOLAtRestIntervalPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLAtRestDaysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLAtRestHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLAtRestMinsNUD)).BeginInit();
            this.relocationRecenteringMessagePanel.SuspendLayout();
            this.inputSettingsTabPage.SuspendLayout();
            this.inputStateMessageGroupBox.SuspendLayout();
            this.inputStateMessageTabControl.SuspendLayout();
            this.inputStateMessageInput1TabPage.SuspendLayout();
            this.input1Panel.SuspendLayout();
            this.inputStateMessageInput2TabPage.SuspendLayout();
            this.input2Panel.SuspendLayout();
            this.inputStateMessageVibTabPage.SuspendLayout();
            this.vibPanel.SuspendLayout();
            this.inputMessageIntervalGroupBox.SuspendLayout();
            this.inputMessageIntervalTabControl.SuspendLayout();
            this.inputMessageIntervalInput1TabPage.SuspendLayout();
            this.input1SendMessagePanel.SuspendLayout();
            this.inputMessageIntervalInput2TabPage.SuspendLayout();
            this.input2SendMessagePanel.SuspendLayout();
            this.inputMessageIntervalVibTabPage.SuspendLayout();
            this.vibSendMessagePanel.SuspendLayout();
            this.InputIntervalWhilePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntervalDaysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntervalHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntervalMinsNUD)).BeginInit();
            this.accumulateCountMessageGroupBox.SuspendLayout();
            this.accumulateCountMessageTabControl.SuspendLayout();
            this.accumulateCountMessageInput1TabPage.SuspendLayout();
            this.accumulateCountMessageInput1Panel.SuspendLayout();
            this.accumulateCountInput1SendPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1AccumHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.input1CountEventsNUD)).BeginInit();
            this.accumulateCountMessageInput2TabPage.SuspendLayout();
            this.accumulateCountMessageInput2Panel.SuspendLayout();
            this.accumulateCountInput2SendPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input2AccumHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.input2CountEventsNUD)).BeginInit();
            this.accumulateCountMessageVibTabPage.SuspendLayout();
            this.accumulateHoursRadioButtonPanel.SuspendLayout();
            this.accumulateCountVibrationSendPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vibrationAccumHoursNUD)).BeginInit();
            this.accumulateCountMessageIntervalPanel.SuspendLayout();
            this.accumCountMessageIntervalPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accumulateCountDaysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accumulateCountHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accumulateCountMinsNUD)).BeginInit();
            this.optionsTabPage.SuspendLayout();
            this.OptionsGroupBox.SuspendLayout();
            this.statisticsIntervalPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statisticsIntervalDaysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statisticsIntervalHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statisticsIntervalMinsNUD)).BeginInit();
            this.replaceBatteryIntervalPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.replaceBatteryIntervalDaysNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceBatteryIntervalHoursNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceBatteryIntervalMinsNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // minimizeButton
            // 
            this.minimizeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.minimizeButton.Location = new System.Drawing.Point(836, 0);
            this.minimizeButton.Name = "minimizeButton";
            this.minimizeButton.Size = new System.Drawing.Size(26, 24);
            this.minimizeButton.TabIndex = 0;
            this.minimizeButton.Text = "_";
            this.minimizeButton.Click += new System.EventHandler(this.minimizeButton_Click);
            this.minimizeButton.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.minimizeButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // questionMarkButton
            // 
            this.questionMarkButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.questionMarkButton.Location = new System.Drawing.Point(864, 0);
            this.questionMarkButton.Name = "questionMarkButton";
            this.questionMarkButton.Size = new System.Drawing.Size(26, 24);
            this.questionMarkButton.TabIndex = 1;
            this.questionMarkButton.Text = "?";
            this.questionMarkButton.Click += new System.EventHandler(this.questionMarkButton_Click);
            this.questionMarkButton.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.questionMarkButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // redXButton
            // 
            this.redXButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.redXButton.Location = new System.Drawing.Point(892, 0);
            this.redXButton.Name = "redXButton";
            this.redXButton.Size = new System.Drawing.Size(26, 24);
            this.redXButton.TabIndex = 2;
            this.redXButton.Text = "X";
            this.redXButton.Click += new System.EventHandler(this.redXButton_Click);
            this.redXButton.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.redXButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // TalteviaMenuStrip
            // 
            this.TalteviaMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.TalteviaMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.TalteviaMenuStrip.Name = "TalteviaMenuStrip";
            this.TalteviaMenuStrip.Size = new System.Drawing.Size(920, 24);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newDefaultConfigurationToolStripMenuItem,
            this.loadConfigurationToolStripMenuItem,
            this.readConfigurationFromDeviceToolStripMenuItem,
            this.saveConfigurationToolStripMenuItem,
            this.openProgrammingHistoryToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newDefaultConfigurationToolStripMenuItem
            // 
            this.newDefaultConfigurationToolStripMenuItem.Name = "newDefaultConfigurationToolStripMenuItem";
            this.newDefaultConfigurationToolStripMenuItem.Text = "&New Default Configuration";
            this.newDefaultConfigurationToolStripMenuItem.Click += new System.EventHandler(this.newDefaultConfigurationToolStripMenuItem_Click);
            // 
            // loadConfigurationToolStripMenuItem
            // 
            this.loadConfigurationToolStripMenuItem.Name = "loadConfigurationToolStripMenuItem";
            this.loadConfigurationToolStripMenuItem.Text = "&Load Configuration...";
            this.loadConfigurationToolStripMenuItem.Click += new System.EventHandler(this.loadConfigurationToolStripMenuItem_Click);
            // 
            // readConfigurationFromDeviceToolStripMenuItem
            // 
            this.readConfigurationFromDeviceToolStripMenuItem.Enabled = false;
            this.readConfigurationFromDeviceToolStripMenuItem.Name = "readConfigurationFromDeviceToolStripMenuItem";
            this.readConfigurationFromDeviceToolStripMenuItem.Text = "&Read Configuration from Device";
            this.readConfigurationFromDeviceToolStripMenuItem.Click += new System.EventHandler(this.readConfigurationFromDeviceToolStripMenuItem_Click);
            // 
            // saveConfigurationToolStripMenuItem
            // 
            this.saveConfigurationToolStripMenuItem.Name = "saveConfigurationToolStripMenuItem";
            this.saveConfigurationToolStripMenuItem.Text = "&Save Configuration...";
            this.saveConfigurationToolStripMenuItem.Click += new System.EventHandler(this.saveConfigurationToolStripMenuItem_Click);
            // 
            // openProgrammingHistoryToolStripMenuItem
            // 
            this.openProgrammingHistoryToolStripMenuItem.Name = "openProgrammingHistoryToolStripMenuItem";
            this.openProgrammingHistoryToolStripMenuItem.Text = "Open Programming &History...";
            this.openProgrammingHistoryToolStripMenuItem.Click += new System.EventHandler(this.openProgrammingHistoryToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceTestingToolStripMenuItem,
            this.loadStatisticalInformationToolStripMenuItem,
            this.testVibrationSensorSensitivityToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // deviceTestingToolStripMenuItem
            // 
            this.deviceTestingToolStripMenuItem.Enabled = false;
            this.deviceTestingToolStripMenuItem.Name = "deviceTestingToolStripMenuItem";
            this.deviceTestingToolStripMenuItem.Text = "&Device Testing";
            this.deviceTestingToolStripMenuItem.Click += new System.EventHandler(this.deviceTestingToolStripMenuItem_Click);
            // 
            // loadStatisticalInformationToolStripMenuItem
            // 
            this.loadStatisticalInformationToolStripMenuItem.Enabled = false;
            this.loadStatisticalInformationToolStripMenuItem.Name = "loadStatisticalInformationToolStripMenuItem";
            this.loadStatisticalInformationToolStripMenuItem.Text = "Load &Statistical Information";
            this.loadStatisticalInformationToolStripMenuItem.Click += new System.EventHandler(this.loadStatisticalInformationToolStripMenuItem_Click);
            // 
            // testVibrationSensorSensitivityToolStripMenuItem
            // 
            this.testVibrationSensorSensitivityToolStripMenuItem.Enabled = false;
            this.testVibrationSensorSensitivityToolStripMenuItem.Name = "testVibrationSensorSensitivityToolStripMenuItem";
            this.testVibrationSensorSensitivityToolStripMenuItem.Text = "Test &Vibration Sensor Sensitivity";
            this.testVibrationSensorSensitivityToolStripMenuItem.Click += new System.EventHandler(this.testVibrationSensorSensitivityToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentsToolStripMenuItem,
            this.fAQToolStripMenuItem,
            this.productSpecificationToolStripMenuItem,
            this.sMARTONEWebsiteToolStripMenuItem,
            this.aboutTalteviaToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.Text = "&Help Contents";
            this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.helpContentsToolStripMenuItem_Click);
            // 
            // fAQToolStripMenuItem
            // 
            this.fAQToolStripMenuItem.Name = "fAQToolStripMenuItem";
            this.fAQToolStripMenuItem.Text = "&FAQ";
            this.fAQToolStripMenuItem.Click += new System.EventHandler(this.fAQToolStripMenuItem_Click);
            // 
            // productSpecificationToolStripMenuItem
            // 
            this.productSpecificationToolStripMenuItem.Name = "productSpecificationToolStripMenuItem";
            this.productSpecificationToolStripMenuItem.Text = "&Product Specification";
            this.productSpecificationToolStripMenuItem.Click += new System.EventHandler(this.productSpecificationToolStripMenuItem_Click);
            // 
            // sMARTONEWebsiteToolStripMenuItem
            // 
            this.sMARTONEWebsiteToolStripMenuItem.Name = "sMARTONEWebsiteToolStripMenuItem";
            this.sMARTONEWebsiteToolStripMenuItem.Text = "SMARTONE &Website";
            this.sMARTONEWebsiteToolStripMenuItem.Click += new System.EventHandler(this.sMARTONEWebsiteToolStripMenuItem_Click);
            // 
            // aboutTalteviaToolStripMenuItem
            // 
            this.aboutTalteviaToolStripMenuItem.Name = "aboutTalteviaToolStripMenuItem";
            this.aboutTalteviaToolStripMenuItem.Text = "&About...";
            this.aboutTalteviaToolStripMenuItem.Click += new System.EventHandler(this.aboutTalteviaToolStripMenuItem_Click);
            // 
            // abortSearchButton
            // 
            this.abortSearchButton.Location = new System.Drawing.Point(12, 34);
            this.abortSearchButton.Name = "abortSearchButton";
            this.abortSearchButton.Size = new System.Drawing.Size(125, 28);
            this.abortSearchButton.TabIndex = 3;
            this.abortSearchButton.Text = "Abort Search";
            this.abortSearchButton.Visible = false;
            this.abortSearchButton.Click += new System.EventHandler(this.abortSearchButton_Click);
            // 
            // refreshESNButton
            // 
            this.refreshESNButton.Location = new System.Drawing.Point(12, 34);
            this.refreshESNButton.Name = "refreshESNButton";
            this.refreshESNButton.Size = new System.Drawing.Size(125, 28);
            this.refreshESNButton.TabIndex = 4;
            this.refreshESNButton.Text = "List ESN(s)";
            this.refreshESNButton.Click += new System.EventHandler(this.refreshESNButton_Click);
            this.refreshESNButton.MouseHover += new System.EventHandler(this.Button_MouseHover);
            this.refreshESNButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // firmwareESNListView
            // 
            this.firmwareESNListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ESNColumnHeader,
            this.TIFWVersionColumnHeader,
            this.COMSColumnHeader});
            this.firmwareESNListView.FullRowSelect = true;
            this.firmwareESNListView.HideSelection = false;
            this.firmwareESNListView.Location = new System.Drawing.Point(12, 68);
            this.firmwareESNListView.MultiSelect = false;
            this.firmwareESNListView.Name = "firmwareESNListView";
            this.firmwareESNListView.Size = new System.Drawing.Size(260, 430);
            this.firmwareESNListView.TabIndex = 5;
            this.firmwareESNListView.UseCompatibleStateImageBehavior = false;
            this.firmwareESNListView.View = System.Windows.Forms.View.Details;
            // 
            // ESNColumnHeader
            // 
            this.ESNColumnHeader.Text = "ESN - (0)";
            this.ESNColumnHeader.Width = 90;
            // 
            // TIFWVersionColumnHeader
            // 
            this.TIFWVersionColumnHeader.Text = "Firmware";
            this.TIFWVersionColumnHeader.Width = 90;
            // 
            // COMSColumnHeader
            // 
            this.COMSColumnHeader.Text = "Port";
            this.COMSColumnHeader.Width = 75;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 506);
            this.progressBar1.Maximum = 10000;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(260, 18);
            this.progressBar1.TabIndex = 6;
            // 
            // programButton
            // 
            this.programButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.programButton.Enabled = false;
            this.programButton.Location = new System.Drawing.Point(12, 532);
            this.programButton.Name = "programButton";
            this.programButton.Size = new System.Drawing.Size(260, 40);
            this.programButton.TabIndex = 7;
            this.programButton.Text = "Program";
            this.programButton.Click += new System.EventHandler(this.programButton_Click);
            this.programButton.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.programButton.MouseHover += new System.EventHandler(this.Button_MouseHover);
            this.programButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // viewConfigSummaryButton
            // 
            this.viewConfigSummaryButton.Location = new System.Drawing.Point(12, 580);
            this.viewConfigSummaryButton.Name = "viewConfigSummaryButton";
            this.viewConfigSummaryButton.Size = new System.Drawing.Size(260, 28);
            this.viewConfigSummaryButton.TabIndex = 8;
            this.viewConfigSummaryButton.Text = "View Configuration Summary";
            this.viewConfigSummaryButton.Click += new System.EventHandler(this.viewConfigSummaryButton_Click);
            this.viewConfigSummaryButton.MouseHover += new System.EventHandler(this.Button_MouseHover);
            this.viewConfigSummaryButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // dividerLabel
            // 
            this.dividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dividerLabel.Location = new System.Drawing.Point(282, 34);
            this.dividerLabel.Name = "dividerLabel";
            this.dividerLabel.Size = new System.Drawing.Size(2, 654);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.modeOfOperationTabPage);
            this.mainTabControl.Controls.Add(this.motionSettingsTabPage);
            this.mainTabControl.Controls.Add(this.locationMessagesTabPage);
            this.mainTabControl.Controls.Add(this.insideSquareTabPage);
            this.mainTabControl.Controls.Add(this.inputSettingsTabPage);
            this.mainTabControl.Controls.Add(this.optionsTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(292, 34);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.Size = new System.Drawing.Size(616, 620);
            this.mainTabControl.TabIndex = 9;
            this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.mainTabControl_SelectedIndexChanged);
            // 
            // modeOfOperationTabPage
            // 
            this.modeOfOperationTabPage.Controls.Add(this.modeOfOperationGroupBox);
            this.modeOfOperationTabPage.Location = new System.Drawing.Point(4, 22);
            this.modeOfOperationTabPage.Name = "modeOfOperationTabPage";
            this.modeOfOperationTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.modeOfOperationTabPage.Size = new System.Drawing.Size(608, 594);
            this.modeOfOperationTabPage.TabIndex = 0;
            this.modeOfOperationTabPage.Text = "Mode of Operation";
            this.modeOfOperationTabPage.UseVisualStyleBackColor = true;
            // 
            // modeOfOperationGroupBox
            // 
            this.modeOfOperationGroupBox.Controls.Add(this.trackingModeRadioButton);
            this.modeOfOperationGroupBox.Controls.Add(this.motionModePanel);
            this.modeOfOperationGroupBox.Controls.Add(this.changeOfLocationModeRadioButton);
            this.modeOfOperationGroupBox.Controls.Add(this.relocationModeRadioButton);
            this.modeOfOperationGroupBox.Location = new System.Drawing.Point(10, 10);
            this.modeOfOperationGroupBox.Name = "modeOfOperationGroupBox";
            this.modeOfOperationGroupBox.Size = new System.Drawing.Size(585, 200);
            this.modeOfOperationGroupBox.TabIndex = 0;
            this.modeOfOperationGroupBox.Text = "Mode of Operation";
            // 
            // trackingModeRadioButton
            // 
            this.trackingModeRadioButton.AutoSize = true;
            this.trackingModeRadioButton.Checked = true;
            this.trackingModeRadioButton.Location = new System.Drawing.Point(16, 26);
            this.trackingModeRadioButton.Name = "trackingModeRadioButton";
            this.trackingModeRadioButton.TabIndex = 0;
            this.trackingModeRadioButton.TabStop = true;
            this.trackingModeRadioButton.Text = "Tracking";
            this.trackingModeRadioButton.Click += new System.EventHandler(this.trackingModeRadioButton_Click);
            // 
            // motionModePanel
            // 
            this.motionModePanel.Controls.Add(this.wMotionReportingRadioButton);
            this.motionModePanel.Controls.Add(this.woMotionReportingRadioButton);
            this.motionModePanel.Location = new System.Drawing.Point(36, 50);
            this.motionModePanel.Name = "motionModePanel";
            this.motionModePanel.Size = new System.Drawing.Size(400, 54);
            this.motionModePanel.TabIndex = 1;
            // 
            // wMotionReportingRadioButton
            // 
            this.wMotionReportingRadioButton.AutoSize = true;
            this.wMotionReportingRadioButton.Location = new System.Drawing.Point(4, 4);
            this.wMotionReportingRadioButton.Name = "wMotionReportingRadioButton";
            this.wMotionReportingRadioButton.TabIndex = 0;
            this.wMotionReportingRadioButton.TabStop = true;
            this.wMotionReportingRadioButton.Text = "With motion reporting";
            this.wMotionReportingRadioButton.Click += new System.EventHandler(this.wMotionReportingRadioButton_Click);
            // 
            // woMotionReportingRadioButton
            // 
            this.woMotionReportingRadioButton.AutoSize = true;
            this.woMotionReportingRadioButton.Checked = true;
            this.woMotionReportingRadioButton.Location = new System.Drawing.Point(4, 28);
            this.woMotionReportingRadioButton.Name = "woMotionReportingRadioButton";
            this.woMotionReportingRadioButton.TabIndex = 1;
            this.woMotionReportingRadioButton.TabStop = true;
            this.woMotionReportingRadioButton.Text = "Without motion reporting";
            this.woMotionReportingRadioButton.Click += new System.EventHandler(this.woMotionReportingRadioButton_Click);
            // 
            // changeOfLocationModeRadioButton
            // 
            this.changeOfLocationModeRadioButton.AutoSize = true;
            this.changeOfLocationModeRadioButton.Location = new System.Drawing.Point(16, 116);
            this.changeOfLocationModeRadioButton.Name = "changeOfLocationModeRadioButton";
            this.changeOfLocationModeRadioButton.TabIndex = 2;
            this.changeOfLocationModeRadioButton.TabStop = true;
            this.changeOfLocationModeRadioButton.Text = "Change of Location";
            this.changeOfLocationModeRadioButton.Click += new System.EventHandler(this.changeOfLocationModeRadioButton_Click);
            // 
            // relocationModeRadioButton
            // 
            this.relocationModeRadioButton.AutoSize = true;
            this.relocationModeRadioButton.Location = new System.Drawing.Point(16, 146);
            this.relocationModeRadioButton.Name = "relocationModeRadioButton";
            this.relocationModeRadioButton.TabIndex = 3;
            this.relocationModeRadioButton.TabStop = true;
            this.relocationModeRadioButton.Text = "Relocation";
            this.relocationModeRadioButton.Click += new System.EventHandler(this.relocationModeRadioButton_Click);
            // 
            // motionSettingsTabPage
            // 
            this.motionSettingsTabPage.Controls.Add(this.motionSettingsGroupBox);
            this.motionSettingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.motionSettingsTabPage.Name = "motionSettingsTabPage";
            this.motionSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.motionSettingsTabPage.Size = new System.Drawing.Size(608, 594);
            this.motionSettingsTabPage.TabIndex = 1;
            this.motionSettingsTabPage.Text = "Motion Settings";
            this.motionSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // motionSettingsGroupBox
            // 
            this.motionSettingsGroupBox.Controls.Add(this.motionTrackerInMotionLabel);
            this.motionSettingsGroupBox.Controls.Add(this.inMotionMessageCheckBox);
            this.motionSettingsGroupBox.Controls.Add(this.inMotionMessagePanel);
            this.motionSettingsGroupBox.Controls.Add(this.vibrationSettingsButton);
            this.motionSettingsGroupBox.Location = new System.Drawing.Point(10, 10);
            this.motionSettingsGroupBox.Name = "motionSettingsGroupBox";
            this.motionSettingsGroupBox.Size = new System.Drawing.Size(585, 180);
            this.motionSettingsGroupBox.TabIndex = 0;
            this.motionSettingsGroupBox.Text = "Motion Settings";
            // 
            // motionTrackerInMotionLabel
            // 
            this.motionTrackerInMotionLabel.AutoSize = true;
            this.motionTrackerInMotionLabel.Location = new System.Drawing.Point(16, 24);
            this.motionTrackerInMotionLabel.Name = "motionTrackerInMotionLabel";
            this.motionTrackerInMotionLabel.Text = "Message interval while the unit is in motion:";
            // 
            // inMotionMessageCheckBox
            // 
            this.inMotionMessageCheckBox.AutoSize = true;
            this.inMotionMessageCheckBox.Checked = true;
            this.inMotionMessageCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.inMotionMessageCheckBox.Location = new System.Drawing.Point(16, 50);
            this.inMotionMessageCheckBox.Name = "inMotionMessageCheckBox";
            this.inMotionMessageCheckBox.TabIndex = 0;
            this.inMotionMessageCheckBox.Text = "In Motion messages";
            this.inMotionMessageCheckBox.CheckedChanged += new System.EventHandler(this.inMotionMessageCheckBox_CheckedChanged);
            // 
            // inMotionMessagePanel
            // 
            this.inMotionMessagePanel.Controls.Add(this.inMotionIntervalDaysNUD);
            this.inMotionMessagePanel.Controls.Add(this.InMotionDaysLabel);
            this.inMotionMessagePanel.Controls.Add(this.inMotionIntervalHoursNUD);
            this.inMotionMessagePanel.Controls.Add(this.InMotionHoursLabel);
            this.inMotionMessagePanel.Controls.Add(this.inMotionIntervalMinsNUD);
            this.inMotionMessagePanel.Controls.Add(this.InMotionMinsLabel);
            this.inMotionMessagePanel.Location = new System.Drawing.Point(36, 76);
            this.inMotionMessagePanel.Name = "inMotionMessagePanel";
            this.inMotionMessagePanel.Size = new System.Drawing.Size(260, 26);
            this.inMotionMessagePanel.TabIndex = 1;
            // 
            // inMotionIntervalDaysNUD
            // 
            this.inMotionIntervalDaysNUD.Location = new System.Drawing.Point(0, 3);
            this.inMotionIntervalDaysNUD.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.inMotionIntervalDaysNUD.Name = "inMotionIntervalDaysNUD";
            this.inMotionIntervalDaysNUD.Size = new System.Drawing.Size(45, 20);
            this.inMotionIntervalDaysNUD.TabIndex = 0;
            this.inMotionIntervalDaysNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.inMotionIntervalDaysNUD.ValueChanged += new System.EventHandler(this.inMotionInterval_NUD);
            // 
            // InMotionDaysLabel
            // 
            this.InMotionDaysLabel.AutoSize = true;
            this.InMotionDaysLabel.Location = new System.Drawing.Point(47, 6);
            this.InMotionDaysLabel.Name = "InMotionDaysLabel";
            this.InMotionDaysLabel.Text = "days";
            // 
            // inMotionIntervalHoursNUD
            // 
            this.inMotionIntervalHoursNUD.Location = new System.Drawing.Point(90, 3);
            this.inMotionIntervalHoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.inMotionIntervalHoursNUD.Name = "inMotionIntervalHoursNUD";
            this.inMotionIntervalHoursNUD.Size = new System.Drawing.Size(40, 20);
            this.inMotionIntervalHoursNUD.TabIndex = 1;
            this.inMotionIntervalHoursNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.inMotionIntervalHoursNUD.ValueChanged += new System.EventHandler(this.inMotionInterval_NUD);
            // 
            // InMotionHoursLabel
            // 
            this.InMotionHoursLabel.AutoSize = true;
            this.InMotionHoursLabel.Location = new System.Drawing.Point(132, 6);
            this.InMotionHoursLabel.Name = "InMotionHoursLabel";
            this.InMotionHoursLabel.Text = "hours";
            // 
            // inMotionIntervalMinsNUD
            // 
            this.inMotionIntervalMinsNUD.Location = new System.Drawing.Point(175, 3);
            this.inMotionIntervalMinsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.inMotionIntervalMinsNUD.Name = "inMotionIntervalMinsNUD";
            this.inMotionIntervalMinsNUD.Size = new System.Drawing.Size(40, 20);
            this.inMotionIntervalMinsNUD.TabIndex = 2;
            this.inMotionIntervalMinsNUD.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.inMotionIntervalMinsNUD.ValueChanged += new System.EventHandler(this.inMotionInterval_NUD);
            // 
            // InMotionMinsLabel
            // 
            this.InMotionMinsLabel.AutoSize = true;
            this.InMotionMinsLabel.Location = new System.Drawing.Point(217, 6);
            this.InMotionMinsLabel.Name = "InMotionMinsLabel";
            this.InMotionMinsLabel.Text = "mins";
            // 
            // vibrationSettingsButton
            // 
            this.vibrationSettingsButton.Location = new System.Drawing.Point(16, 124);
            this.vibrationSettingsButton.Name = "vibrationSettingsButton";
            this.vibrationSettingsButton.Size = new System.Drawing.Size(200, 28);
            this.vibrationSettingsButton.TabIndex = 2;
            this.vibrationSettingsButton.Text = "Vibration Sensor Settings...";
            this.vibrationSettingsButton.Click += new System.EventHandler(this.vibrationFormButton_Click);
            // 
            // locationMessagesTabPage
            // 
            this.locationMessagesTabPage.Controls.Add(this.intervalMessageRadioButton);
            this.locationMessagesTabPage.Controls.Add(this.timesOfDayMessageRadioButton);
            this.locationMessagesTabPage.Controls.Add(this.messageIntervalGroupBox);
            this.locationMessagesTabPage.Controls.Add(this.CPU_TimePanel);
            this.locationMessagesTabPage.Controls.Add(this.TimesOfDay_Panel);
            this.locationMessagesTabPage.Location = new System.Drawing.Point(4, 22);
            this.locationMessagesTabPage.Name = "locationMessagesTabPage";
            this.locationMessagesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.locationMessagesTabPage.Size = new System.Drawing.Size(608, 594);
            this.locationMessagesTabPage.TabIndex = 2;
            this.locationMessagesTabPage.Text = "Location Messages";
            this.locationMessagesTabPage.UseVisualStyleBackColor = true;
            // 
            // intervalMessageRadioButton
            // 
            this.intervalMessageRadioButton.AutoSize = true;
            this.intervalMessageRadioButton.Checked = true;
            this.intervalMessageRadioButton.Location = new System.Drawing.Point(16, 12);
            this.intervalMessageRadioButton.Name = "intervalMessageRadioButton";
            this.intervalMessageRadioButton.TabIndex = 0;
            this.intervalMessageRadioButton.TabStop = true;
            this.intervalMessageRadioButton.Text = "Interval";
            this.intervalMessageRadioButton.CheckedChanged += new System.EventHandler(this.intervalMessageRadioButton_CheckedChanged);
            // 
            // timesOfDayMessageRadioButton
            // 
            this.timesOfDayMessageRadioButton.AutoSize = true;
            this.timesOfDayMessageRadioButton.Location = new System.Drawing.Point(140, 12);
            this.timesOfDayMessageRadioButton.Name = "timesOfDayMessageRadioButton";
            this.timesOfDayMessageRadioButton.TabIndex = 1;
            this.timesOfDayMessageRadioButton.TabStop = true;
            this.timesOfDayMessageRadioButton.Text = "Time(s) of Day";
            this.timesOfDayMessageRadioButton.CheckedChanged += new System.EventHandler(this.timesOfDayMessageRadioButton_CheckedChanged);
            // 
            // messageIntervalGroupBox
            // 
            this.messageIntervalGroupBox.Controls.Add(this.daysNUD);
            this.messageIntervalGroupBox.Controls.Add(this.daysLabel);
            this.messageIntervalGroupBox.Controls.Add(this.hoursNUD);
            this.messageIntervalGroupBox.Controls.Add(this.hoursLabel);
            this.messageIntervalGroupBox.Controls.Add(this.minsNUD);
            this.messageIntervalGroupBox.Controls.Add(this.minsLabel);
            this.messageIntervalGroupBox.Controls.Add(this.addButton);
            this.messageIntervalGroupBox.Controls.Add(this.messageListBox);
            this.messageIntervalGroupBox.Controls.Add(this.timeIntervalListBox);
            this.messageIntervalGroupBox.Controls.Add(this.removeButton);
            this.messageIntervalGroupBox.Controls.Add(this.clearButton);
            this.messageIntervalGroupBox.Location = new System.Drawing.Point(10, 40);
            this.messageIntervalGroupBox.Name = "messageIntervalGroupBox";
            this.messageIntervalGroupBox.Size = new System.Drawing.Size(347, 125);
            this.messageIntervalGroupBox.TabIndex = 2;
            this.messageIntervalGroupBox.Text = "Interval";
            // 
            // daysNUD
            // 
            this.daysNUD.Location = new System.Drawing.Point(11, 24);
            this.daysNUD.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.daysNUD.Name = "daysNUD";
            this.daysNUD.Size = new System.Drawing.Size(45, 20);
            this.daysNUD.TabIndex = 0;
            this.daysNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.daysNUD.ValueChanged += new System.EventHandler(this.normalInterval_NUD);
            // 
            // daysLabel
            // 
            this.daysLabel.AutoSize = true;
            this.daysLabel.Location = new System.Drawing.Point(58, 27);
            this.daysLabel.Name = "daysLabel";
            this.daysLabel.Text = "days";
            // 
            // hoursNUD
            // 
            this.hoursNUD.Location = new System.Drawing.Point(101, 24);
            this.hoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.hoursNUD.Name = "hoursNUD";
            this.hoursNUD.Size = new System.Drawing.Size(40, 20);
            this.hoursNUD.TabIndex = 1;
            this.hoursNUD.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.hoursNUD.ValueChanged += new System.EventHandler(this.normalInterval_NUD);
            // 
            // hoursLabel
            // 
            this.hoursLabel.AutoSize = true;
            this.hoursLabel.Location = new System.Drawing.Point(143, 27);
            this.hoursLabel.Name = "hoursLabel";
            this.hoursLabel.Text = "hours";
            // 
            // minsNUD
            // 
            this.minsNUD.Location = new System.Drawing.Point(186, 24);
            this.minsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.minsNUD.Name = "minsNUD";
            this.minsNUD.Size = new System.Drawing.Size(40, 20);
            this.minsNUD.TabIndex = 2;
            this.minsNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.minsNUD.ValueChanged += new System.EventHandler(this.normalInterval_NUD);
            // 
            // minsLabel
            // 
            this.minsLabel.AutoSize = true;
            this.minsLabel.Location = new System.Drawing.Point(228, 27);
            this.minsLabel.Name = "minsLabel";
            this.minsLabel.Text = "mins";
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(276, 22);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(60, 23);
            this.addButton.TabIndex = 3;
            this.addButton.Text = "Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // messageListBox
            // 
            this.messageListBox.FormattingEnabled = true;
            this.messageListBox.IntegralHeight = false;
            this.messageListBox.Items.AddRange(new object[] {
            "Add Message Interval to enable Location messages",
            "Add a Time of Day to enable Location messages"});
            this.messageListBox.Location = new System.Drawing.Point(11, 54);
            this.messageListBox.Name = "messageListBox";
            this.messageListBox.Size = new System.Drawing.Size(325, 32);
            this.messageListBox.TabIndex = 4;
            // 
            // timeIntervalListBox
            // 
            this.timeIntervalListBox.FormattingEnabled = true;
            this.timeIntervalListBox.IntegralHeight = false;
            this.timeIntervalListBox.Location = new System.Drawing.Point(11, 54);
            this.timeIntervalListBox.Name = "timeIntervalListBox";
            this.timeIntervalListBox.Size = new System.Drawing.Size(325, 32);
            this.timeIntervalListBox.TabIndex = 5;
            // 
            // removeButton
            // 
            this.removeButton.Enabled = false;
            this.removeButton.Location = new System.Drawing.Point(11, 92);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 6;
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Enabled = false;
            this.clearButton.Location = new System.Drawing.Point(92, 92);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 7;
            this.clearButton.Text = "Clear";
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // CPU_TimePanel
            // 
            this.CPU_TimePanel.Controls.Add(this.currentLocalTimeLabel);
            this.CPU_TimePanel.Controls.Add(this.localTimeListBox);
            this.CPU_TimePanel.Controls.Add(this.currentGMTTimeLabel);
            this.CPU_TimePanel.Controls.Add(this.GMTTimeListBox2);
            this.CPU_TimePanel.Location = new System.Drawing.Point(372, 40);
            this.CPU_TimePanel.Name = "CPU_TimePanel";
            this.CPU_TimePanel.Size = new System.Drawing.Size(220, 64);
            this.CPU_TimePanel.TabIndex = 3;
            this.CPU_TimePanel.Visible = false;
            // 
            // currentLocalTimeLabel
            // 
            this.currentLocalTimeLabel.AutoSize = true;
            this.currentLocalTimeLabel.Location = new System.Drawing.Point(4, 8);
            this.currentLocalTimeLabel.Name = "currentLocalTimeLabel";
            this.currentLocalTimeLabel.Text = "Current local time:";
            // 
            // localTimeListBox
            // 
            this.localTimeListBox.FormattingEnabled = true;
            this.localTimeListBox.IntegralHeight = false;
            this.localTimeListBox.Location = new System.Drawing.Point(130, 4);
            this.localTimeListBox.Name = "localTimeListBox";
            this.localTimeListBox.Size = new System.Drawing.Size(60, 20);
            this.localTimeListBox.TabIndex = 0;
            // 
            // currentGMTTimeLabel
            // 
            this.currentGMTTimeLabel.AutoSize = true;
            this.currentGMTTimeLabel.Location = new System.Drawing.Point(4, 38);
            this.currentGMTTimeLabel.Name = "currentGMTTimeLabel";
            this.currentGMTTimeLabel.Text = "Current GMT time:";
            // 
            // GMTTimeListBox2
            // 
            this.GMTTimeListBox2.FormattingEnabled = true;
            this.GMTTimeListBox2.IntegralHeight = false;
            this.GMTTimeListBox2.Location = new System.Drawing.Point(130, 34);
            this.GMTTimeListBox2.Name = "GMTTimeListBox2";
            this.GMTTimeListBox2.Size = new System.Drawing.Size(60, 20);
            this.GMTTimeListBox2.TabIndex = 1;
            // 
            // TimesOfDay_Panel
            // 
            this.TimesOfDay_Panel.Controls.Add(this.accumulationRB);
            this.TimesOfDay_Panel.Controls.Add(this.locationRadioButton);
            this.TimesOfDay_Panel.Location = new System.Drawing.Point(372, 112);
            this.TimesOfDay_Panel.Name = "TimesOfDay_Panel";
            this.TimesOfDay_Panel.Size = new System.Drawing.Size(220, 56);
            this.TimesOfDay_Panel.TabIndex = 4;
            this.TimesOfDay_Panel.Visible = false;
            // 
            // accumulationRB
            // 
            this.accumulationRB.AutoSize = true;
            this.accumulationRB.Location = new System.Drawing.Point(4, 4);
            this.accumulationRB.Name = "accumulationRB";
            this.accumulationRB.TabIndex = 0;
            this.accumulationRB.TabStop = true;
            this.accumulationRB.Text = "Accumulate message";
            // 
            // locationRadioButton
            // 
            this.locationRadioButton.AutoSize = true;
            this.locationRadioButton.Checked = true;
            this.locationRadioButton.Location = new System.Drawing.Point(4, 28);
            this.locationRadioButton.Name = "locationRadioButton";
            this.locationRadioButton.TabIndex = 1;
            this.locationRadioButton.TabStop = true;
            this.locationRadioButton.Text = "Location message";
            // 
            // insideSquareTabPage
            // 
            this.insideSquareTabPage.Controls.Add(this.COL_RelAreaGroupBox);
            this.insideSquareTabPage.Controls.Add(this.leavingGeoRangeGroupBox);
            this.insideSquareTabPage.Controls.Add(this.vibeSensorSettingsButton2);
            this.insideSquareTabPage.Location = new System.Drawing.Point(4, 22);
            this.insideSquareTabPage.Name = "insideSquareTabPage";
            this.insideSquareTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.insideSquareTabPage.Size = new System.Drawing.Size(608, 594);
            this.insideSquareTabPage.TabIndex = 3;
            this.insideSquareTabPage.Text = "Change of Location Area";
            this.insideSquareTabPage.UseVisualStyleBackColor = true;
            // 
            // COL_RelAreaGroupBox
            // 
            this.COL_RelAreaGroupBox.Controls.Add(this.distanceOutsideCOLSquareLabel);
            this.COL_RelAreaGroupBox.Controls.Add(this.insideSquareDistanceNUD);
            this.COL_RelAreaGroupBox.Controls.Add(this.insideSquareDistanceComboBox);
            this.COL_RelAreaGroupBox.Controls.Add(this.messageIntervalInsideCOLLabel);
            this.COL_RelAreaGroupBox.Controls.Add(this.insideCOLIntervalEnabledCheckBox);
            this.COL_RelAreaGroupBox.Controls.Add(this.insideCOLIntervalNumericPanel);
            this.COL_RelAreaGroupBox.Controls.Add(this.insideCOLCheckRateLabel);
            this.COL_RelAreaGroupBox.Controls.Add(this.COLDeterminationIntervalDaysNUD);
            this.COL_RelAreaGroupBox.Controls.Add(this.SOVDaysLabel);
            this.COL_RelAreaGroupBox.Controls.Add(this.COLDeterminationIntervalHoursNUD);
            this.COL_RelAreaGroupBox.Controls.Add(this.SOVHoursLabel);
            this.COL_RelAreaGroupBox.Controls.Add(this.COLDeterminationIntervalMinsNUD);
            this.COL_RelAreaGroupBox.Controls.Add(this.SOVMinsLabel);
            this.COL_RelAreaGroupBox.Location = new System.Drawing.Point(10, 6);
            this.COL_RelAreaGroupBox.Name = "COL_RelAreaGroupBox";
            this.COL_RelAreaGroupBox.Size = new System.Drawing.Size(578, 196);
            this.COL_RelAreaGroupBox.TabIndex = 0;
            this.COL_RelAreaGroupBox.Text = "Change of Location Area";
            // 
            // distanceOutsideCOLSquareLabel
            // 
            this.distanceOutsideCOLSquareLabel.AutoSize = true;
            this.distanceOutsideCOLSquareLabel.Location = new System.Drawing.Point(12, 22);
            this.distanceOutsideCOLSquareLabel.Name = "distanceOutsideCOLSquareLabel";
            this.distanceOutsideCOLSquareLabel.Text = "Size of the area around the position where the unit came to rest:";
            // 
            // insideSquareDistanceNUD
            // 
            this.insideSquareDistanceNUD.Location = new System.Drawing.Point(12, 42);
            this.insideSquareDistanceNUD.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.insideSquareDistanceNUD.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.insideSquareDistanceNUD.Name = "insideSquareDistanceNUD";
            this.insideSquareDistanceNUD.Size = new System.Drawing.Size(90, 20);
            this.insideSquareDistanceNUD.TabIndex = 0;
            this.insideSquareDistanceNUD.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.insideSquareDistanceNUD.Click += new System.EventHandler(this.insideSquareMetersFeetNUD_Click);
            this.insideSquareDistanceNUD.ValueChanged += new System.EventHandler(this.insideSquareMetersFeetNUD_ValueChanged);
            // 
            // insideSquareDistanceComboBox
            // 
            this.insideSquareDistanceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.insideSquareDistanceComboBox.FormattingEnabled = true;
            this.insideSquareDistanceComboBox.Items.AddRange(new object[] {
            "meters",
            "yards",
            "miles",
            "kilometers"});
            this.insideSquareDistanceComboBox.Location = new System.Drawing.Point(108, 41);
            this.insideSquareDistanceComboBox.Name = "insideSquareDistanceComboBox";
            this.insideSquareDistanceComboBox.Size = new System.Drawing.Size(100, 21);
            this.insideSquareDistanceComboBox.TabIndex = 1;
            this.insideSquareDistanceComboBox.SelectedIndexChanged += new System.EventHandler(this.insideSquareMetersFeetComboBox_SelectedIndexChanged);
            // 
            // messageIntervalInsideCOLLabel
            // 
            this.messageIntervalInsideCOLLabel.AutoSize = true;
            this.messageIntervalInsideCOLLabel.Location = new System.Drawing.Point(12, 74);
            this.messageIntervalInsideCOLLabel.Name = "messageIntervalInsideCOLLabel";
            this.messageIntervalInsideCOLLabel.Text = "Message interval while inside the area:";
            // 
            // insideCOLIntervalEnabledCheckBox
            // 
            this.insideCOLIntervalEnabledCheckBox.AutoSize = true;
            this.insideCOLIntervalEnabledCheckBox.Checked = true;
            this.insideCOLIntervalEnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.insideCOLIntervalEnabledCheckBox.Location = new System.Drawing.Point(12, 98);
            this.insideCOLIntervalEnabledCheckBox.Name = "insideCOLIntervalEnabledCheckBox";
            this.insideCOLIntervalEnabledCheckBox.TabIndex = 2;
            this.insideCOLIntervalEnabledCheckBox.Text = "Enabled";
            this.insideCOLIntervalEnabledCheckBox.CheckedChanged += new System.EventHandler(this.insideCOLIntervalEnabledCheckBox_CheckedChanged);
            // 
            // insideCOLIntervalNumericPanel
            // 
            this.insideCOLIntervalNumericPanel.Controls.Add(this.intervalInsideCOLDaysNUD);
            this.insideCOLIntervalNumericPanel.Controls.Add(this.insideCOLDaysLabel);
            this.insideCOLIntervalNumericPanel.Controls.Add(this.intervalInsideCOLHoursNUD);
            this.insideCOLIntervalNumericPanel.Controls.Add(this.insideCOLHoursLabel);
            this.insideCOLIntervalNumericPanel.Controls.Add(this.intervalInsideCOLMinsNUD);
            this.insideCOLIntervalNumericPanel.Controls.Add(this.insideCOLMinsLabel);
            this.insideCOLIntervalNumericPanel.Location = new System.Drawing.Point(100, 94);
            this.insideCOLIntervalNumericPanel.Name = "insideCOLIntervalNumericPanel";
            this.insideCOLIntervalNumericPanel.Size = new System.Drawing.Size(260, 26);
            this.insideCOLIntervalNumericPanel.TabIndex = 3;
            // 
            // intervalInsideCOLDaysNUD
            // 
            this.intervalInsideCOLDaysNUD.Location = new System.Drawing.Point(0, 3);
            this.intervalInsideCOLDaysNUD.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.intervalInsideCOLDaysNUD.Name = "intervalInsideCOLDaysNUD";
            this.intervalInsideCOLDaysNUD.Size = new System.Drawing.Size(45, 20);
            this.intervalInsideCOLDaysNUD.TabIndex = 0;
            this.intervalInsideCOLDaysNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intervalInsideCOLDaysNUD.ValueChanged += new System.EventHandler(this.intervalInsideCOL_NUD);
            // 
            // insideCOLDaysLabel
            // 
            this.insideCOLDaysLabel.AutoSize = true;
            this.insideCOLDaysLabel.Location = new System.Drawing.Point(47, 6);
            this.insideCOLDaysLabel.Name = "insideCOLDaysLabel";
            this.insideCOLDaysLabel.Text = "days";
            // 
            // intervalInsideCOLHoursNUD
            // 
            this.intervalInsideCOLHoursNUD.Location = new System.Drawing.Point(90, 3);
            this.intervalInsideCOLHoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.intervalInsideCOLHoursNUD.Name = "intervalInsideCOLHoursNUD";
            this.intervalInsideCOLHoursNUD.Size = new System.Drawing.Size(40, 20);
            this.intervalInsideCOLHoursNUD.TabIndex = 1;
            this.intervalInsideCOLHoursNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.intervalInsideCOLHoursNUD.ValueChanged += new System.EventHandler(this.intervalInsideCOL_NUD);
            // 
            // insideCOLHoursLabel
            // 
            this.insideCOLHoursLabel.AutoSize = true;
            this.insideCOLHoursLabel.Location = new System.Drawing.Point(132, 6);
            this.insideCOLHoursLabel.Name = "insideCOLHoursLabel";
            this.insideCOLHoursLabel.Text = "hours";
            // 
            // intervalInsideCOLMinsNUD
            // 
            this.intervalInsideCOLMinsNUD.Location = new System.Drawing.Point(175, 3);
            this.intervalInsideCOLMinsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.intervalInsideCOLMinsNUD.Name = "intervalInsideCOLMinsNUD";
            this.intervalInsideCOLMinsNUD.Size = new System.Drawing.Size(40, 20);
            this.intervalInsideCOLMinsNUD.TabIndex = 2;
            this.intervalInsideCOLMinsNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.intervalInsideCOLMinsNUD.ValueChanged += new System.EventHandler(this.intervalInsideCOL_NUD);
            // 
            // insideCOLMinsLabel
            // 
            this.insideCOLMinsLabel.AutoSize = true;
            this.insideCOLMinsLabel.Location = new System.Drawing.Point(217, 6);
            this.insideCOLMinsLabel.Name = "insideCOLMinsLabel";
            this.insideCOLMinsLabel.Text = "mins";
            // 
            // insideCOLCheckRateLabel
            // 
            this.insideCOLCheckRateLabel.AutoSize = true;
            this.insideCOLCheckRateLabel.Location = new System.Drawing.Point(12, 134);
            this.insideCOLCheckRateLabel.Name = "insideCOLCheckRateLabel";
            this.insideCOLCheckRateLabel.Text = "Position check interval:";
            // 
            // COLDeterminationIntervalDaysNUD
            // 
            this.COLDeterminationIntervalDaysNUD.Location = new System.Drawing.Point(100, 156);
            this.COLDeterminationIntervalDaysNUD.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.COLDeterminationIntervalDaysNUD.Name = "COLDeterminationIntervalDaysNUD";
            this.COLDeterminationIntervalDaysNUD.Size = new System.Drawing.Size(45, 20);
            this.COLDeterminationIntervalDaysNUD.TabIndex = 4;
            this.COLDeterminationIntervalDaysNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.COLDeterminationIntervalDaysNUD.ValueChanged += new System.EventHandler(this.COLDeterminationInterval_NUD);
            // 
            // SOVDaysLabel
            // 
            this.SOVDaysLabel.AutoSize = true;
            this.SOVDaysLabel.Location = new System.Drawing.Point(147, 159);
            this.SOVDaysLabel.Name = "SOVDaysLabel";
            this.SOVDaysLabel.Text = "days";
            // 
            // COLDeterminationIntervalHoursNUD
            // 
            this.COLDeterminationIntervalHoursNUD.Location = new System.Drawing.Point(190, 156);
            this.COLDeterminationIntervalHoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.COLDeterminationIntervalHoursNUD.Name = "COLDeterminationIntervalHoursNUD";
            this.COLDeterminationIntervalHoursNUD.Size = new System.Drawing.Size(40, 20);
            this.COLDeterminationIntervalHoursNUD.TabIndex = 5;
            this.COLDeterminationIntervalHoursNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.COLDeterminationIntervalHoursNUD.ValueChanged += new System.EventHandler(this.COLDeterminationInterval_NUD);
            // 
            // SOVHoursLabel
            // 
            this.SOVHoursLabel.AutoSize = true;
            this.SOVHoursLabel.Location = new System.Drawing.Point(232, 159);
            this.SOVHoursLabel.Name = "SOVHoursLabel";
            this.SOVHoursLabel.Text = "hours";
            // 
            // COLDeterminationIntervalMinsNUD
            // 
            this.COLDeterminationIntervalMinsNUD.Location = new System.Drawing.Point(275, 156);
            this.COLDeterminationIntervalMinsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.COLDeterminationIntervalMinsNUD.Name = "COLDeterminationIntervalMinsNUD";
            this.COLDeterminationIntervalMinsNUD.Size = new System.Drawing.Size(40, 20);
            this.COLDeterminationIntervalMinsNUD.TabIndex = 6;
            this.COLDeterminationIntervalMinsNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.COLDeterminationIntervalMinsNUD.ValueChanged += new System.EventHandler(this.COLDeterminationInterval_NUD);
            // 
            // SOVMinsLabel
            // 
            this.SOVMinsLabel.AutoSize = true;
            this.SOVMinsLabel.Location = new System.Drawing.Point(317, 159);
            this.SOVMinsLabel.Name = "SOVMinsLabel";
            this.SOVMinsLabel.Text = "mins";
            // 
            // leavingGeoRangeGroupBox
            // 
            this.leavingGeoRangeGroupBox.Controls.Add(this.messageIntervalOutsideCOLLabel);
            this.leavingGeoRangeGroupBox.Controls.Add(this.intervalOutsideCOLInMotionDaysNUD);
            this.leavingGeoRangeGroupBox.Controls.Add(this.inMotionOutsideDaysLAbel);
            this.leavingGeoRangeGroupBox.Controls.Add(this.intervalOutsideCOLInMotionHoursNUD);
            this.leavingGeoRangeGroupBox.Controls.Add(this.inMotionOutsideHoursLAbel);
            this.leavingGeoRangeGroupBox.Controls.Add(this.intervalOutsideCOLInMotionMinsNUD);
            this.leavingGeoRangeGroupBox.Controls.Add(this.inMotionOutsideMinsLAbel);
            this.leavingGeoRangeGroupBox.Controls.Add(this.changeOfLocationMessagePanel);
            this.leavingGeoRangeGroupBox.Controls.Add(this.relocationRecenteringMessagePanel);
            this.leavingGeoRangeGroupBox.Location = new System.Drawing.Point(10, 208);
            this.leavingGeoRangeGroupBox.Name = "leavingGeoRangeGroupBox";
            this.leavingGeoRangeGroupBox.Size = new System.Drawing.Size(578, 172);
            this.leavingGeoRangeGroupBox.TabIndex = 1;
            this.leavingGeoRangeGroupBox.Text = "Leaving the Area";
            // 
            // messageIntervalOutsideCOLLabel
            // 
            this.messageIntervalOutsideCOLLabel.AutoSize = true;
            this.messageIntervalOutsideCOLLabel.Location = new System.Drawing.Point(12, 22);
            this.messageIntervalOutsideCOLLabel.Name = "messageIntervalOutsideCOLLabel";
            this.messageIntervalOutsideCOLLabel.Text = "Message interval while in motion outside the area:";
            // 
            // intervalOutsideCOLInMotionDaysNUD
            // 
            this.intervalOutsideCOLInMotionDaysNUD.Location = new System.Drawing.Point(100, 44);
            this.intervalOutsideCOLInMotionDaysNUD.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intervalOutsideCOLInMotionDaysNUD.Name = "intervalOutsideCOLInMotionDaysNUD";
            this.intervalOutsideCOLInMotionDaysNUD.Size = new System.Drawing.Size(45, 20);
            this.intervalOutsideCOLInMotionDaysNUD.TabIndex = 0;
            this.intervalOutsideCOLInMotionDaysNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.intervalOutsideCOLInMotionDaysNUD.ValueChanged += new System.EventHandler(this.intervalOutsideCOLInMotion_NUD);
            // 
            // inMotionOutsideDaysLAbel
            // 
            this.inMotionOutsideDaysLAbel.AutoSize = true;
            this.inMotionOutsideDaysLAbel.Location = new System.Drawing.Point(147, 47);
            this.inMotionOutsideDaysLAbel.Name = "inMotionOutsideDaysLAbel";
            this.inMotionOutsideDaysLAbel.Text = "days";
            // 
            // intervalOutsideCOLInMotionHoursNUD
            // 
            this.intervalOutsideCOLInMotionHoursNUD.Location = new System.Drawing.Point(190, 44);
            this.intervalOutsideCOLInMotionHoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.intervalOutsideCOLInMotionHoursNUD.Name = "intervalOutsideCOLInMotionHoursNUD";
            this.intervalOutsideCOLInMotionHoursNUD.Size = new System.Drawing.Size(40, 20);
            this.intervalOutsideCOLInMotionHoursNUD.TabIndex = 1;
            this.intervalOutsideCOLInMotionHoursNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intervalOutsideCOLInMotionHoursNUD.ValueChanged += new System.EventHandler(this.intervalOutsideCOLInMotion_NUD);
            // 
            // inMotionOutsideHoursLAbel
            // 
            this.inMotionOutsideHoursLAbel.AutoSize = true;
            this.inMotionOutsideHoursLAbel.Location = new System.Drawing.Point(232, 47);
            this.inMotionOutsideHoursLAbel.Name = "inMotionOutsideHoursLAbel";
            this.inMotionOutsideHoursLAbel.Text = "hours";
            // 
            // intervalOutsideCOLInMotionMinsNUD
            // 
            this.intervalOutsideCOLInMotionMinsNUD.Location = new System.Drawing.Point(275, 44);
            this.intervalOutsideCOLInMotionMinsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.intervalOutsideCOLInMotionMinsNUD.Name = "intervalOutsideCOLInMotionMinsNUD";
            this.intervalOutsideCOLInMotionMinsNUD.Size = new System.Drawing.Size(40, 20);
            this.intervalOutsideCOLInMotionMinsNUD.TabIndex = 2;
            this.intervalOutsideCOLInMotionMinsNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.intervalOutsideCOLInMotionMinsNUD.ValueChanged += new System.EventHandler(this.intervalOutsideCOLInMotion_NUD);
            // 
            // inMotionOutsideMinsLAbel
            // 
            this.inMotionOutsideMinsLAbel.AutoSize = true;
            this.inMotionOutsideMinsLAbel.Location = new System.Drawing.Point(317, 47);
            this.inMotionOutsideMinsLAbel.Name = "inMotionOutsideMinsLAbel";
            this.inMotionOutsideMinsLAbel.Text = "mins";
            // 
            // changeOfLocationMessagePanel
            // 
            this.changeOfLocationMessagePanel.Controls.Add(this.outsideCOLAtRestIntervalCheckBox);
            this.changeOfLocationMessagePanel.Controls.Add(this.outsideCOLAtRestIntervalPanel);
            this.changeOfLocationMessagePanel.Controls.Add(this.intervalOutsideCOLAtRestDaysLabel);
            this.changeOfLocationMessagePanel.Location = new System.Drawing.Point(8, 80);
            this.changeOfLocationMessagePanel.Name = "changeOfLocationMessagePanel";
            this.changeOfLocationMessagePanel.Size = new System.Drawing.Size(560, 84);
            this.changeOfLocationMessagePanel.TabIndex = 3;
            // 
            // outsideCOLAtRestIntervalCheckBox
            // 
            this.outsideCOLAtRestIntervalCheckBox.AutoSize = true;
            this.outsideCOLAtRestIntervalCheckBox.Checked = true;
            this.outsideCOLAtRestIntervalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.outsideCOLAtRestIntervalCheckBox.Location = new System.Drawing.Point(4, 4);
            this.outsideCOLAtRestIntervalCheckBox.Name = "outsideCOLAtRestIntervalCheckBox";
            this.outsideCOLAtRestIntervalCheckBox.TabIndex = 0;
            this.outsideCOLAtRestIntervalCheckBox.Text = "Message interval while at rest outside the area";
            this.outsideCOLAtRestIntervalCheckBox.CheckedChanged += new System.EventHandler(this.outsideCOLAtRestIntervalCheckBox_CheckedChanged);
            // 
            // outsideCOLAtRestIntervalPanel
            // 
            this.outsideCOLAtRestIntervalPanel.Controls.Add(this.intervalOutsideCOLAtRestDaysNUD);
            this.outsideCOLAtRestIntervalPanel.Controls.Add(this.atRestOutsideDaysLabel);
            this.outsideCOLAtRestIntervalPanel.Controls.Add(this.intervalOutsideCOLAtRestHoursNUD);
            this.outsideCOLAtRestIntervalPanel.Controls.Add(this.atRestOutsideHoursLabel);
            this.outsideCOLAtRestIntervalPanel.Controls.Add(this.intervalOutsideCOLAtRestMinsNUD);
            this.outsideCOLAtRestIntervalPanel.Controls.Add(this.atRestOutsideMinsLabel);
            this.outsideCOLAtRestIntervalPanel.Location = new System.Drawing.Point(88, 28);
            this.outsideCOLAtRestIntervalPanel.Name = "outsideCOLAtRestIntervalPanel";
            this.outsideCOLAtRestIntervalPanel.Size = new System.Drawing.Size(260, 26);
            this.outsideCOLAtRestIntervalPanel.TabIndex = 1;
            // 
            // intervalOutsideCOLAtRestDaysNUD
            // 
            this.intervalOutsideCOLAtRestDaysNUD.Location = new System.Drawing.Point(0, 3);
            this.intervalOutsideCOLAtRestDaysNUD.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.intervalOutsideCOLAtRestDaysNUD.Name = "intervalOutsideCOLAtRestDaysNUD";
            this.intervalOutsideCOLAtRestDaysNUD.Size = new System.Drawing.Size(45, 20);
            this.intervalOutsideCOLAtRestDaysNUD.TabIndex = 0;
            this.intervalOutsideCOLAtRestDaysNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intervalOutsideCOLAtRestDaysNUD.ValueChanged += new System.EventHandler(this.intervalOutsideCOLAtRest_NUD);
            // 
            // atRestOutsideDaysLabel
            // 
            this.atRestOutsideDaysLabel.AutoSize = true;
            this.atRestOutsideDaysLabel.Location = new System.Drawing.Point(47, 6);
            this.atRestOutsideDaysLabel.Name = "atRestOutsideDaysLabel";
            this.atRestOutsideDaysLabel.Text = "days";
            // 
            // intervalOutsideCOLAtRestHoursNUD
            // 
            this.intervalOutsideCOLAtRestHoursNUD.Location = new System.Drawing.Point(90, 3);
            this.intervalOutsideCOLAtRestHoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.intervalOutsideCOLAtRestHoursNUD.Name = "intervalOutsideCOLAtRestHoursNUD";
            this.intervalOutsideCOLAtRestHoursNUD.Size = new System.Drawing.Size(40, 20);
            this.intervalOutsideCOLAtRestHoursNUD.TabIndex = 1;
            this.intervalOutsideCOLAtRestHoursNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.intervalOutsideCOLAtRestHoursNUD.ValueChanged += new System.EventHandler(this.intervalOutsideCOLAtRest_NUD);
            // 
            // atRestOutsideHoursLabel
            // 
            this.atRestOutsideHoursLabel.AutoSize = true;
            this.atRestOutsideHoursLabel.Location = new System.Drawing.Point(132, 6);
            this.atRestOutsideHoursLabel.Name = "atRestOutsideHoursLabel";
            this.atRestOutsideHoursLabel.Text = "hours";
            // 
            // intervalOutsideCOLAtRestMinsNUD
            // 
            this.intervalOutsideCOLAtRestMinsNUD.Location = new System.Drawing.Point(175, 3);
            this.intervalOutsideCOLAtRestMinsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.intervalOutsideCOLAtRestMinsNUD.Name = "intervalOutsideCOLAtRestMinsNUD";
            this.intervalOutsideCOLAtRestMinsNUD.Size = new System.Drawing.Size(40, 20);
            this.intervalOutsideCOLAtRestMinsNUD.TabIndex = 2;
            this.intervalOutsideCOLAtRestMinsNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.intervalOutsideCOLAtRestMinsNUD.ValueChanged += new System.EventHandler(this.intervalOutsideCOLAtRest_NUD);
            // 
            // atRestOutsideMinsLabel
            // 
            this.atRestOutsideMinsLabel.AutoSize = true;
            this.atRestOutsideMinsLabel.Location = new System.Drawing.Point(217, 6);
            this.atRestOutsideMinsLabel.Name = "atRestOutsideMinsLabel";
            this.atRestOutsideMinsLabel.Text = "mins";
            // 
            // intervalOutsideCOLAtRestDaysLabel
            // 
            this.intervalOutsideCOLAtRestDaysLabel.AutoSize = true;
            this.intervalOutsideCOLAtRestDaysLabel.Location = new System.Drawing.Point(22, 60);
            this.intervalOutsideCOLAtRestDaysLabel.Name = "intervalOutsideCOLAtRestDaysLabel";
            this.intervalOutsideCOLAtRestDaysLabel.Text = "Unticked, the unit reports at rest outside the area once a day.";
            // 
            // relocationRecenteringMessagePanel
            // 
            this.relocationRecenteringMessagePanel.Controls.Add(this.relocationAtRestMessageCheckBox);
            this.relocationRecenteringMessagePanel.Controls.Add(this.COL_ReCenterMessageLabel);
            this.relocationRecenteringMessagePanel.Location = new System.Drawing.Point(8, 100);
            this.relocationRecenteringMessagePanel.Name = "relocationRecenteringMessagePanel";
            this.relocationRecenteringMessagePanel.Size = new System.Drawing.Size(560, 62);
            this.relocationRecenteringMessagePanel.TabIndex = 4;
            this.relocationRecenteringMessagePanel.Visible = false;
            // 
            // relocationAtRestMessageCheckBox
            // 
            this.relocationAtRestMessageCheckBox.AutoSize = true;
            this.relocationAtRestMessageCheckBox.Checked = true;
            this.relocationAtRestMessageCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.relocationAtRestMessageCheckBox.Location = new System.Drawing.Point(4, 4);
            this.relocationAtRestMessageCheckBox.Name = "relocationAtRestMessageCheckBox";
            this.relocationAtRestMessageCheckBox.TabIndex = 0;
            this.relocationAtRestMessageCheckBox.Text = "Send a message when the unit comes to rest";
            // 
            // COL_ReCenterMessageLabel
            // 
            this.COL_ReCenterMessageLabel.AutoSize = true;
            this.COL_ReCenterMessageLabel.Location = new System.Drawing.Point(22, 30);
            this.COL_ReCenterMessageLabel.Name = "COL_ReCenterMessageLabel";
            this.COL_ReCenterMessageLabel.Text = "The area is centred again on the position where the unit comes to rest.";
            // 
            // vibeSensorSettingsButton2
            // 
            this.vibeSensorSettingsButton2.Location = new System.Drawing.Point(10, 390);
            this.vibeSensorSettingsButton2.Name = "vibeSensorSettingsButton2";
            this.vibeSensorSettingsButton2.Size = new System.Drawing.Size(200, 28);
            this.vibeSensorSettingsButton2.TabIndex = 2;
            this.vibeSensorSettingsButton2.Text = "Vibration Sensor Settings...";
            this.vibeSensorSettingsButton2.Click += new System.EventHandler(this.vibrationFormButton_Click);
            // 
            // inputSettingsTabPage
            // 
            this.inputSettingsTabPage.Controls.Add(this.inputStateMessageGroupBox);
            this.inputSettingsTabPage.Controls.Add(this.inputMessageIntervalGroupBox);
            this.inputSettingsTabPage.Controls.Add(this.accumulateCountMessageGroupBox);
            this.inputSettingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.inputSettingsTabPage.Name = "inputSettingsTabPage";
            this.inputSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputSettingsTabPage.Size = new System.Drawing.Size(608, 594);
            this.inputSettingsTabPage.TabIndex = 4;
            this.inputSettingsTabPage.Text = "Inputs";
            this.inputSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // inputStateMessageGroupBox
            // 
            this.inputStateMessageGroupBox.Controls.Add(this.inputStateMessageTabControl);
            this.inputStateMessageGroupBox.Location = new System.Drawing.Point(6, 4);
            this.inputStateMessageGroupBox.Name = "inputStateMessageGroupBox";
            this.inputStateMessageGroupBox.Size = new System.Drawing.Size(592, 124);
            this.inputStateMessageGroupBox.TabIndex = 0;
            this.inputStateMessageGroupBox.Text = "State Change Message";
            // 
            // inputStateMessageTabControl
            // 
            this.inputStateMessageTabControl.Controls.Add(this.inputStateMessageInput1TabPage);
            this.inputStateMessageTabControl.Controls.Add(this.inputStateMessageInput2TabPage);
            this.inputStateMessageTabControl.Controls.Add(this.inputStateMessageVibTabPage);
            this.inputStateMessageTabControl.Location = new System.Drawing.Point(8, 18);
            this.inputStateMessageTabControl.Name = "inputStateMessageTabControl";
            this.inputStateMessageTabControl.Size = new System.Drawing.Size(576, 100);
            this.inputStateMessageTabControl.TabIndex = 0;
            this.inputStateMessageTabControl.SelectedIndexChanged += new System.EventHandler(this.inputStateMessageTabControl_SelectedIndexChanged);
            // 
            // inputStateMessageInput1TabPage
            // 
            this.inputStateMessageInput1TabPage.Controls.Add(this.input1ChangeState_EnabledCheckBox);
            this.inputStateMessageInput1TabPage.Controls.Add(this.input1SendMessage_ComboBox);
            this.inputStateMessageInput1TabPage.Controls.Add(this.input1StateLabel);
            this.inputStateMessageInput1TabPage.Controls.Add(this.input1Panel);
            this.inputStateMessageInput1TabPage.Location = new System.Drawing.Point(4, 22);
            this.inputStateMessageInput1TabPage.Name = "inputStateMessageInput1TabPage";
            this.inputStateMessageInput1TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputStateMessageInput1TabPage.Size = new System.Drawing.Size(568, 74);
            this.inputStateMessageInput1TabPage.TabIndex = 0;
            this.inputStateMessageInput1TabPage.Text = "Input 1";
            this.inputStateMessageInput1TabPage.UseVisualStyleBackColor = true;
            // 
            // input1ChangeState_EnabledCheckBox
            // 
            this.input1ChangeState_EnabledCheckBox.AutoSize = true;
            this.input1ChangeState_EnabledCheckBox.Location = new System.Drawing.Point(6, 8);
            this.input1ChangeState_EnabledCheckBox.Name = "input1ChangeState_EnabledCheckBox";
            this.input1ChangeState_EnabledCheckBox.TabIndex = 0;
            this.input1ChangeState_EnabledCheckBox.Text = "Send a message when input 1 changes state";
            this.input1ChangeState_EnabledCheckBox.CheckedChanged += new System.EventHandler(this.input1ChangeState_EnabledCheckBox_CheckedChanged);
            // 
            // input1SendMessage_ComboBox
            // 
            this.input1SendMessage_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.input1SendMessage_ComboBox.FormattingEnabled = true;
            this.input1SendMessage_ComboBox.Items.AddRange(new object[] {
            "With GPS",
            "Without GPS"});
            this.input1SendMessage_ComboBox.Location = new System.Drawing.Point(440, 6);
            this.input1SendMessage_ComboBox.Name = "input1SendMessage_ComboBox";
            this.input1SendMessage_ComboBox.Size = new System.Drawing.Size(116, 21);
            this.input1SendMessage_ComboBox.TabIndex = 1;
            this.input1SendMessage_ComboBox.Text = "With GPS";
            this.input1SendMessage_ComboBox.SelectedIndexChanged += new System.EventHandler(this.inputSendMessage_ComboBox_SelectedIndexChanged);
            // 
            // input1StateLabel
            // 
            this.input1StateLabel.AutoSize = true;
            this.input1StateLabel.Location = new System.Drawing.Point(22, 40);
            this.input1StateLabel.Name = "input1StateLabel";
            this.input1StateLabel.Text = "Send on:";
            // 
            // input1Panel
            // 
            this.input1Panel.Controls.Add(this.input1OpensRadioButton);
            this.input1Panel.Controls.Add(this.input1ClosesRadioButton);
            this.input1Panel.Controls.Add(this.input1BothRadioButton);
            this.input1Panel.Enabled = false;
            this.input1Panel.Location = new System.Drawing.Point(84, 34);
            this.input1Panel.Name = "input1Panel";
            this.input1Panel.Size = new System.Drawing.Size(400, 26);
            this.input1Panel.TabIndex = 2;
            // 
            // input1OpensRadioButton
            // 
            this.input1OpensRadioButton.AutoSize = true;
            this.input1OpensRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.input1OpensRadioButton.Location = new System.Drawing.Point(0, 4);
            this.input1OpensRadioButton.Name = "input1OpensRadioButton";
            this.input1OpensRadioButton.TabIndex = 0;
            this.input1OpensRadioButton.TabStop = true;
            this.input1OpensRadioButton.Text = "Opens";
            this.input1OpensRadioButton.Click += new System.EventHandler(this.input1OpensClosesRadioButton_Click);
            // 
            // input1ClosesRadioButton
            // 
            this.input1ClosesRadioButton.AutoSize = true;
            this.input1ClosesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.input1ClosesRadioButton.Location = new System.Drawing.Point(140, 4);
            this.input1ClosesRadioButton.Name = "input1ClosesRadioButton";
            this.input1ClosesRadioButton.TabIndex = 1;
            this.input1ClosesRadioButton.TabStop = true;
            this.input1ClosesRadioButton.Text = "Closes";
            this.input1ClosesRadioButton.Click += new System.EventHandler(this.input1OpensClosesRadioButton_Click);
            // 
            // input1BothRadioButton
            // 
            this.input1BothRadioButton.AutoSize = true;
            this.input1BothRadioButton.Checked = true;
            this.input1BothRadioButton.Location = new System.Drawing.Point(280, 4);
            this.input1BothRadioButton.Name = "input1BothRadioButton";
            this.input1BothRadioButton.TabIndex = 2;
            this.input1BothRadioButton.TabStop = true;
            this.input1BothRadioButton.Text = "Both";
            this.input1BothRadioButton.Click += new System.EventHandler(this.input1BothRadioButton_Click);
            // 
            // inputStateMessageInput2TabPage
            // 
            this.inputStateMessageInput2TabPage.Controls.Add(this.input2ChangeState_EnabledCheckBox);
            this.inputStateMessageInput2TabPage.Controls.Add(this.input2SendMessage_ComboBox);
            this.inputStateMessageInput2TabPage.Controls.Add(this.input2StateLabel);
            this.inputStateMessageInput2TabPage.Controls.Add(this.input2Panel);
            this.inputStateMessageInput2TabPage.Location = new System.Drawing.Point(4, 22);
            this.inputStateMessageInput2TabPage.Name = "inputStateMessageInput2TabPage";
            this.inputStateMessageInput2TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputStateMessageInput2TabPage.Size = new System.Drawing.Size(568, 74);
            this.inputStateMessageInput2TabPage.TabIndex = 1;
            this.inputStateMessageInput2TabPage.Text = "Input 2";
            this.inputStateMessageInput2TabPage.UseVisualStyleBackColor = true;
            // 
            // input2ChangeState_EnabledCheckBox
            // 
            this.input2ChangeState_EnabledCheckBox.AutoSize = true;
            this.input2ChangeState_EnabledCheckBox.Location = new System.Drawing.Point(6, 8);
            this.input2ChangeState_EnabledCheckBox.Name = "input2ChangeState_EnabledCheckBox";
            this.input2ChangeState_EnabledCheckBox.TabIndex = 0;
            this.input2ChangeState_EnabledCheckBox.Text = "Send a message when input 2 changes state";
            this.input2ChangeState_EnabledCheckBox.CheckedChanged += new System.EventHandler(this.input2ChangeState_EnabledCheckBox_CheckedChanged);
            // 
            // input2SendMessage_ComboBox
            // 
            this.input2SendMessage_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.input2SendMessage_ComboBox.FormattingEnabled = true;
            this.input2SendMessage_ComboBox.Items.AddRange(new object[] {
            "With GPS",
            "Without GPS"});
            this.input2SendMessage_ComboBox.Location = new System.Drawing.Point(440, 6);
            this.input2SendMessage_ComboBox.Name = "input2SendMessage_ComboBox";
            this.input2SendMessage_ComboBox.Size = new System.Drawing.Size(116, 21);
            this.input2SendMessage_ComboBox.TabIndex = 1;
            this.input2SendMessage_ComboBox.Text = "With GPS";
            this.input2SendMessage_ComboBox.SelectedIndexChanged += new System.EventHandler(this.inputSendMessage_ComboBox_SelectedIndexChanged);
            // 
            // input2StateLabel
            // 
            this.input2StateLabel.AutoSize = true;
            this.input2StateLabel.Location = new System.Drawing.Point(22, 40);
            this.input2StateLabel.Name = "input2StateLabel";
            this.input2StateLabel.Text = "Send on:";
            // 
            // input2Panel
            // 
            this.input2Panel.Controls.Add(this.input2OpensRadioButton);
            this.input2Panel.Controls.Add(this.input2ClosesRadioButton);
            this.input2Panel.Controls.Add(this.input2BothRadioButton);
            this.input2Panel.Enabled = false;
            this.input2Panel.Location = new System.Drawing.Point(84, 34);
            this.input2Panel.Name = "input2Panel";
            this.input2Panel.Size = new System.Drawing.Size(400, 26);
            this.input2Panel.TabIndex = 2;
            // 
            // input2OpensRadioButton
            // 
            this.input2OpensRadioButton.AutoSize = true;
            this.input2OpensRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.input2OpensRadioButton.Location = new System.Drawing.Point(0, 4);
            this.input2OpensRadioButton.Name = "input2OpensRadioButton";
            this.input2OpensRadioButton.TabIndex = 0;
            this.input2OpensRadioButton.TabStop = true;
            this.input2OpensRadioButton.Text = "Opens";
            this.input2OpensRadioButton.Click += new System.EventHandler(this.input2OpensClosesRadioButton_Click);
            // 
            // input2ClosesRadioButton
            // 
            this.input2ClosesRadioButton.AutoSize = true;
            this.input2ClosesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.input2ClosesRadioButton.Location = new System.Drawing.Point(140, 4);
            this.input2ClosesRadioButton.Name = "input2ClosesRadioButton";
            this.input2ClosesRadioButton.TabIndex = 1;
            this.input2ClosesRadioButton.TabStop = true;
            this.input2ClosesRadioButton.Text = "Closes";
            this.input2ClosesRadioButton.Click += new System.EventHandler(this.input2OpensClosesRadioButton_Click);
            // 
            // input2BothRadioButton
            // 
            this.input2BothRadioButton.AutoSize = true;
            this.input2BothRadioButton.Checked = true;
            this.input2BothRadioButton.Location = new System.Drawing.Point(280, 4);
            this.input2BothRadioButton.Name = "input2BothRadioButton";
            this.input2BothRadioButton.TabIndex = 2;
            this.input2BothRadioButton.TabStop = true;
            this.input2BothRadioButton.Text = "Both";
            this.input2BothRadioButton.Click += new System.EventHandler(this.input2BothRadioButton_Click);
            // 
            // inputStateMessageVibTabPage
            // 
            this.inputStateMessageVibTabPage.Controls.Add(this.vibChangeState_EnabledCheckBox);
            this.inputStateMessageVibTabPage.Controls.Add(this.vibSendMessage_ComboBox);
            this.inputStateMessageVibTabPage.Controls.Add(this.label2);
            this.inputStateMessageVibTabPage.Controls.Add(this.vibPanel);
            this.inputStateMessageVibTabPage.Location = new System.Drawing.Point(4, 22);
            this.inputStateMessageVibTabPage.Name = "inputStateMessageVibTabPage";
            this.inputStateMessageVibTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputStateMessageVibTabPage.Size = new System.Drawing.Size(568, 74);
            this.inputStateMessageVibTabPage.TabIndex = 2;
            this.inputStateMessageVibTabPage.Text = "Vibration";
            this.inputStateMessageVibTabPage.UseVisualStyleBackColor = true;
            // 
            // vibChangeState_EnabledCheckBox
            // 
            this.vibChangeState_EnabledCheckBox.AutoSize = true;
            this.vibChangeState_EnabledCheckBox.Location = new System.Drawing.Point(6, 8);
            this.vibChangeState_EnabledCheckBox.Name = "vibChangeState_EnabledCheckBox";
            this.vibChangeState_EnabledCheckBox.TabIndex = 0;
            this.vibChangeState_EnabledCheckBox.Text = "Send a message when the vibration state changes";
            this.vibChangeState_EnabledCheckBox.CheckedChanged += new System.EventHandler(this.vibChangeState_EnabledCheckBox_CheckedChanged);
            // 
            // vibSendMessage_ComboBox
            // 
            this.vibSendMessage_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vibSendMessage_ComboBox.FormattingEnabled = true;
            this.vibSendMessage_ComboBox.Items.AddRange(new object[] {
            "With GPS",
            "Without GPS"});
            this.vibSendMessage_ComboBox.Location = new System.Drawing.Point(440, 6);
            this.vibSendMessage_ComboBox.Name = "vibSendMessage_ComboBox";
            this.vibSendMessage_ComboBox.Size = new System.Drawing.Size(116, 21);
            this.vibSendMessage_ComboBox.TabIndex = 1;
            this.vibSendMessage_ComboBox.Text = "With GPS";
            this.vibSendMessage_ComboBox.SelectedIndexChanged += new System.EventHandler(this.inputSendMessage_ComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Send on:";
            // 
            // vibPanel
            // 
            this.vibPanel.Controls.Add(this.vibEntersRadioButton);
            this.vibPanel.Controls.Add(this.vibExitsRadioButton);
            this.vibPanel.Controls.Add(this.vibBothRadioButton);
            this.vibPanel.Enabled = false;
            this.vibPanel.Location = new System.Drawing.Point(84, 34);
            this.vibPanel.Name = "vibPanel";
            this.vibPanel.Size = new System.Drawing.Size(400, 26);
            this.vibPanel.TabIndex = 2;
            // 
            // vibEntersRadioButton
            // 
            this.vibEntersRadioButton.AutoSize = true;
            this.vibEntersRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vibEntersRadioButton.Location = new System.Drawing.Point(0, 4);
            this.vibEntersRadioButton.Name = "vibEntersRadioButton";
            this.vibEntersRadioButton.TabIndex = 0;
            this.vibEntersRadioButton.TabStop = true;
            this.vibEntersRadioButton.Text = "Enters vibration";
            this.vibEntersRadioButton.Click += new System.EventHandler(this.vibEntersExitsRadioButton_Click);
            // 
            // vibExitsRadioButton
            // 
            this.vibExitsRadioButton.AutoSize = true;
            this.vibExitsRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vibExitsRadioButton.Location = new System.Drawing.Point(140, 4);
            this.vibExitsRadioButton.Name = "vibExitsRadioButton";
            this.vibExitsRadioButton.TabIndex = 1;
            this.vibExitsRadioButton.TabStop = true;
            this.vibExitsRadioButton.Text = "Exits vibration";
            this.vibExitsRadioButton.Click += new System.EventHandler(this.vibEntersExitsRadioButton_Click);
            // 
            // vibBothRadioButton
            // 
            this.vibBothRadioButton.AutoSize = true;
            this.vibBothRadioButton.Checked = true;
            this.vibBothRadioButton.Location = new System.Drawing.Point(280, 4);
            this.vibBothRadioButton.Name = "vibBothRadioButton";
            this.vibBothRadioButton.TabIndex = 2;
            this.vibBothRadioButton.TabStop = true;
            this.vibBothRadioButton.Text = "Both";
            this.vibBothRadioButton.Click += new System.EventHandler(this.vibBothRadioButton_Click);
            // 
            // inputMessageIntervalGroupBox
            // 
            this.inputMessageIntervalGroupBox.Controls.Add(this.inputMessageIntervalTabControl);
            this.inputMessageIntervalGroupBox.Controls.Add(this.InputIntervalWhilePanel);
            this.inputMessageIntervalGroupBox.Location = new System.Drawing.Point(6, 132);
            this.inputMessageIntervalGroupBox.Name = "inputMessageIntervalGroupBox";
            this.inputMessageIntervalGroupBox.Size = new System.Drawing.Size(592, 142);
            this.inputMessageIntervalGroupBox.TabIndex = 1;
            this.inputMessageIntervalGroupBox.Text = "Undesired State Interval Message";
            // 
            // inputMessageIntervalTabControl
            // 
            this.inputMessageIntervalTabControl.Controls.Add(this.inputMessageIntervalInput1TabPage);
            this.inputMessageIntervalTabControl.Controls.Add(this.inputMessageIntervalInput2TabPage);
            this.inputMessageIntervalTabControl.Controls.Add(this.inputMessageIntervalVibTabPage);
            this.inputMessageIntervalTabControl.Location = new System.Drawing.Point(8, 18);
            this.inputMessageIntervalTabControl.Name = "inputMessageIntervalTabControl";
            this.inputMessageIntervalTabControl.Size = new System.Drawing.Size(576, 84);
            this.inputMessageIntervalTabControl.TabIndex = 0;
            this.inputMessageIntervalTabControl.SelectedIndexChanged += new System.EventHandler(this.inputMessageIntervalTabControl_SelectedIndexChanged);
            // 
            // inputMessageIntervalInput1TabPage
            // 
            this.inputMessageIntervalInput1TabPage.Controls.Add(this.input1Interval_EnabledCheckBox);
            this.inputMessageIntervalInput1TabPage.Controls.Add(this.input1IntervalLabel);
            this.inputMessageIntervalInput1TabPage.Controls.Add(this.input1SendMessagePanel);
            this.inputMessageIntervalInput1TabPage.Location = new System.Drawing.Point(4, 22);
            this.inputMessageIntervalInput1TabPage.Name = "inputMessageIntervalInput1TabPage";
            this.inputMessageIntervalInput1TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputMessageIntervalInput1TabPage.Size = new System.Drawing.Size(568, 58);
            this.inputMessageIntervalInput1TabPage.TabIndex = 0;
            this.inputMessageIntervalInput1TabPage.Text = "Input 1";
            this.inputMessageIntervalInput1TabPage.UseVisualStyleBackColor = true;
            // 
            // input1Interval_EnabledCheckBox
            // 
            this.input1Interval_EnabledCheckBox.AutoSize = true;
            this.input1Interval_EnabledCheckBox.Location = new System.Drawing.Point(6, 6);
            this.input1Interval_EnabledCheckBox.Name = "input1Interval_EnabledCheckBox";
            this.input1Interval_EnabledCheckBox.TabIndex = 0;
            this.input1Interval_EnabledCheckBox.Text = "Send messages at an interval while input 1 is in its undesired state";
            this.input1Interval_EnabledCheckBox.CheckedChanged += new System.EventHandler(this.input1SendMessage_EnabledCheckBox_CheckedChanged);
            // 
            // input1IntervalLabel
            // 
            this.input1IntervalLabel.AutoSize = true;
            this.input1IntervalLabel.Location = new System.Drawing.Point(22, 34);
            this.input1IntervalLabel.Name = "input1IntervalLabel";
            this.input1IntervalLabel.Text = "Undesired state:";
            // 
            // input1SendMessagePanel
            // 
            this.input1SendMessagePanel.Controls.Add(this.input1IntervalOpenedRadioButton);
            this.input1SendMessagePanel.Controls.Add(this.input1IntervalClosedRadioButton);
            this.input1SendMessagePanel.Enabled = false;
            this.input1SendMessagePanel.Location = new System.Drawing.Point(140, 28);
            this.input1SendMessagePanel.Name = "input1SendMessagePanel";
            this.input1SendMessagePanel.Size = new System.Drawing.Size(300, 26);
            this.input1SendMessagePanel.TabIndex = 1;
            // 
            // input1IntervalOpenedRadioButton
            // 
            this.input1IntervalOpenedRadioButton.AutoSize = true;
            this.input1IntervalOpenedRadioButton.Location = new System.Drawing.Point(0, 4);
            this.input1IntervalOpenedRadioButton.Name = "input1IntervalOpenedRadioButton";
            this.input1IntervalOpenedRadioButton.TabIndex = 0;
            this.input1IntervalOpenedRadioButton.TabStop = true;
            this.input1IntervalOpenedRadioButton.Text = "Opened";
            // 
            // input1IntervalClosedRadioButton
            // 
            this.input1IntervalClosedRadioButton.AutoSize = true;
            this.input1IntervalClosedRadioButton.Checked = true;
            this.input1IntervalClosedRadioButton.Location = new System.Drawing.Point(120, 4);
            this.input1IntervalClosedRadioButton.Name = "input1IntervalClosedRadioButton";
            this.input1IntervalClosedRadioButton.TabIndex = 1;
            this.input1IntervalClosedRadioButton.TabStop = true;
            this.input1IntervalClosedRadioButton.Text = "Closed";
            // 
            // inputMessageIntervalInput2TabPage
            // 
            this.inputMessageIntervalInput2TabPage.Controls.Add(this.input2Interval_EnabledCheckBox);
            this.inputMessageIntervalInput2TabPage.Controls.Add(this.input2IntervalLabel);
            this.inputMessageIntervalInput2TabPage.Controls.Add(this.input2SendMessagePanel);
            this.inputMessageIntervalInput2TabPage.Location = new System.Drawing.Point(4, 22);
            this.inputMessageIntervalInput2TabPage.Name = "inputMessageIntervalInput2TabPage";
            this.inputMessageIntervalInput2TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputMessageIntervalInput2TabPage.Size = new System.Drawing.Size(568, 58);
            this.inputMessageIntervalInput2TabPage.TabIndex = 1;
            this.inputMessageIntervalInput2TabPage.Text = "Input 2";
            this.inputMessageIntervalInput2TabPage.UseVisualStyleBackColor = true;
            // 
            // input2Interval_EnabledCheckBox
            // 
            this.input2Interval_EnabledCheckBox.AutoSize = true;
            this.input2Interval_EnabledCheckBox.Location = new System.Drawing.Point(6, 6);
            this.input2Interval_EnabledCheckBox.Name = "input2Interval_EnabledCheckBox";
            this.input2Interval_EnabledCheckBox.TabIndex = 0;
            this.input2Interval_EnabledCheckBox.Text = "Send messages at an interval while input 2 is in its undesired state";
            this.input2Interval_EnabledCheckBox.CheckedChanged += new System.EventHandler(this.input2SendMessage_EnabledCheckBox_CheckedChanged);
            // 
            // input2IntervalLabel
            // 
            this.input2IntervalLabel.AutoSize = true;
            this.input2IntervalLabel.Location = new System.Drawing.Point(22, 34);
            this.input2IntervalLabel.Name = "input2IntervalLabel";
            this.input2IntervalLabel.Text = "Undesired state:";
            // 
            // input2SendMessagePanel
            // 
            this.input2SendMessagePanel.Controls.Add(this.input2IntervalOpenedRadioButton);
            this.input2SendMessagePanel.Controls.Add(this.input2IntervalClosedRadioButton);
            this.input2SendMessagePanel.Enabled = false;
            this.input2SendMessagePanel.Location = new System.Drawing.Point(140, 28);
            this.input2SendMessagePanel.Name = "input2SendMessagePanel";
            this.input2SendMessagePanel.Size = new System.Drawing.Size(300, 26);
            this.input2SendMessagePanel.TabIndex = 1;
            // 
            // input2IntervalOpenedRadioButton
            // 
            this.input2IntervalOpenedRadioButton.AutoSize = true;
            this.input2IntervalOpenedRadioButton.Location = new System.Drawing.Point(0, 4);
            this.input2IntervalOpenedRadioButton.Name = "input2IntervalOpenedRadioButton";
            this.input2IntervalOpenedRadioButton.TabIndex = 0;
            this.input2IntervalOpenedRadioButton.TabStop = true;
            this.input2IntervalOpenedRadioButton.Text = "Opened";
            // 
            // input2IntervalClosedRadioButton
            // 
            this.input2IntervalClosedRadioButton.AutoSize = true;
            this.input2IntervalClosedRadioButton.Checked = true;
            this.input2IntervalClosedRadioButton.Location = new System.Drawing.Point(120, 4);
            this.input2IntervalClosedRadioButton.Name = "input2IntervalClosedRadioButton";
            this.input2IntervalClosedRadioButton.TabIndex = 1;
            this.input2IntervalClosedRadioButton.TabStop = true;
            this.input2IntervalClosedRadioButton.Text = "Closed";
            // 
            // inputMessageIntervalVibTabPage
            // 
            this.inputMessageIntervalVibTabPage.Controls.Add(this.vibInterval_EnabledCheckBox);
            this.inputMessageIntervalVibTabPage.Controls.Add(this.label1);
            this.inputMessageIntervalVibTabPage.Controls.Add(this.vibSendMessagePanel);
            this.inputMessageIntervalVibTabPage.Location = new System.Drawing.Point(4, 22);
            this.inputMessageIntervalVibTabPage.Name = "inputMessageIntervalVibTabPage";
            this.inputMessageIntervalVibTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputMessageIntervalVibTabPage.Size = new System.Drawing.Size(568, 58);
            this.inputMessageIntervalVibTabPage.TabIndex = 2;
            this.inputMessageIntervalVibTabPage.Text = "Vibration";
            this.inputMessageIntervalVibTabPage.UseVisualStyleBackColor = true;
            // 
            // vibInterval_EnabledCheckBox
            // 
            this.vibInterval_EnabledCheckBox.AutoSize = true;
            this.vibInterval_EnabledCheckBox.Location = new System.Drawing.Point(6, 6);
            this.vibInterval_EnabledCheckBox.Name = "vibInterval_EnabledCheckBox";
            this.vibInterval_EnabledCheckBox.TabIndex = 0;
            this.vibInterval_EnabledCheckBox.Text = "Send messages at an interval while the vibration state lasts";
            this.vibInterval_EnabledCheckBox.CheckedChanged += new System.EventHandler(this.vibSendMessage_EnabledCheckBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 34);
            this.label1.Name = "label1";
            this.label1.Text = "Vibration state:";
            // 
            // vibSendMessagePanel
            // 
            this.vibSendMessagePanel.Controls.Add(this.vibIntervalSOLVRadioButton);
            this.vibSendMessagePanel.Controls.Add(this.vibIntervalSOVRadioButton);
            this.vibSendMessagePanel.Enabled = false;
            this.vibSendMessagePanel.Location = new System.Drawing.Point(140, 28);
            this.vibSendMessagePanel.Name = "vibSendMessagePanel";
            this.vibSendMessagePanel.Size = new System.Drawing.Size(300, 26);
            this.vibSendMessagePanel.TabIndex = 1;
            // 
            // vibIntervalSOLVRadioButton
            // 
            this.vibIntervalSOLVRadioButton.AutoSize = true;
            this.vibIntervalSOLVRadioButton.Location = new System.Drawing.Point(0, 4);
            this.vibIntervalSOLVRadioButton.Name = "vibIntervalSOLVRadioButton";
            this.vibIntervalSOLVRadioButton.TabIndex = 0;
            this.vibIntervalSOLVRadioButton.TabStop = true;
            this.vibIntervalSOLVRadioButton.Text = "No vibration";
            // 
            // vibIntervalSOVRadioButton
            // 
            this.vibIntervalSOVRadioButton.AutoSize = true;
            this.vibIntervalSOVRadioButton.Checked = true;
            this.vibIntervalSOVRadioButton.Location = new System.Drawing.Point(120, 4);
            this.vibIntervalSOVRadioButton.Name = "vibIntervalSOVRadioButton";
            this.vibIntervalSOVRadioButton.TabIndex = 1;
            this.vibIntervalSOVRadioButton.TabStop = true;
            this.vibIntervalSOVRadioButton.Text = "Vibration";
            // 
            // InputIntervalWhilePanel
            // 
            this.InputIntervalWhilePanel.Controls.Add(this.InputIntervalLabel);
            this.InputIntervalWhilePanel.Controls.Add(this.inputIntervalDaysNUD);
            this.InputIntervalWhilePanel.Controls.Add(this.inputIntervalWhileDaysLabel);
            this.InputIntervalWhilePanel.Controls.Add(this.inputIntervalHoursNUD);
            this.InputIntervalWhilePanel.Controls.Add(this.inputIntervalWhileHoursLabel);
            this.InputIntervalWhilePanel.Controls.Add(this.inputIntervalMinsNUD);
            this.InputIntervalWhilePanel.Controls.Add(this.inputIntervalWhileMinsLabel);
            this.InputIntervalWhilePanel.Enabled = false;
            this.InputIntervalWhilePanel.Location = new System.Drawing.Point(8, 106);
            this.InputIntervalWhilePanel.Name = "InputIntervalWhilePanel";
            this.InputIntervalWhilePanel.Size = new System.Drawing.Size(576, 28);
            this.InputIntervalWhilePanel.TabIndex = 1;
            // 
            // InputIntervalLabel
            // 
            this.InputIntervalLabel.AutoSize = true;
            this.InputIntervalLabel.Location = new System.Drawing.Point(4, 6);
            this.InputIntervalLabel.Name = "InputIntervalLabel";
            this.InputIntervalLabel.Text = "Interval:";
            // 
            // inputIntervalDaysNUD
            // 
            this.inputIntervalDaysNUD.Location = new System.Drawing.Point(144, 3);
            this.inputIntervalDaysNUD.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.inputIntervalDaysNUD.Name = "inputIntervalDaysNUD";
            this.inputIntervalDaysNUD.Size = new System.Drawing.Size(45, 20);
            this.inputIntervalDaysNUD.TabIndex = 0;
            this.inputIntervalDaysNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.inputIntervalDaysNUD.ValueChanged += new System.EventHandler(this.inputInterval_NUD);
            // 
            // inputIntervalWhileDaysLabel
            // 
            this.inputIntervalWhileDaysLabel.AutoSize = true;
            this.inputIntervalWhileDaysLabel.Location = new System.Drawing.Point(191, 6);
            this.inputIntervalWhileDaysLabel.Name = "inputIntervalWhileDaysLabel";
            this.inputIntervalWhileDaysLabel.Text = "days";
            // 
            // inputIntervalHoursNUD
            // 
            this.inputIntervalHoursNUD.Location = new System.Drawing.Point(234, 3);
            this.inputIntervalHoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.inputIntervalHoursNUD.Name = "inputIntervalHoursNUD";
            this.inputIntervalHoursNUD.Size = new System.Drawing.Size(40, 20);
            this.inputIntervalHoursNUD.TabIndex = 1;
            this.inputIntervalHoursNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.inputIntervalHoursNUD.ValueChanged += new System.EventHandler(this.inputInterval_NUD);
            // 
            // inputIntervalWhileHoursLabel
            // 
            this.inputIntervalWhileHoursLabel.AutoSize = true;
            this.inputIntervalWhileHoursLabel.Location = new System.Drawing.Point(276, 6);
            this.inputIntervalWhileHoursLabel.Name = "inputIntervalWhileHoursLabel";
            this.inputIntervalWhileHoursLabel.Text = "hours";
            // 
            // inputIntervalMinsNUD
            // 
            this.inputIntervalMinsNUD.Location = new System.Drawing.Point(319, 3);
            this.inputIntervalMinsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.inputIntervalMinsNUD.Name = "inputIntervalMinsNUD";
            this.inputIntervalMinsNUD.Size = new System.Drawing.Size(40, 20);
            this.inputIntervalMinsNUD.TabIndex = 2;
            this.inputIntervalMinsNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.inputIntervalMinsNUD.ValueChanged += new System.EventHandler(this.inputInterval_NUD);
            // 
            // inputIntervalWhileMinsLabel
            // 
            this.inputIntervalWhileMinsLabel.AutoSize = true;
            this.inputIntervalWhileMinsLabel.Location = new System.Drawing.Point(361, 6);
            this.inputIntervalWhileMinsLabel.Name = "inputIntervalWhileMinsLabel";
            this.inputIntervalWhileMinsLabel.Text = "mins";
            // 
            // accumulateCountMessageGroupBox
            // 
            this.accumulateCountMessageGroupBox.Controls.Add(this.accumulateCountMessageTabControl);
            this.accumulateCountMessageGroupBox.Controls.Add(this.accumulateCountMessageIntervalPanel);
            this.accumulateCountMessageGroupBox.Location = new System.Drawing.Point(6, 278);
            this.accumulateCountMessageGroupBox.Name = "accumulateCountMessageGroupBox";
            this.accumulateCountMessageGroupBox.Size = new System.Drawing.Size(592, 288);
            this.accumulateCountMessageGroupBox.TabIndex = 2;
            this.accumulateCountMessageGroupBox.Text = "Accumulate / Count Message";
            // 
            // accumulateCountMessageTabControl
            // 
            this.accumulateCountMessageTabControl.Controls.Add(this.accumulateCountMessageInput1TabPage);
            this.accumulateCountMessageTabControl.Controls.Add(this.accumulateCountMessageInput2TabPage);
            this.accumulateCountMessageTabControl.Controls.Add(this.accumulateCountMessageVibTabPage);
            this.accumulateCountMessageTabControl.Location = new System.Drawing.Point(8, 18);
            this.accumulateCountMessageTabControl.Name = "accumulateCountMessageTabControl";
            this.accumulateCountMessageTabControl.Size = new System.Drawing.Size(576, 176);
            this.accumulateCountMessageTabControl.TabIndex = 0;
            this.accumulateCountMessageTabControl.SelectedIndexChanged += new System.EventHandler(this.accumulateCountMessageInputTabControl_SelectedIndexChanged);
            // 
            // accumulateCountMessageInput1TabPage
            // 
            this.accumulateCountMessageInput1TabPage.Controls.Add(this.accumulateInput1CheckBox);
            this.accumulateCountMessageInput1TabPage.Controls.Add(this.input1AccumulateHoursLabel);
            this.accumulateCountMessageInput1TabPage.Controls.Add(this.countInput1CheckBox);
            this.accumulateCountMessageInput1TabPage.Controls.Add(this.input1CountEventsLabel);
            this.accumulateCountMessageInput1TabPage.Controls.Add(this.accumulateCountMessageInput1Panel);
            this.accumulateCountMessageInput1TabPage.Controls.Add(this.accumulateCountInput1SendPanel);
            this.accumulateCountMessageInput1TabPage.Location = new System.Drawing.Point(4, 22);
            this.accumulateCountMessageInput1TabPage.Name = "accumulateCountMessageInput1TabPage";
            this.accumulateCountMessageInput1TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.accumulateCountMessageInput1TabPage.Size = new System.Drawing.Size(568, 150);
            this.accumulateCountMessageInput1TabPage.TabIndex = 0;
            this.accumulateCountMessageInput1TabPage.Text = "Input 1";
            this.accumulateCountMessageInput1TabPage.UseVisualStyleBackColor = true;
            // 
            // accumulateInput1CheckBox
            // 
            this.accumulateInput1CheckBox.AutoSize = true;
            this.accumulateInput1CheckBox.Location = new System.Drawing.Point(6, 6);
            this.accumulateInput1CheckBox.Name = "accumulateInput1CheckBox";
            this.accumulateInput1CheckBox.TabIndex = 0;
            this.accumulateInput1CheckBox.Text = "Accumulate the hours input 1 spends in a state";
            this.accumulateInput1CheckBox.CheckedChanged += new System.EventHandler(this.accumulateCountMessageInput1CheckBox_CheckedChanged);
            // 
            // input1AccumulateHoursLabel
            // 
            this.input1AccumulateHoursLabel.AutoSize = true;
            this.input1AccumulateHoursLabel.Location = new System.Drawing.Point(24, 28);
            this.input1AccumulateHoursLabel.Name = "input1AccumulateHoursLabel";
            this.input1AccumulateHoursLabel.Text = "A message is sent each time the hours below have accumulated.";
            // 
            // countInput1CheckBox
            // 
            this.countInput1CheckBox.AutoSize = true;
            this.countInput1CheckBox.Location = new System.Drawing.Point(6, 50);
            this.countInput1CheckBox.Name = "countInput1CheckBox";
            this.countInput1CheckBox.TabIndex = 1;
            this.countInput1CheckBox.Text = "Count input 1 events";
            this.countInput1CheckBox.CheckedChanged += new System.EventHandler(this.accumulateCountMessageInput1CheckBox_CheckedChanged);
            // 
            // input1CountEventsLabel
            // 
            this.input1CountEventsLabel.AutoSize = true;
            this.input1CountEventsLabel.Location = new System.Drawing.Point(24, 72);
            this.input1CountEventsLabel.Name = "input1CountEventsLabel";
            this.input1CountEventsLabel.Text = "A message is sent each time the number of events below is reached.";
            // 
            // accumulateCountMessageInput1Panel
            // 
            this.accumulateCountMessageInput1Panel.Controls.Add(this.accumulateCountInput1OpenedRadioButton);
            this.accumulateCountMessageInput1Panel.Controls.Add(this.accumulateCountInput1ClosedRadioButton);
            this.accumulateCountMessageInput1Panel.Enabled = false;
            this.accumulateCountMessageInput1Panel.Location = new System.Drawing.Point(400, 4);
            this.accumulateCountMessageInput1Panel.Name = "accumulateCountMessageInput1Panel";
            this.accumulateCountMessageInput1Panel.Size = new System.Drawing.Size(160, 48);
            this.accumulateCountMessageInput1Panel.TabIndex = 2;
            // 
            // accumulateCountInput1OpenedRadioButton
            // 
            this.accumulateCountInput1OpenedRadioButton.AutoSize = true;
            this.accumulateCountInput1OpenedRadioButton.Location = new System.Drawing.Point(0, 2);
            this.accumulateCountInput1OpenedRadioButton.Name = "accumulateCountInput1OpenedRadioButton";
            this.accumulateCountInput1OpenedRadioButton.TabIndex = 0;
            this.accumulateCountInput1OpenedRadioButton.TabStop = true;
            this.accumulateCountInput1OpenedRadioButton.Text = "While opened";
            // 
            // accumulateCountInput1ClosedRadioButton
            // 
            this.accumulateCountInput1ClosedRadioButton.AutoSize = true;
            this.accumulateCountInput1ClosedRadioButton.Checked = true;
            this.accumulateCountInput1ClosedRadioButton.Location = new System.Drawing.Point(0, 24);
            this.accumulateCountInput1ClosedRadioButton.Name = "accumulateCountInput1ClosedRadioButton";
            this.accumulateCountInput1ClosedRadioButton.TabIndex = 1;
            this.accumulateCountInput1ClosedRadioButton.TabStop = true;
            this.accumulateCountInput1ClosedRadioButton.Text = "While closed";
            // 
            // accumulateCountInput1SendPanel
            // 
            this.accumulateCountInput1SendPanel.Controls.Add(this.sendAccumCountInput1Label);
            this.accumulateCountInput1SendPanel.Controls.Add(this.input1AccumHoursNUD);
            this.accumulateCountInput1SendPanel.Controls.Add(this.accumHoursInput1Label);
            this.accumulateCountInput1SendPanel.Controls.Add(this.input1CountEventsNUD);
            this.accumulateCountInput1SendPanel.Controls.Add(this.countEventsInput1Label);
            this.accumulateCountInput1SendPanel.Enabled = false;
            this.accumulateCountInput1SendPanel.Location = new System.Drawing.Point(6, 96);
            this.accumulateCountInput1SendPanel.Name = "accumulateCountInput1SendPanel";
            this.accumulateCountInput1SendPanel.Size = new System.Drawing.Size(554, 28);
            this.accumulateCountInput1SendPanel.TabIndex = 3;
            // 
            // sendAccumCountInput1Label
            // 
            this.sendAccumCountInput1Label.AutoSize = true;
            this.sendAccumCountInput1Label.Location = new System.Drawing.Point(18, 6);
            this.sendAccumCountInput1Label.Name = "sendAccumCountInput1Label";
            this.sendAccumCountInput1Label.Text = "Send a message every:";
            // 
            // input1AccumHoursNUD
            // 
            this.input1AccumHoursNUD.Enabled = false;
            this.input1AccumHoursNUD.Location = new System.Drawing.Point(160, 3);
            this.input1AccumHoursNUD.Maximum = new decimal(new int[] {
            10922,
            0,
            0,
            0});
            this.input1AccumHoursNUD.Name = "input1AccumHoursNUD";
            this.input1AccumHoursNUD.Size = new System.Drawing.Size(70, 20);
            this.input1AccumHoursNUD.TabIndex = 0;
            // 
            // accumHoursInput1Label
            // 
            this.accumHoursInput1Label.AutoSize = true;
            this.accumHoursInput1Label.Enabled = false;
            this.accumHoursInput1Label.Location = new System.Drawing.Point(232, 6);
            this.accumHoursInput1Label.Name = "accumHoursInput1Label";
            this.accumHoursInput1Label.Text = "hours";
            // 
            // input1CountEventsNUD
            // 
            this.input1CountEventsNUD.Enabled = false;
            this.input1CountEventsNUD.Location = new System.Drawing.Point(300, 3);
            this.input1CountEventsNUD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.input1CountEventsNUD.Name = "input1CountEventsNUD";
            this.input1CountEventsNUD.Size = new System.Drawing.Size(60, 20);
            this.input1CountEventsNUD.TabIndex = 1;
            // 
            // countEventsInput1Label
            // 
            this.countEventsInput1Label.AutoSize = true;
            this.countEventsInput1Label.Enabled = false;
            this.countEventsInput1Label.Location = new System.Drawing.Point(362, 6);
            this.countEventsInput1Label.Name = "countEventsInput1Label";
            this.countEventsInput1Label.Text = "events";
            // 
            // accumulateCountMessageInput2TabPage
            // 
            this.accumulateCountMessageInput2TabPage.Controls.Add(this.accumulateInput2CheckBox);
            this.accumulateCountMessageInput2TabPage.Controls.Add(this.input2AccumulateHoursLabel);
            this.accumulateCountMessageInput2TabPage.Controls.Add(this.countInput2CheckBox);
            this.accumulateCountMessageInput2TabPage.Controls.Add(this.input2CountEventsLabel);
            this.accumulateCountMessageInput2TabPage.Controls.Add(this.accumulateCountMessageInput2Panel);
            this.accumulateCountMessageInput2TabPage.Controls.Add(this.accumulateCountInput2SendPanel);
            this.accumulateCountMessageInput2TabPage.Location = new System.Drawing.Point(4, 22);
            this.accumulateCountMessageInput2TabPage.Name = "accumulateCountMessageInput2TabPage";
            this.accumulateCountMessageInput2TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.accumulateCountMessageInput2TabPage.Size = new System.Drawing.Size(568, 150);
            this.accumulateCountMessageInput2TabPage.TabIndex = 1;
            this.accumulateCountMessageInput2TabPage.Text = "Input 2";
            this.accumulateCountMessageInput2TabPage.UseVisualStyleBackColor = true;
            // 
            // accumulateInput2CheckBox
            // 
            this.accumulateInput2CheckBox.AutoSize = true;
            this.accumulateInput2CheckBox.Location = new System.Drawing.Point(6, 6);
            this.accumulateInput2CheckBox.Name = "accumulateInput2CheckBox";
            this.accumulateInput2CheckBox.TabIndex = 0;
            this.accumulateInput2CheckBox.Text = "Accumulate the hours input 2 spends in a state";
            this.accumulateInput2CheckBox.CheckedChanged += new System.EventHandler(this.accumulateCountMessageInput2CheckBox_CheckedChanged);
            // 
            // input2AccumulateHoursLabel
            // 
            this.input2AccumulateHoursLabel.AutoSize = true;
            this.input2AccumulateHoursLabel.Location = new System.Drawing.Point(24, 28);
            this.input2AccumulateHoursLabel.Name = "input2AccumulateHoursLabel";
            this.input2AccumulateHoursLabel.Text = "A message is sent each time the hours below have accumulated.";
            // 
            // countInput2CheckBox
            // 
            this.countInput2CheckBox.AutoSize = true;
            this.countInput2CheckBox.Location = new System.Drawing.Point(6, 50);
            this.countInput2CheckBox.Name = "countInput2CheckBox";
            this.countInput2CheckBox.TabIndex = 1;
            this.countInput2CheckBox.Text = "Count input 2 events";
            this.countInput2CheckBox.CheckedChanged += new System.EventHandler(this.accumulateCountMessageInput2CheckBox_CheckedChanged);
            // 
            // input2CountEventsLabel
            // 
            this.input2CountEventsLabel.AutoSize = true;
            this.input2CountEventsLabel.Location = new System.Drawing.Point(24, 72);
            this.input2CountEventsLabel.Name = "input2CountEventsLabel";
            this.input2CountEventsLabel.Text = "A message is sent each time the number of events below is reached.";
            // 
            // accumulateCountMessageInput2Panel
            // 
            this.accumulateCountMessageInput2Panel.Controls.Add(this.accumulateCountInput2OpenedRadioButton);
            this.accumulateCountMessageInput2Panel.Controls.Add(this.accumulateCountInput2ClosedRadioButton);
            this.accumulateCountMessageInput2Panel.Enabled = false;
            this.accumulateCountMessageInput2Panel.Location = new System.Drawing.Point(400, 4);
            this.accumulateCountMessageInput2Panel.Name = "accumulateCountMessageInput2Panel";
            this.accumulateCountMessageInput2Panel.Size = new System.Drawing.Size(160, 48);
            this.accumulateCountMessageInput2Panel.TabIndex = 2;
            // 
            // accumulateCountInput2OpenedRadioButton
            // 
            this.accumulateCountInput2OpenedRadioButton.AutoSize = true;
            this.accumulateCountInput2OpenedRadioButton.Location = new System.Drawing.Point(0, 2);
            this.accumulateCountInput2OpenedRadioButton.Name = "accumulateCountInput2OpenedRadioButton";
            this.accumulateCountInput2OpenedRadioButton.TabIndex = 0;
            this.accumulateCountInput2OpenedRadioButton.TabStop = true;
            this.accumulateCountInput2OpenedRadioButton.Text = "While opened";
            // 
            // accumulateCountInput2ClosedRadioButton
            // 
            this.accumulateCountInput2ClosedRadioButton.AutoSize = true;
            this.accumulateCountInput2ClosedRadioButton.Checked = true;
            this.accumulateCountInput2ClosedRadioButton.Location = new System.Drawing.Point(0, 24);
            this.accumulateCountInput2ClosedRadioButton.Name = "accumulateCountInput2ClosedRadioButton";
            this.accumulateCountInput2ClosedRadioButton.TabIndex = 1;
            this.accumulateCountInput2ClosedRadioButton.TabStop = true;
            this.accumulateCountInput2ClosedRadioButton.Text = "While closed";
            // 
            // accumulateCountInput2SendPanel
            // 
            this.accumulateCountInput2SendPanel.Controls.Add(this.sendAccumCountInput2Label);
            this.accumulateCountInput2SendPanel.Controls.Add(this.input2AccumHoursNUD);
            this.accumulateCountInput2SendPanel.Controls.Add(this.accumHoursInput2Label);
            this.accumulateCountInput2SendPanel.Controls.Add(this.input2CountEventsNUD);
            this.accumulateCountInput2SendPanel.Controls.Add(this.countEventsInput2Label);
            this.accumulateCountInput2SendPanel.Enabled = false;
            this.accumulateCountInput2SendPanel.Location = new System.Drawing.Point(6, 96);
            this.accumulateCountInput2SendPanel.Name = "accumulateCountInput2SendPanel";
            this.accumulateCountInput2SendPanel.Size = new System.Drawing.Size(554, 28);
            this.accumulateCountInput2SendPanel.TabIndex = 3;
            // 
            // sendAccumCountInput2Label
            // 
            this.sendAccumCountInput2Label.AutoSize = true;
            this.sendAccumCountInput2Label.Location = new System.Drawing.Point(18, 6);
            this.sendAccumCountInput2Label.Name = "sendAccumCountInput2Label";
            this.sendAccumCountInput2Label.Text = "Send a message every:";
            // 
            // input2AccumHoursNUD
            // 
            this.input2AccumHoursNUD.Enabled = false;
            this.input2AccumHoursNUD.Location = new System.Drawing.Point(160, 3);
            this.input2AccumHoursNUD.Maximum = new decimal(new int[] {
            10922,
            0,
            0,
            0});
            this.input2AccumHoursNUD.Name = "input2AccumHoursNUD";
            this.input2AccumHoursNUD.Size = new System.Drawing.Size(70, 20);
            this.input2AccumHoursNUD.TabIndex = 0;
            // 
            // accumHoursInput2Label
            // 
            this.accumHoursInput2Label.AutoSize = true;
            this.accumHoursInput2Label.Enabled = false;
            this.accumHoursInput2Label.Location = new System.Drawing.Point(232, 6);
            this.accumHoursInput2Label.Name = "accumHoursInput2Label";
            this.accumHoursInput2Label.Text = "hours";
            // 
            // input2CountEventsNUD
            // 
            this.input2CountEventsNUD.Enabled = false;
            this.input2CountEventsNUD.Location = new System.Drawing.Point(300, 3);
            this.input2CountEventsNUD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.input2CountEventsNUD.Name = "input2CountEventsNUD";
            this.input2CountEventsNUD.Size = new System.Drawing.Size(60, 20);
            this.input2CountEventsNUD.TabIndex = 1;
            // 
            // countEventsInput2Label
            // 
            this.countEventsInput2Label.AutoSize = true;
            this.countEventsInput2Label.Enabled = false;
            this.countEventsInput2Label.Location = new System.Drawing.Point(362, 6);
            this.countEventsInput2Label.Name = "countEventsInput2Label";
            this.countEventsInput2Label.Text = "events";
            // 
            // accumulateCountMessageVibTabPage
            // 
            this.accumulateCountMessageVibTabPage.Controls.Add(this.accumulateCountVibrationCheckBox);
            this.accumulateCountMessageVibTabPage.Controls.Add(this.accumCountVibrationLabel);
            this.accumulateCountMessageVibTabPage.Controls.Add(this.label3);
            this.accumulateCountMessageVibTabPage.Controls.Add(this.accumulateHoursRadioButtonPanel);
            this.accumulateCountMessageVibTabPage.Controls.Add(this.label4);
            this.accumulateCountMessageVibTabPage.Controls.Add(this.accumulateCountVibrationSendPanel);
            this.accumulateCountMessageVibTabPage.Location = new System.Drawing.Point(4, 22);
            this.accumulateCountMessageVibTabPage.Name = "accumulateCountMessageVibTabPage";
            this.accumulateCountMessageVibTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.accumulateCountMessageVibTabPage.Size = new System.Drawing.Size(568, 150);
            this.accumulateCountMessageVibTabPage.TabIndex = 2;
            this.accumulateCountMessageVibTabPage.Text = "Vibration";
            this.accumulateCountMessageVibTabPage.UseVisualStyleBackColor = true;
            // 
            // accumulateCountVibrationCheckBox
            // 
            this.accumulateCountVibrationCheckBox.AutoSize = true;
            this.accumulateCountVibrationCheckBox.Location = new System.Drawing.Point(6, 6);
            this.accumulateCountVibrationCheckBox.Name = "accumulateCountVibrationCheckBox";
            this.accumulateCountVibrationCheckBox.TabIndex = 0;
            this.accumulateCountVibrationCheckBox.Text = "Accumulate the hours the unit spends in a vibration state";
            this.accumulateCountVibrationCheckBox.CheckedChanged += new System.EventHandler(this.accumulateCountMessageVibrationCheckBox_CheckedChanged);
            // 
            // accumCountVibrationLabel
            // 
            this.accumCountVibrationLabel.AutoSize = true;
            this.accumCountVibrationLabel.Location = new System.Drawing.Point(24, 28);
            this.accumCountVibrationLabel.Name = "accumCountVibrationLabel";
            this.accumCountVibrationLabel.Text = "A message is sent each time the hours below have accumulated.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 54);
            this.label3.Name = "label3";
            this.label3.Text = "Accumulate while:";
            // 
            // accumulateHoursRadioButtonPanel
            // 
            this.accumulateHoursRadioButtonPanel.Controls.Add(this.accumulateCountVibSOVRadioButton);
            this.accumulateHoursRadioButtonPanel.Controls.Add(this.accumulateCountVibSOLVRadioButton);
            this.accumulateHoursRadioButtonPanel.Enabled = false;
            this.accumulateHoursRadioButtonPanel.Location = new System.Drawing.Point(150, 48);
            this.accumulateHoursRadioButtonPanel.Name = "accumulateHoursRadioButtonPanel";
            this.accumulateHoursRadioButtonPanel.Size = new System.Drawing.Size(300, 26);
            this.accumulateHoursRadioButtonPanel.TabIndex = 1;
            // 
            // accumulateCountVibSOVRadioButton
            // 
            this.accumulateCountVibSOVRadioButton.AutoSize = true;
            this.accumulateCountVibSOVRadioButton.Checked = true;
            this.accumulateCountVibSOVRadioButton.Location = new System.Drawing.Point(0, 4);
            this.accumulateCountVibSOVRadioButton.Name = "accumulateCountVibSOVRadioButton";
            this.accumulateCountVibSOVRadioButton.TabIndex = 0;
            this.accumulateCountVibSOVRadioButton.TabStop = true;
            this.accumulateCountVibSOVRadioButton.Text = "Vibration";
            // 
            // accumulateCountVibSOLVRadioButton
            // 
            this.accumulateCountVibSOLVRadioButton.AutoSize = true;
            this.accumulateCountVibSOLVRadioButton.Location = new System.Drawing.Point(120, 4);
            this.accumulateCountVibSOLVRadioButton.Name = "accumulateCountVibSOLVRadioButton";
            this.accumulateCountVibSOLVRadioButton.TabIndex = 1;
            this.accumulateCountVibSOLVRadioButton.TabStop = true;
            this.accumulateCountVibSOLVRadioButton.Text = "No vibration";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 78);
            this.label4.Name = "label4";
            this.label4.Text = "Vibration events are not counted.";
            // 
            // accumulateCountVibrationSendPanel
            // 
            this.accumulateCountVibrationSendPanel.Controls.Add(this.sendAccumCountVibrationLabel);
            this.accumulateCountVibrationSendPanel.Controls.Add(this.vibrationAccumHoursNUD);
            this.accumulateCountVibrationSendPanel.Controls.Add(this.accumHoursVibrationLabel);
            this.accumulateCountVibrationSendPanel.Controls.Add(this.label5);
            this.accumulateCountVibrationSendPanel.Enabled = false;
            this.accumulateCountVibrationSendPanel.Location = new System.Drawing.Point(6, 96);
            this.accumulateCountVibrationSendPanel.Name = "accumulateCountVibrationSendPanel";
            this.accumulateCountVibrationSendPanel.Size = new System.Drawing.Size(554, 28);
            this.accumulateCountVibrationSendPanel.TabIndex = 2;
            // 
            // sendAccumCountVibrationLabel
            // 
            this.sendAccumCountVibrationLabel.AutoSize = true;
            this.sendAccumCountVibrationLabel.Location = new System.Drawing.Point(18, 6);
            this.sendAccumCountVibrationLabel.Name = "sendAccumCountVibrationLabel";
            this.sendAccumCountVibrationLabel.Text = "Send a message every:";
            // 
            // vibrationAccumHoursNUD
            // 
            this.vibrationAccumHoursNUD.Location = new System.Drawing.Point(160, 3);
            this.vibrationAccumHoursNUD.Maximum = new decimal(new int[] {
            10922,
            0,
            0,
            0});
            this.vibrationAccumHoursNUD.Name = "vibrationAccumHoursNUD";
            this.vibrationAccumHoursNUD.Size = new System.Drawing.Size(70, 20);
            this.vibrationAccumHoursNUD.TabIndex = 0;
            // 
            // accumHoursVibrationLabel
            // 
            this.accumHoursVibrationLabel.AutoSize = true;
            this.accumHoursVibrationLabel.Location = new System.Drawing.Point(232, 6);
            this.accumHoursVibrationLabel.Name = "accumHoursVibrationLabel";
            this.accumHoursVibrationLabel.Text = "hours";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(300, 6);
            this.label5.Name = "label5";
            this.label5.Text = "(up to 10922 hours)";
            // 
            // accumulateCountMessageIntervalPanel
            // 
            this.accumulateCountMessageIntervalPanel.Controls.Add(this.accumIntervalLabel);
            this.accumulateCountMessageIntervalPanel.Controls.Add(this.accumCountMessageIntervalCheckBox);
            this.accumulateCountMessageIntervalPanel.Controls.Add(this.accumCountMessageIntervalPanel);
            this.accumulateCountMessageIntervalPanel.Controls.Add(this.AccumulateTimesOfDay_Label);
            this.accumulateCountMessageIntervalPanel.Controls.Add(this.TimeOfDay_CB);
            this.accumulateCountMessageIntervalPanel.Enabled = false;
            this.accumulateCountMessageIntervalPanel.Location = new System.Drawing.Point(8, 198);
            this.accumulateCountMessageIntervalPanel.Name = "accumulateCountMessageIntervalPanel";
            this.accumulateCountMessageIntervalPanel.Size = new System.Drawing.Size(576, 84);
            this.accumulateCountMessageIntervalPanel.TabIndex = 1;
            // 
            // accumIntervalLabel
            // 
            this.accumIntervalLabel.AutoSize = true;
            this.accumIntervalLabel.Location = new System.Drawing.Point(4, 18);
            this.accumIntervalLabel.Name = "accumIntervalLabel";
            this.accumIntervalLabel.Text = "Message Interval for both Inputs:";
            // 
            // accumCountMessageIntervalCheckBox
            // 
            this.accumCountMessageIntervalCheckBox.AutoSize = true;
            this.accumCountMessageIntervalCheckBox.Location = new System.Drawing.Point(4, 42);
            this.accumCountMessageIntervalCheckBox.Name = "accumCountMessageIntervalCheckBox";
            this.accumCountMessageIntervalCheckBox.TabIndex = 0;
            this.accumCountMessageIntervalCheckBox.Text = "Send accumulate / count messages at an interval";
            this.accumCountMessageIntervalCheckBox.CheckedChanged += new System.EventHandler(this.accumCountMessageIntervalCheckBox_CheckedChanged);
            // 
            // accumCountMessageIntervalPanel
            // 
            this.accumCountMessageIntervalPanel.Controls.Add(this.accumulateCountDaysNUD);
            this.accumCountMessageIntervalPanel.Controls.Add(this.accumCountIntervalDaysLabel);
            this.accumCountMessageIntervalPanel.Controls.Add(this.accumulateCountHoursNUD);
            this.accumCountMessageIntervalPanel.Controls.Add(this.accumCountIntervalHoursLabel);
            this.accumCountMessageIntervalPanel.Controls.Add(this.accumulateCountMinsNUD);
            this.accumCountMessageIntervalPanel.Controls.Add(this.accumCountIntervalMinsLabel);
            this.accumCountMessageIntervalPanel.Enabled = false;
            this.accumCountMessageIntervalPanel.Location = new System.Drawing.Point(304, 12);
            this.accumCountMessageIntervalPanel.Name = "accumCountMessageIntervalPanel";
            this.accumCountMessageIntervalPanel.Size = new System.Drawing.Size(262, 26);
            this.accumCountMessageIntervalPanel.TabIndex = 1;
            // 
            // accumulateCountDaysNUD
            // 
            this.accumulateCountDaysNUD.Location = new System.Drawing.Point(0, 3);
            this.accumulateCountDaysNUD.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.accumulateCountDaysNUD.Name = "accumulateCountDaysNUD";
            this.accumulateCountDaysNUD.Size = new System.Drawing.Size(45, 20);
            this.accumulateCountDaysNUD.TabIndex = 0;
            this.accumulateCountDaysNUD.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.accumulateCountDaysNUD.ValueChanged += new System.EventHandler(this.accumulateCount_NUD);
            // 
            // accumCountIntervalDaysLabel
            // 
            this.accumCountIntervalDaysLabel.AutoSize = true;
            this.accumCountIntervalDaysLabel.Location = new System.Drawing.Point(47, 6);
            this.accumCountIntervalDaysLabel.Name = "accumCountIntervalDaysLabel";
            this.accumCountIntervalDaysLabel.Text = "days";
            // 
            // accumulateCountHoursNUD
            // 
            this.accumulateCountHoursNUD.Location = new System.Drawing.Point(90, 3);
            this.accumulateCountHoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.accumulateCountHoursNUD.Name = "accumulateCountHoursNUD";
            this.accumulateCountHoursNUD.Size = new System.Drawing.Size(40, 20);
            this.accumulateCountHoursNUD.TabIndex = 1;
            this.accumulateCountHoursNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.accumulateCountHoursNUD.ValueChanged += new System.EventHandler(this.accumulateCount_NUD);
            // 
            // accumCountIntervalHoursLabel
            // 
            this.accumCountIntervalHoursLabel.AutoSize = true;
            this.accumCountIntervalHoursLabel.Location = new System.Drawing.Point(132, 6);
            this.accumCountIntervalHoursLabel.Name = "accumCountIntervalHoursLabel";
            this.accumCountIntervalHoursLabel.Text = "hours";
            // 
            // accumulateCountMinsNUD
            // 
            this.accumulateCountMinsNUD.Location = new System.Drawing.Point(175, 3);
            this.accumulateCountMinsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.accumulateCountMinsNUD.Name = "accumulateCountMinsNUD";
            this.accumulateCountMinsNUD.Size = new System.Drawing.Size(40, 20);
            this.accumulateCountMinsNUD.TabIndex = 2;
            this.accumulateCountMinsNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.accumulateCountMinsNUD.ValueChanged += new System.EventHandler(this.accumulateCount_NUD);
            // 
            // accumCountIntervalMinsLabel
            // 
            this.accumCountIntervalMinsLabel.AutoSize = true;
            this.accumCountIntervalMinsLabel.Location = new System.Drawing.Point(217, 6);
            this.accumCountIntervalMinsLabel.Name = "accumCountIntervalMinsLabel";
            this.accumCountIntervalMinsLabel.Text = "mins";
            // 
            // AccumulateTimesOfDay_Label
            // 
            this.AccumulateTimesOfDay_Label.AutoSize = true;
            this.AccumulateTimesOfDay_Label.Location = new System.Drawing.Point(304, 15);
            this.AccumulateTimesOfDay_Label.Name = "AccumulateTimesOfDay_Label";
            this.AccumulateTimesOfDay_Label.Text = "Sent at the Accumulate Time(s) of Day";
            this.AccumulateTimesOfDay_Label.Visible = false;
            // 
            // TimeOfDay_CB
            // 
            this.TimeOfDay_CB.AutoSize = true;
            this.TimeOfDay_CB.Enabled = false;
            this.TimeOfDay_CB.Location = new System.Drawing.Point(4, 62);
            this.TimeOfDay_CB.Name = "TimeOfDay_CB";
            this.TimeOfDay_CB.TabIndex = 2;
            this.TimeOfDay_CB.Text = "Accumulate at Time(s) of Day";
            this.TimeOfDay_CB.CheckedChanged += new System.EventHandler(this.TimeOfDay_CB_CheckedChanged);
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.Controls.Add(this.OptionsGroupBox);
            this.optionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.optionsTabPage.Name = "optionsTabPage";
            this.optionsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.optionsTabPage.Size = new System.Drawing.Size(608, 594);
            this.optionsTabPage.TabIndex = 5;
            this.optionsTabPage.Text = "Options";
            this.optionsTabPage.UseVisualStyleBackColor = true;
            // 
            // OptionsGroupBox
            // 
            this.OptionsGroupBox.Controls.Add(this.statisticsIntervalCheckBox);
            this.OptionsGroupBox.Controls.Add(this.statisticsIntervalLabel);
            this.OptionsGroupBox.Controls.Add(this.statisticsIntervalPanel);
            this.OptionsGroupBox.Controls.Add(this.replaceBatteryIntervalCheckBox);
            this.OptionsGroupBox.Controls.Add(this.replaceBatteryIntervalLabel);
            this.OptionsGroupBox.Controls.Add(this.replaceBatteryIntervalPanel);
            this.OptionsGroupBox.Controls.Add(this.unitTurnedOnMessageLabel);
            this.OptionsGroupBox.Location = new System.Drawing.Point(10, 10);
            this.OptionsGroupBox.Name = "OptionsGroupBox";
            this.OptionsGroupBox.Size = new System.Drawing.Size(585, 236);
            this.OptionsGroupBox.TabIndex = 0;
            this.OptionsGroupBox.Text = "Options";
            // 
            // statisticsIntervalCheckBox
            // 
            this.statisticsIntervalCheckBox.AutoSize = true;
            this.statisticsIntervalCheckBox.Checked = true;
            this.statisticsIntervalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statisticsIntervalCheckBox.Location = new System.Drawing.Point(12, 24);
            this.statisticsIntervalCheckBox.Name = "statisticsIntervalCheckBox";
            this.statisticsIntervalCheckBox.TabIndex = 0;
            this.statisticsIntervalCheckBox.Text = "Statistics message";
            this.statisticsIntervalCheckBox.CheckedChanged += new System.EventHandler(this.statisticsIntervalCheckBox_CheckedChanged);
            // 
            // statisticsIntervalLabel
            // 
            this.statisticsIntervalLabel.AutoSize = true;
            this.statisticsIntervalLabel.Location = new System.Drawing.Point(30, 48);
            this.statisticsIntervalLabel.Name = "statisticsIntervalLabel";
            this.statisticsIntervalLabel.Text = "Interval between statistics messages:";
            // 
            // statisticsIntervalPanel
            // 
            this.statisticsIntervalPanel.Controls.Add(this.statisticsIntervalDaysNUD);
            this.statisticsIntervalPanel.Controls.Add(this.statisticsIntervalDaysLAbel);
            this.statisticsIntervalPanel.Controls.Add(this.statisticsIntervalHoursNUD);
            this.statisticsIntervalPanel.Controls.Add(this.statisticsIntervalHoursLAbel);
            this.statisticsIntervalPanel.Controls.Add(this.statisticsIntervalMinsNUD);
            this.statisticsIntervalPanel.Controls.Add(this.statisticsIntervalMinsLAbel);
            this.statisticsIntervalPanel.Location = new System.Drawing.Point(30, 68);
            this.statisticsIntervalPanel.Name = "statisticsIntervalPanel";
            this.statisticsIntervalPanel.Size = new System.Drawing.Size(260, 26);
            this.statisticsIntervalPanel.TabIndex = 1;
            // 
            // statisticsIntervalDaysNUD
            // 
            this.statisticsIntervalDaysNUD.Location = new System.Drawing.Point(0, 3);
            this.statisticsIntervalDaysNUD.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.statisticsIntervalDaysNUD.Name = "statisticsIntervalDaysNUD";
            this.statisticsIntervalDaysNUD.Size = new System.Drawing.Size(45, 20);
            this.statisticsIntervalDaysNUD.TabIndex = 0;
            this.statisticsIntervalDaysNUD.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.statisticsIntervalDaysNUD.ValueChanged += new System.EventHandler(this.statisticsInterval_NUD);
            // 
            // statisticsIntervalDaysLAbel
            // 
            this.statisticsIntervalDaysLAbel.AutoSize = true;
            this.statisticsIntervalDaysLAbel.Location = new System.Drawing.Point(47, 6);
            this.statisticsIntervalDaysLAbel.Name = "statisticsIntervalDaysLAbel";
            this.statisticsIntervalDaysLAbel.Text = "days";
            // 
            // statisticsIntervalHoursNUD
            // 
            this.statisticsIntervalHoursNUD.Location = new System.Drawing.Point(90, 3);
            this.statisticsIntervalHoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.statisticsIntervalHoursNUD.Name = "statisticsIntervalHoursNUD";
            this.statisticsIntervalHoursNUD.Size = new System.Drawing.Size(40, 20);
            this.statisticsIntervalHoursNUD.TabIndex = 1;
            this.statisticsIntervalHoursNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.statisticsIntervalHoursNUD.ValueChanged += new System.EventHandler(this.statisticsInterval_NUD);
            // 
            // statisticsIntervalHoursLAbel
            // 
            this.statisticsIntervalHoursLAbel.AutoSize = true;
            this.statisticsIntervalHoursLAbel.Location = new System.Drawing.Point(132, 6);
            this.statisticsIntervalHoursLAbel.Name = "statisticsIntervalHoursLAbel";
            this.statisticsIntervalHoursLAbel.Text = "hours";
            // 
            // statisticsIntervalMinsNUD
            // 
            this.statisticsIntervalMinsNUD.Location = new System.Drawing.Point(175, 3);
            this.statisticsIntervalMinsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.statisticsIntervalMinsNUD.Name = "statisticsIntervalMinsNUD";
            this.statisticsIntervalMinsNUD.Size = new System.Drawing.Size(40, 20);
            this.statisticsIntervalMinsNUD.TabIndex = 2;
            this.statisticsIntervalMinsNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.statisticsIntervalMinsNUD.ValueChanged += new System.EventHandler(this.statisticsInterval_NUD);
            // 
            // statisticsIntervalMinsLAbel
            // 
            this.statisticsIntervalMinsLAbel.AutoSize = true;
            this.statisticsIntervalMinsLAbel.Location = new System.Drawing.Point(217, 6);
            this.statisticsIntervalMinsLAbel.Name = "statisticsIntervalMinsLAbel";
            this.statisticsIntervalMinsLAbel.Text = "mins";
            // 
            // replaceBatteryIntervalCheckBox
            // 
            this.replaceBatteryIntervalCheckBox.AutoSize = true;
            this.replaceBatteryIntervalCheckBox.Checked = true;
            this.replaceBatteryIntervalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.replaceBatteryIntervalCheckBox.Location = new System.Drawing.Point(12, 108);
            this.replaceBatteryIntervalCheckBox.Name = "replaceBatteryIntervalCheckBox";
            this.replaceBatteryIntervalCheckBox.TabIndex = 2;
            this.replaceBatteryIntervalCheckBox.Text = "Replace battery message";
            this.replaceBatteryIntervalCheckBox.CheckedChanged += new System.EventHandler(this.replaceBatteryMessageIntervalCheckBox_CheckedChanged);
            // 
            // replaceBatteryIntervalLabel
            // 
            this.replaceBatteryIntervalLabel.AutoSize = true;
            this.replaceBatteryIntervalLabel.Location = new System.Drawing.Point(30, 132);
            this.replaceBatteryIntervalLabel.Name = "replaceBatteryIntervalLabel";
            this.replaceBatteryIntervalLabel.Text = "Interval between replace battery messages:";
            // 
            // replaceBatteryIntervalPanel
            // 
            this.replaceBatteryIntervalPanel.Controls.Add(this.replaceBatteryIntervalDaysNUD);
            this.replaceBatteryIntervalPanel.Controls.Add(this.replaceBattIntervalDaysLAbel);
            this.replaceBatteryIntervalPanel.Controls.Add(this.replaceBatteryIntervalHoursNUD);
            this.replaceBatteryIntervalPanel.Controls.Add(this.replaceBattIntervalHoursLAbel);
            this.replaceBatteryIntervalPanel.Controls.Add(this.replaceBatteryIntervalMinsNUD);
            this.replaceBatteryIntervalPanel.Controls.Add(this.replaceBattIntervalMinsLAbel);
            this.replaceBatteryIntervalPanel.Location = new System.Drawing.Point(30, 152);
            this.replaceBatteryIntervalPanel.Name = "replaceBatteryIntervalPanel";
            this.replaceBatteryIntervalPanel.Size = new System.Drawing.Size(260, 26);
            this.replaceBatteryIntervalPanel.TabIndex = 3;
            // 
            // replaceBatteryIntervalDaysNUD
            // 
            this.replaceBatteryIntervalDaysNUD.Location = new System.Drawing.Point(0, 3);
            this.replaceBatteryIntervalDaysNUD.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.replaceBatteryIntervalDaysNUD.Name = "replaceBatteryIntervalDaysNUD";
            this.replaceBatteryIntervalDaysNUD.Size = new System.Drawing.Size(45, 20);
            this.replaceBatteryIntervalDaysNUD.TabIndex = 0;
            this.replaceBatteryIntervalDaysNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.replaceBatteryIntervalDaysNUD.ValueChanged += new System.EventHandler(this.replaceBatteryInterval_NUD);
            // 
            // replaceBattIntervalDaysLAbel
            // 
            this.replaceBattIntervalDaysLAbel.AutoSize = true;
            this.replaceBattIntervalDaysLAbel.Location = new System.Drawing.Point(47, 6);
            this.replaceBattIntervalDaysLAbel.Name = "replaceBattIntervalDaysLAbel";
            this.replaceBattIntervalDaysLAbel.Text = "days";
            // 
            // replaceBatteryIntervalHoursNUD
            // 
            this.replaceBatteryIntervalHoursNUD.Location = new System.Drawing.Point(90, 3);
            this.replaceBatteryIntervalHoursNUD.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.replaceBatteryIntervalHoursNUD.Name = "replaceBatteryIntervalHoursNUD";
            this.replaceBatteryIntervalHoursNUD.Size = new System.Drawing.Size(40, 20);
            this.replaceBatteryIntervalHoursNUD.TabIndex = 1;
            this.replaceBatteryIntervalHoursNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.replaceBatteryIntervalHoursNUD.ValueChanged += new System.EventHandler(this.replaceBatteryInterval_NUD);
            // 
            // replaceBattIntervalHoursLAbel
            // 
            this.replaceBattIntervalHoursLAbel.AutoSize = true;
            this.replaceBattIntervalHoursLAbel.Location = new System.Drawing.Point(132, 6);
            this.replaceBattIntervalHoursLAbel.Name = "replaceBattIntervalHoursLAbel";
            this.replaceBattIntervalHoursLAbel.Text = "hours";
            // 
            // replaceBatteryIntervalMinsNUD
            // 
            this.replaceBatteryIntervalMinsNUD.Location = new System.Drawing.Point(175, 3);
            this.replaceBatteryIntervalMinsNUD.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.replaceBatteryIntervalMinsNUD.Name = "replaceBatteryIntervalMinsNUD";
            this.replaceBatteryIntervalMinsNUD.Size = new System.Drawing.Size(40, 20);
            this.replaceBatteryIntervalMinsNUD.TabIndex = 2;
            this.replaceBatteryIntervalMinsNUD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.replaceBatteryIntervalMinsNUD.ValueChanged += new System.EventHandler(this.replaceBatteryInterval_NUD);
            // 
            // replaceBattIntervalMinsLAbel
            // 
            this.replaceBattIntervalMinsLAbel.AutoSize = true;
            this.replaceBattIntervalMinsLAbel.Location = new System.Drawing.Point(217, 6);
            this.replaceBattIntervalMinsLAbel.Name = "replaceBattIntervalMinsLAbel";
            this.replaceBattIntervalMinsLAbel.Text = "mins";
            // 
            // unitTurnedOnMessageLabel
            // 
            this.unitTurnedOnMessageLabel.AutoSize = true;
            this.unitTurnedOnMessageLabel.Location = new System.Drawing.Point(12, 196);
            this.unitTurnedOnMessageLabel.Name = "unitTurnedOnMessageLabel";
            this.unitTurnedOnMessageLabel.Text = "A message is always sent when the unit is turned on.";
            // 
            // backButton
            // 
            this.backButton.Enabled = false;
            this.backButton.Location = new System.Drawing.Point(292, 660);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(90, 28);
            this.backButton.TabIndex = 10;
            this.backButton.Text = "< Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(818, 660);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(90, 28);
            this.nextButton.TabIndex = 11;
            this.nextButton.Text = "Next >";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // TalteviaTimer
            // 
            this.TalteviaTimer.Interval = 10000;
            this.TalteviaTimer.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // toolTipTimer
            // 
            this.toolTipTimer.Interval = 1000;
            this.toolTipTimer.Tick += new System.EventHandler(this.toolTipTimer_Tick);
            // 
            // geminiLoadFileDialog
            // 
            this.geminiLoadFileDialog.DefaultExt = "gcfg2";
            this.geminiLoadFileDialog.Filter = "Configuration profiles (*.gcfg2;*.gcfg)|*.gcfg2;*.gcfg|All files (*.*)|*.*";
            this.geminiLoadFileDialog.Title = "Load Configuration";
            // 
            // geminiSaveFileDialog
            // 
            this.geminiSaveFileDialog.DefaultExt = "gcfg2";
            this.geminiSaveFileDialog.Filter = "Configuration profile (*.gcfg2)|*.gcfg2";
            this.geminiSaveFileDialog.Title = "Save Configuration";
            // 
            // geminiConfigToolForm
            // 
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(920, 700);
            this.Controls.Add(this.minimizeButton);
            this.Controls.Add(this.questionMarkButton);
            this.Controls.Add(this.redXButton);
            this.Controls.Add(this.TalteviaMenuStrip);
            this.Controls.Add(this.abortSearchButton);
            this.Controls.Add(this.refreshESNButton);
            this.Controls.Add(this.firmwareESNListView);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.programButton);
            this.Controls.Add(this.viewConfigSummaryButton);
            this.Controls.Add(this.dividerLabel);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.TalteviaMenuStrip;
            this.Name = "geminiConfigToolForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SMARTONE Configuration Tool";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.geminiConfigToolForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.geminiConfigToolForm_DragEnter);
            this.Load += new System.EventHandler(this.geminiConfigToolForm_Load);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
            this.TalteviaMenuStrip.ResumeLayout(false);
            this.TalteviaMenuStrip.PerformLayout();
            this.mainTabControl.ResumeLayout(false);
            this.modeOfOperationTabPage.ResumeLayout(false);
            this.modeOfOperationTabPage.PerformLayout();
            this.modeOfOperationGroupBox.ResumeLayout(false);
            this.modeOfOperationGroupBox.PerformLayout();
            this.motionModePanel.ResumeLayout(false);
            this.motionModePanel.PerformLayout();
            this.motionSettingsTabPage.ResumeLayout(false);
            this.motionSettingsTabPage.PerformLayout();
            this.motionSettingsGroupBox.ResumeLayout(false);
            this.motionSettingsGroupBox.PerformLayout();
            this.inMotionMessagePanel.ResumeLayout(false);
            this.inMotionMessagePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inMotionIntervalDaysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inMotionIntervalHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inMotionIntervalMinsNUD)).EndInit();
            this.locationMessagesTabPage.ResumeLayout(false);
            this.locationMessagesTabPage.PerformLayout();
            this.messageIntervalGroupBox.ResumeLayout(false);
            this.messageIntervalGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minsNUD)).EndInit();
            this.CPU_TimePanel.ResumeLayout(false);
            this.CPU_TimePanel.PerformLayout();
            this.TimesOfDay_Panel.ResumeLayout(false);
            this.TimesOfDay_Panel.PerformLayout();
            this.insideSquareTabPage.ResumeLayout(false);
            this.insideSquareTabPage.PerformLayout();
            this.COL_RelAreaGroupBox.ResumeLayout(false);
            this.COL_RelAreaGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insideSquareDistanceNUD)).EndInit();
            this.insideCOLIntervalNumericPanel.ResumeLayout(false);
            this.insideCOLIntervalNumericPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalInsideCOLDaysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalInsideCOLHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalInsideCOLMinsNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.COLDeterminationIntervalDaysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.COLDeterminationIntervalHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.COLDeterminationIntervalMinsNUD)).EndInit();
            this.leavingGeoRangeGroupBox.ResumeLayout(false);
            this.leavingGeoRangeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLInMotionDaysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLInMotionHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLInMotionMinsNUD)).EndInit();
            this.changeOfLocationMessagePanel.ResumeLayout(false);
            this.changeOfLocationMessagePanel.PerformLayout();
            this.outsideCOLAtRestIntervalPanel.ResumeLayout(false);
            this.outsideCOLAtRestIntervalPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLAtRestDaysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLAtRestHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalOutsideCOLAtRestMinsNUD)).EndInit();
            this.relocationRecenteringMessagePanel.ResumeLayout(false);
            this.relocationRecenteringMessagePanel.PerformLayout();
            this.inputSettingsTabPage.ResumeLayout(false);
            this.inputSettingsTabPage.PerformLayout();
            this.inputStateMessageGroupBox.ResumeLayout(false);
            this.inputStateMessageGroupBox.PerformLayout();
            this.inputStateMessageTabControl.ResumeLayout(false);
            this.inputStateMessageInput1TabPage.ResumeLayout(false);
            this.inputStateMessageInput1TabPage.PerformLayout();
            this.input1Panel.ResumeLayout(false);
            this.input1Panel.PerformLayout();
            this.inputStateMessageInput2TabPage.ResumeLayout(false);
            this.inputStateMessageInput2TabPage.PerformLayout();
            this.input2Panel.ResumeLayout(false);
            this.input2Panel.PerformLayout();
            this.inputStateMessageVibTabPage.ResumeLayout(false);
            this.inputStateMessageVibTabPage.PerformLayout();
            this.vibPanel.ResumeLayout(false);
            this.vibPanel.PerformLayout();
            this.inputMessageIntervalGroupBox.ResumeLayout(false);
            this.inputMessageIntervalGroupBox.PerformLayout();
            this.inputMessageIntervalTabControl.ResumeLayout(false);
            this.inputMessageIntervalInput1TabPage.ResumeLayout(false);
            this.inputMessageIntervalInput1TabPage.PerformLayout();
            this.input1SendMessagePanel.ResumeLayout(false);
            this.input1SendMessagePanel.PerformLayout();
            this.inputMessageIntervalInput2TabPage.ResumeLayout(false);
            this.inputMessageIntervalInput2TabPage.PerformLayout();
            this.input2SendMessagePanel.ResumeLayout(false);
            this.input2SendMessagePanel.PerformLayout();
            this.inputMessageIntervalVibTabPage.ResumeLayout(false);
            this.inputMessageIntervalVibTabPage.PerformLayout();
            this.vibSendMessagePanel.ResumeLayout(false);
            this.vibSendMessagePanel.PerformLayout();
            this.InputIntervalWhilePanel.ResumeLayout(false);
            this.InputIntervalWhilePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntervalDaysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntervalHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntervalMinsNUD)).EndInit();
            this.accumulateCountMessageGroupBox.ResumeLayout(false);
            this.accumulateCountMessageGroupBox.PerformLayout();
            this.accumulateCountMessageTabControl.ResumeLayout(false);
            this.accumulateCountMessageInput1TabPage.ResumeLayout(false);
            this.accumulateCountMessageInput1TabPage.PerformLayout();
            this.accumulateCountMessageInput1Panel.ResumeLayout(false);
            this.accumulateCountMessageInput1Panel.PerformLayout();
            this.accumulateCountInput1SendPanel.ResumeLayout(false);
            this.accumulateCountInput1SendPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1AccumHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.input1CountEventsNUD)).EndInit();
            this.accumulateCountMessageInput2TabPage.ResumeLayout(false);
            this.accumulateCountMessageInput2TabPage.PerformLayout();
            this.accumulateCountMessageInput2Panel.ResumeLayout(false);
            this.accumulateCountMessageInput2Panel.PerformLayout();
            this.accumulateCountInput2SendPanel.ResumeLayout(false);
            this.accumulateCountInput2SendPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input2AccumHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.input2CountEventsNUD)).EndInit();
            this.accumulateCountMessageVibTabPage.ResumeLayout(false);
            this.accumulateCountMessageVibTabPage.PerformLayout();
            this.accumulateHoursRadioButtonPanel.ResumeLayout(false);
            this.accumulateHoursRadioButtonPanel.PerformLayout();
            this.accumulateCountVibrationSendPanel.ResumeLayout(false);
            this.accumulateCountVibrationSendPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vibrationAccumHoursNUD)).EndInit();
            this.accumulateCountMessageIntervalPanel.ResumeLayout(false);
            this.accumulateCountMessageIntervalPanel.PerformLayout();
            this.accumCountMessageIntervalPanel.ResumeLayout(false);
            this.accumCountMessageIntervalPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accumulateCountDaysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accumulateCountHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accumulateCountMinsNUD)).EndInit();
            this.optionsTabPage.ResumeLayout(false);
            this.optionsTabPage.PerformLayout();
            this.OptionsGroupBox.ResumeLayout(false);
            this.OptionsGroupBox.PerformLayout();
            this.statisticsIntervalPanel.ResumeLayout(false);
            this.statisticsIntervalPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statisticsIntervalDaysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statisticsIntervalHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statisticsIntervalMinsNUD)).EndInit();
            this.replaceBatteryIntervalPanel.ResumeLayout(false);
            this.replaceBatteryIntervalPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.replaceBatteryIntervalDaysNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceBatteryIntervalHoursNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceBatteryIntervalMinsNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
