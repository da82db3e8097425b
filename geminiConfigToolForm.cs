/*
 * Declares the controls and private state of a Windows Forms window, as one part of a partial
 * class, plus its Dispose override. The controls are grouped as tab pages, menu items, list boxes,
 * list views, radio buttons, check boxes, panels and myNUD numeric inputs, which hold the values
 * the user sees and edits. Below them, plain fields keep the state the class carries between
 * events. That state covers flags, firmware version bytes, counters, a uint number, a mode value
 * and several minute totals held as decimals. No field but components has an initializer, so each
 * starts at its type's default: null for references, false for bools, 0 for numbers and
 * default(Mode_Of_Operation) for the mode. Dispose releases the components container only on the
 * disposing path, then always hands off to the base Form.
 */
using System.Windows.Forms;
using System.Management;
using System.IO.Ports;
using System.Threading;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A TabControl shows one page at a time, and only pages placed in its TabPages collection
        /// appear at all. SelectedIndex gives the open page and reads -1 when no page is selected,
        /// so code that maps an index to a page must allow for that value.
        /// </summary>
        private System.Windows.Forms.TabControl mainTabControl;
        /// <summary>
        /// Setting Visible to false on a TabPage does not remove its tab header from the
        /// TabControl. Hiding a page is done by taking it out of the TabPages collection and
        /// inserting it again to show it, which can change page indexes.
        /// </summary>
        private System.Windows.Forms.TabPage locationMessagesTabPage;
        private System.Windows.Forms.TabPage motionSettingsTabPage;
        private System.Windows.Forms.TabPage inputSettingsTabPage;
        private System.Windows.Forms.TabPage optionsTabPage;
        /// <summary>
        /// A Button raises Click on the UI thread. While a Click handler runs, the window handles
        /// no other input or painting, so a slow handler stalls every control on the form until it
        /// returns.
        /// </summary>
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button viewConfigSummaryButton;
        private System.Windows.Forms.Button programButton;
        private System.Windows.Forms.Label minsLabel;
        private System.Windows.Forms.Label hoursLabel;
        private System.Windows.Forms.Label daysLabel;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread. Tick handlers may touch
        /// controls directly, but a long handler freezes the form while it runs.
        /// </summary>
        private System.Windows.Forms.Timer TalteviaTimer;
        private System.Windows.Forms.Label motionTrackerInMotionLabel;
        private System.Windows.Forms.TabPage insideSquareTabPage;
        /// <summary>
        /// RadioButtons exclude one another only within the same parent container, and checking one
        /// unchecks the others there. Which Panel or GroupBox holds each radio button therefore
        /// decides which options compete. Moving one to another container splits or merges those
        /// groups.
        /// </summary>
        private System.Windows.Forms.RadioButton timesOfDayMessageRadioButton;
        private System.Windows.Forms.RadioButton intervalMessageRadioButton;
        /// <summary>
        /// A ListBox numbers its Items from 0 and reports SelectedIndex as -1 when nothing is
        /// selected. Reading Items at SelectedIndex without checking for -1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.ListBox localTimeListBox;
        private System.Windows.Forms.ListBox GMTTimeListBox2;
        /// <summary>
        /// Setting Enabled to false on a Panel disables every control inside it. The children then
        /// report Enabled as false even if their own setting is true, and they come back only when
        /// the Panel is enabled again.
        /// </summary>
        private System.Windows.Forms.Panel CPU_TimePanel;
        /// <summary>
        /// A GroupBox also acts as a container for enabling and for radio-button grouping, in the
        /// same way as a Panel, and it draws a captioned frame around its children.
        /// </summary>
        private System.Windows.Forms.GroupBox COL_RelAreaGroupBox;
        private System.Windows.Forms.Label distanceOutsideCOLSquareLabel;
        private System.Windows.Forms.Label insideCOLMinsLabel;
        private System.Windows.Forms.Label insideCOLHoursLabel;
        private System.Windows.Forms.Label insideCOLDaysLabel;
        private System.Windows.Forms.Label messageIntervalInsideCOLLabel;
        /// <summary>
        /// SelectedIndex reads -1 when no item is chosen. With the DropDown style, Text can hold
        /// typed input that matches no entry in Items, so Text and SelectedItem can disagree.
        /// </summary>
        private System.Windows.Forms.ComboBox insideSquareDistanceComboBox;
        private System.Windows.Forms.Label statisticsIntervalLabel;
        private System.Windows.Forms.Label replaceBatteryIntervalLabel;
        private System.Windows.Forms.Label unitTurnedOnMessageLabel;
        private System.Windows.Forms.Label statisticsIntervalMinsLAbel;
        private System.Windows.Forms.Label replaceBattIntervalMinsLAbel;
        private System.Windows.Forms.Label statisticsIntervalHoursLAbel;
        private System.Windows.Forms.Label replaceBattIntervalHoursLAbel;
        private System.Windows.Forms.Label statisticsIntervalDaysLAbel;
        private System.Windows.Forms.Label replaceBattIntervalDaysLAbel;
        private System.Windows.Forms.GroupBox accumulateCountMessageGroupBox;
        private System.Windows.Forms.GroupBox inputMessageIntervalGroupBox;
        private System.Windows.Forms.GroupBox inputStateMessageGroupBox;
        private System.Windows.Forms.TabControl inputStateMessageTabControl;
        private System.Windows.Forms.TabPage inputStateMessageInput1TabPage;
        private System.Windows.Forms.TabPage inputStateMessageInput2TabPage;
        private System.Windows.Forms.TabControl accumulateCountMessageTabControl;
        private System.Windows.Forms.TabPage accumulateCountMessageInput1TabPage;
        private System.Windows.Forms.TabPage accumulateCountMessageInput2TabPage;
        private System.Windows.Forms.TabControl inputMessageIntervalTabControl;
        private System.Windows.Forms.TabPage inputMessageIntervalInput1TabPage;
        private System.Windows.Forms.Label accumCountIntervalMinsLabel;
        private System.Windows.Forms.Label accumCountIntervalHoursLabel;
        private System.Windows.Forms.Label accumCountIntervalDaysLabel;
        private System.Windows.Forms.Label input1StateLabel;
        private System.Windows.Forms.TabPage accumulateCountMessageVibTabPage;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button refreshESNButton;
        /// <summary>
        /// A ListView shows its ColumnHeaders only in Details view. For each row, the item's Text
        /// fills column 0 and SubItems fill the later columns by position, so a row with too few
        /// sub-items leaves the trailing columns blank.
        /// </summary>
        private System.Windows.Forms.ListView firmwareESNListView;
        private System.Windows.Forms.ColumnHeader ESNColumnHeader;
        private System.Windows.Forms.ColumnHeader TIFWVersionColumnHeader;
        private System.Windows.Forms.GroupBox messageIntervalGroupBox;
        /// <summary>
        /// Setting Checked from code raises CheckedChanged just as a user click does. Any handler
        /// attached to it also runs while values are being filled in by code, not only on user
        /// edits.
        /// </summary>
        private System.Windows.Forms.CheckBox input1ChangeState_EnabledCheckBox;
        private System.Windows.Forms.Label input2StateLabel;
        private System.Windows.Forms.Label input1IntervalLabel;
        private System.Windows.Forms.Label input2IntervalLabel;
        private System.Windows.Forms.Label accumIntervalLabel;
        private System.Windows.Forms.Label input1AccumulateHoursLabel;
        private System.Windows.Forms.Label countEventsInput1Label;
        private System.Windows.Forms.Label accumHoursInput1Label;
        private System.Windows.Forms.Label sendAccumCountInput1Label;
        private System.Windows.Forms.Label accumCountVibrationLabel;
        private System.Windows.Forms.GroupBox motionSettingsGroupBox;
        private System.Windows.Forms.Label SOVHoursLabel;
        private System.Windows.Forms.Label SOVDaysLabel;
        private System.Windows.Forms.Label insideCOLCheckRateLabel;
        private System.Windows.Forms.Label InMotionMinsLabel;
        private System.Windows.Forms.Label InMotionHoursLabel;
        private System.Windows.Forms.Label InMotionDaysLabel;
        private System.Windows.Forms.Label currentGMTTimeLabel;
        private System.Windows.Forms.Label currentLocalTimeLabel;
        /// <summary>
        /// When a radio button is checked from code, the button that gets unchecked in the same
        /// container also raises CheckedChanged. A handler shared by a group therefore runs twice
        /// per change and has to look at Checked to tell the two calls apart.
        /// </summary>
        private System.Windows.Forms.RadioButton input1OpensRadioButton;
        private System.Windows.Forms.RadioButton input1ClosesRadioButton;
        private System.Windows.Forms.CheckBox input1Interval_EnabledCheckBox;
        private System.Windows.Forms.RadioButton input1BothRadioButton;
        private System.Windows.Forms.CheckBox accumulateInput1CheckBox;
        private System.Windows.Forms.ComboBox input1SendMessage_ComboBox;
        private System.Windows.Forms.Panel input1Panel;
        private System.Windows.Forms.Panel input1SendMessagePanel;
        private System.Windows.Forms.RadioButton input1IntervalOpenedRadioButton;
        private System.Windows.Forms.RadioButton input1IntervalClosedRadioButton;
        private System.Windows.Forms.Panel input2Panel;
        private System.Windows.Forms.RadioButton input2OpensRadioButton;
        private System.Windows.Forms.ComboBox input2SendMessage_ComboBox;
        private System.Windows.Forms.RadioButton input2ClosesRadioButton;
        private System.Windows.Forms.RadioButton input2BothRadioButton;
        private System.Windows.Forms.CheckBox input2ChangeState_EnabledCheckBox;
        private System.Windows.Forms.Panel input2SendMessagePanel;
        private System.Windows.Forms.RadioButton input2IntervalOpenedRadioButton;
        private System.Windows.Forms.RadioButton input2IntervalClosedRadioButton;
        private System.Windows.Forms.CheckBox input2Interval_EnabledCheckBox;
        private System.Windows.Forms.CheckBox accumulateInput2CheckBox;
        private System.Windows.Forms.Panel accumulateCountMessageInput1Panel;
        private System.Windows.Forms.RadioButton accumulateCountInput1OpenedRadioButton;
        private System.Windows.Forms.RadioButton accumulateCountInput1ClosedRadioButton;
        private System.Windows.Forms.Panel accumulateCountMessageInput2Panel;
        private System.Windows.Forms.RadioButton accumulateCountInput2OpenedRadioButton;
        private System.Windows.Forms.RadioButton accumulateCountInput2ClosedRadioButton;
        private System.Windows.Forms.CheckBox accumulateCountVibrationCheckBox;
        private System.Windows.Forms.Panel accumulateCountInput1SendPanel;
        private System.Windows.Forms.Panel accumulateCountInput2SendPanel;
        private System.Windows.Forms.Label sendAccumCountInput2Label;
        private System.Windows.Forms.Label countEventsInput2Label;
        private System.Windows.Forms.Label accumHoursInput2Label;
        private System.Windows.Forms.Panel accumulateCountVibrationSendPanel;
        private System.Windows.Forms.Label sendAccumCountVibrationLabel;
        private System.Windows.Forms.Label accumHoursVibrationLabel;
        /// <summary>
        /// If ThreeState is on, Checked reads true for both the Checked and Indeterminate states.
        /// Code that must tell those two states apart has to read CheckState instead.
        /// </summary>
        private System.Windows.Forms.CheckBox statisticsIntervalCheckBox;
        private System.Windows.Forms.CheckBox replaceBatteryIntervalCheckBox;
        private System.Windows.Forms.Panel replaceBatteryIntervalPanel;
        private System.Windows.Forms.Panel statisticsIntervalPanel;
        private System.Windows.Forms.Label inputIntervalWhileMinsLabel;
        private System.Windows.Forms.Label InputIntervalLabel;
        private System.Windows.Forms.Label inputIntervalWhileHoursLabel;
        private System.Windows.Forms.Label inputIntervalWhileDaysLabel;
        private System.Windows.Forms.CheckBox insideCOLIntervalEnabledCheckBox;
        private System.Windows.Forms.Panel insideCOLIntervalNumericPanel;
        /// <summary>
        /// The order in which ColumnHeader fields are declared has no effect on where a column
        /// appears. Placement comes from each column's position in the ListView's Columns
        /// collection and from its DisplayIndex.
        /// </summary>
        private System.Windows.Forms.ColumnHeader COMSColumnHeader;
        private System.Windows.Forms.Panel accumCountMessageIntervalPanel;
        private System.Windows.Forms.CheckBox accumCountMessageIntervalCheckBox;
        private System.Windows.Forms.Panel accumulateCountMessageIntervalPanel;
        private System.Windows.Forms.Panel InputIntervalWhilePanel;
        /// <summary>
        /// The load and save dialogs are separate fields, so each one keeps its own state between
        /// uses.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog geminiLoadFileDialog;
        /// <summary>
        /// OverwritePrompt is true by default, so the dialog asks before replacing an existing
        /// file. ShowDialog returns DialogResult.OK only when a name is confirmed, and FileName is
        /// meaningful only after that.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog geminiSaveFileDialog;
        private System.Windows.Forms.GroupBox OptionsGroupBox;
        private System.Windows.Forms.Panel inMotionMessagePanel;
        private System.Windows.Forms.CheckBox inMotionMessageCheckBox;
        private System.Windows.Forms.TabPage modeOfOperationTabPage;
        private System.Windows.Forms.GroupBox modeOfOperationGroupBox;
        private System.Windows.Forms.Panel motionModePanel;
        private System.Windows.Forms.RadioButton wMotionReportingRadioButton;
        private System.Windows.Forms.RadioButton woMotionReportingRadioButton;
        private System.Windows.Forms.RadioButton trackingModeRadioButton;
        private System.Windows.Forms.RadioButton relocationModeRadioButton;
        private System.Windows.Forms.RadioButton changeOfLocationModeRadioButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label dividerLabel;
        private System.Windows.Forms.Panel geminiPanel;
        private System.Windows.Forms.Button redXButton;
        private System.Windows.Forms.Button questionMarkButton;
        private System.Windows.Forms.Button vibrationSettingsButton;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button vibeSensorSettingsButton2;
        private System.Windows.Forms.GroupBox leavingGeoRangeGroupBox;
        private System.Windows.Forms.Label inMotionOutsideHoursLAbel;
        private System.Windows.Forms.Label inMotionOutsideMinsLAbel;
        private System.Windows.Forms.Label inMotionOutsideDaysLAbel;
        private System.Windows.Forms.Panel relocationRecenteringMessagePanel;
        private System.Windows.Forms.CheckBox relocationAtRestMessageCheckBox;
        private System.Windows.Forms.Label COL_ReCenterMessageLabel;
        private System.Windows.Forms.Label messageIntervalOutsideCOLLabel;
        private System.Windows.Forms.Label SOVMinsLabel;
        private System.Windows.Forms.Panel changeOfLocationMessagePanel;
        private System.Windows.Forms.CheckBox outsideCOLAtRestIntervalCheckBox;
        private System.Windows.Forms.Label intervalOutsideCOLAtRestDaysLabel;
        /// <summary>
        /// Adding many entries one by one repaints the list after each one. Wrapping a batch in
        /// BeginUpdate and EndUpdate defers drawing until the whole batch is in.
        /// </summary>
        private System.Windows.Forms.ListBox messageListBox;
        private System.Windows.Forms.Label input1CountEventsLabel;
        private System.Windows.Forms.CheckBox countInput1CheckBox;
        private System.Windows.Forms.Label input2CountEventsLabel;
        private System.Windows.Forms.Label input2AccumulateHoursLabel;
        private System.Windows.Forms.CheckBox countInput2CheckBox;
        private System.Windows.Forms.Button minimizeButton;
        /// <summary>
        /// A MenuStrip shows only items in its Items collection, and a ToolStripMenuItem shows only
        /// sub-items in its DropDownItems. A ToolStripMenuItem that has sub-items still raises its
        /// own Click when it is opened.
        /// </summary>
        private System.Windows.Forms.MenuStrip TalteviaMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newDefaultConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readConfigurationFromDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openProgrammingHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceTestingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadStatisticalInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutTalteviaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fAQToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testVibrationSensorSensitivityToolStripMenuItem;
        private System.Windows.Forms.Panel messagePanel;
        /// <summary>
        /// The myNUD fields are declared with the shown type only. Their behaviour comes from myNUD
        /// itself, not from this form.
        /// </summary>
        private myNUD daysNUD;
        private myNUD minsNUD;
        private myNUD hoursNUD;
        private myNUD insideSquareDistanceNUD;
        private myNUD intervalInsideCOLDaysNUD;
        private myNUD intervalInsideCOLMinsNUD;
        private myNUD intervalInsideCOLHoursNUD;
        private myNUD statisticsIntervalMinsNUD;
        private myNUD replaceBatteryIntervalMinsNUD;
        private myNUD statisticsIntervalHoursNUD;
        private myNUD replaceBatteryIntervalHoursNUD;
        private myNUD statisticsIntervalDaysNUD;
        private myNUD replaceBatteryIntervalDaysNUD;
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
        private System.Windows.Forms.Panel outsideCOLAtRestIntervalPanel;
        private myNUD intervalOutsideCOLAtRestMinsNUD;
        private System.Windows.Forms.Label atRestOutsideHoursLabel;
        private myNUD intervalOutsideCOLAtRestDaysNUD;
        private System.Windows.Forms.Label atRestOutsideMinsLabel;
        private myNUD intervalOutsideCOLAtRestHoursNUD;
        private System.Windows.Forms.Label atRestOutsideDaysLabel;
        /// <summary>
        /// Value must stay between Minimum and Maximum, which default to 0 and 100. Assigning a
        /// value outside that range throws ArgumentOutOfRangeException instead of clamping, so a
        /// value of 101 fails under the defaults.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button abortSearchButton;
        /// <summary>
        /// This is also a Windows Forms timer, so its Tick runs on the UI thread like TalteviaTimer.
        /// </summary>
        private System.Windows.Forms.Timer toolTipTimer;
        /// <summary>
        /// SelectedIndex on this list reads -1 when nothing is selected. Any int used to index its
        /// Items must stay between 0 and Items.Count - 1.
        /// </summary>
        private System.Windows.Forms.ListBox timeIntervalListBox;
        private System.Windows.Forms.Panel TimesOfDay_Panel;
        /// <summary>
        /// This radio button and the next one are mutually exclusive only if they share a parent
        /// container. Sharing a name pattern does not group them.
        /// </summary>
        private System.Windows.Forms.RadioButton accumulationRB;
        private System.Windows.Forms.RadioButton locationRadioButton;
        private System.Windows.Forms.CheckBox TimeOfDay_CB;
        private System.Windows.Forms.Label AccumulateTimesOfDay_Label;
        private System.Windows.Forms.TabPage inputMessageIntervalVibTabPage;
        private System.Windows.Forms.Panel vibSendMessagePanel;
        private System.Windows.Forms.RadioButton vibIntervalSOLVRadioButton;
        private System.Windows.Forms.RadioButton vibIntervalSOVRadioButton;
        private System.Windows.Forms.CheckBox vibInterval_EnabledCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage inputStateMessageVibTabPage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel vibPanel;
        private System.Windows.Forms.RadioButton vibExitsRadioButton;
        private System.Windows.Forms.ComboBox vibSendMessage_ComboBox;
        private System.Windows.Forms.RadioButton vibEntersRadioButton;
        private System.Windows.Forms.RadioButton vibBothRadioButton;
        private System.Windows.Forms.CheckBox vibChangeState_EnabledCheckBox;
        private System.Windows.Forms.Panel accumulateHoursRadioButtonPanel;
        private System.Windows.Forms.RadioButton accumulateCountVibSOLVRadioButton;
        private System.Windows.Forms.RadioButton accumulateCountVibSOVRadioButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem productSpecificationToolStripMenuItem;

        /// <summary>
        /// volatile makes a write from one thread visible to reads on another without a lock. It
        /// does not make compound updates atomic, so it suits a plain set-and-check stop flag only.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// These bool flags start as false until something sets them.
        /// </summary>
        private bool UpdateFromDevice;
        /// <summary>
        /// Unlike _shouldStop, these bools are not volatile. A write made on one thread is not
        /// guaranteed to be seen by another thread unless a lock or other memory barrier is used.
        /// </summary>
        private bool loading;
        private bool ProgOnceAlready;
        private bool gps_error_shown_once;
        /// <summary>
        /// Each version part is a byte, so it holds 0 to 255. Casting a larger value into it keeps
        /// only the low 8 bits in the default unchecked context, so 256 becomes 0.
        /// </summary>
        private byte ARM_FW_Ver_Major;
        private byte ARM_FW_Ver_Minor;
        private byte TI_FW_Ver_Major;
        private byte TI_FW_Ver_Minor;
        /// <summary>
        /// Being a byte, this counter wraps from 255 back to 0 when incremented in an unchecked
        /// context. Any count kept here must stay below 256.
        /// </summary>
        private byte toolTimerCounter;
        /// <summary>
        /// An int holds -2147483648 to 2147483647. Incrementing past the top in the default
        /// unchecked context wraps to the most negative value rather than throwing.
        /// </summary>
        private int counter;
        /// <summary>
        /// Starting at 0 makes this a valid first index for any non-empty array or list. On an
        /// empty one, index 0 is already out of range and throws.
        /// </summary>
        private int timeIntervalArrayIndex;
        /// <summary>
        /// uint holds 0 to 4294967295 and is never negative. It starts at 0 until assigned, so 0
        /// cannot be told apart from "not yet read" by value alone.
        /// </summary>
        private uint myESNVariable;
        /// <summary>
        /// Both flags start false and change only when assigned. Being separate fields, each can be
        /// true or false on its own, with nothing in the type tying them together.
        /// </summary>
        private bool IsOldParameter;
        private bool IsOldParameter1;
        /// <summary>
        /// This starts at default(Mode_Of_Operation) until it is assigned.
        /// </summary>
        private Mode_Of_Operation modeOfOperation;
        /// <summary>
        /// These decimals start at 0 until assigned. Decimal keeps whole-minute sums exact, with no
        /// binary rounding, for example 1 day + 2 hours + 30 minutes = 1440 + 120 + 30 = 1590.
        /// </summary>
        private decimal last_COL_At_Rest_time_in_minutes;
        private decimal last_COL_In_Motion_time_in_minutes;
        private decimal last_COL_Determination_time_in_minutes;
        private decimal last_COL_Interval_Inside_time_in_minutes;
        private decimal last_Regular_At_Rest_time_in_minutes;
        private decimal last_Regular_In_Motion_time_in_minutes;
        /// <summary>
        /// This is the only public field on the form, so code outside it can read or replace the
        /// value. It is null until assigned, so readers must handle null.
        /// </summary>
        public string fileName;
        /// <summary>
        /// This is a plain bool starting at false. It holds its last value until assigned again, so
        /// any code that sets it must also clear it, or it stays true.
        /// </summary>
        private bool drag;
        /// <summary>
        /// This flag also starts at false, and like the others it is set only by assignment.
        /// </summary>
        private bool loadOrReset;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the form registers nothing that needs disposing, so this
            // check avoids a NullReferenceException. When disposing is false the call comes from
            // finalization, and other managed objects must not be touched then.
            if (disposing && (components != null))
            {
                // Disposing the container disposes each component registered in it, and a Windows
                // Forms Timer stops when disposed. Controls parented to the form are not released
                // here but by base.Dispose, which disposes child controls.
                components.Dispose();
            }
            // This runs on both paths, outside the if, so the base form always releases its window
            // handle and child controls, even when components is null.
            base.Dispose(disposing);
        }
    }
}
