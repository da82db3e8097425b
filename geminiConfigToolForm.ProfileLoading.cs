/*
 * Loads a binary configuration profile dropped onto the form, validates it, applies it to the
 * three parameter objects and returns the form's controls to their defaults. handleDragedFile
 * reads the file into fileReadBuffer, sized 67 or 74 bytes by its first byte, and checks the
 * marker and CRC. It then passes three slices of the buffer through parameterChecking before
 * updateParams decodes the whole buffer into geminiOperationalConfigParameters,
 * geminiMotionCOLParameters and geminiAccumCountParameters. After that resetFormParameters runs,
 * tracking mode is selected and updateFormParametersFromDevice is called. loadOrReset is set while
 * the load runs and its earlier value is put back on every exit. The constructor makes the working
 * folder with its empty history and log files.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Security.Permissions;
using System.Resources;
using System.Management;
using System.Drawing;

using System.IO;
using System.Configuration;


namespace SMARTONE
{
    public partial class geminiConfigToolForm : Form
    {
        // *******************************************
        // Private Variables
        // *******************************************
        private byte esnRetry = 2;                      // 1 + Retry Count
        private byte toolTimerDelaySecs = 4;            // Interval Delay

         private double insideCOLSquareMeters = 200.0;
        private double insideCOLSquareKilometers = 0.2;
        private double insideCOLSquareYards = 220.0;
        private double insideCOLSquareMiles = 0.126;
        
        private string days = "00", 
                       hours = "00", 
                       minutes = "00",
                       GMThours = "00",
                       GMTmins = "00";

        private string previousUnits = "meters";
        


        private myMessageBox toolMessageBox = new myMessageBox("This is the Toop Tip Window", "", false);
        private myMessageBox newMessageMessBox = new myMessageBox("Unit attempting to retrieve SMARTONE configuration. Please wait until communication is completed.", "Connecting...", false);

        /// <summary>
        /// Public defaults for the vibration motion settings; resetFormParameters puts these same
        /// three values back.
        /// </summary>
        public string myGemFormVibSensorMotion = "12";
        public decimal myGemFormLackingVibMotion = 5;
        public decimal myGemFormVibMotion = 5;

        /// <summary>
        /// Filled from a loaded profile by updateParams. For the 67-byte layout the message-type
        /// and vibration setup fields of the accumulate object are zeroed instead of read.
        /// </summary>
        private cAccumCountParameters geminiAccumCountParameters = new cAccumCountParameters();
        private cGeminiConfigParameters geminiOperationalConfigParameters = new cGeminiConfigParameters();
        private cMotionCOLParameters geminiMotionCOLParameters = new cMotionCOLParameters();

         private cAccumulateCountConfiguration myAccumConfig = new cAccumulateCountConfiguration();
         private cOperationalConfiguration myOpConfig = new cOperationalConfiguration();
         private cMotionCOLConfiguration myMotionConfig = new cMotionCOLConfiguration();

        /// <summary>
        /// Twelve slots, matching the twelve intervals a profile carries.
        /// </summary>
        private ushort[] timeIntervalArray = new ushort[12];
        
        private cQueryStateResponse geminiQueryStateResponse = new cQueryStateResponse();
        private byte[] setESNMessage = new byte[9];
        private byte[] RXBuffer = new byte[50];
        /// <summary>
        /// handleDragedFile resizes this to 67 or 74 bytes by the file's first byte, so after a
        /// load its length tells updateParams which layout it holds. parameterChecking also writes
        /// corrected values into it at indices 50 and 52.
        /// </summary>
        private byte[] fileReadBuffer = new byte[74];         // Buffer to read configuration profile
        private byte[] fileWriteBuffer = new byte[74];        // buffer to write configuration profile

        private string[] GMT_TimesArray = new string[12];

        private bool[] accum_loc_array = new bool[12];
        
        private RichTextBox logErrorsRichTextBox = new RichTextBox();
        private Point start_point = new Point(0, 0);
        /// <summary>
        /// Covers all access to the C:/Taltevia tree; the constructor demands it once the folders
        /// and files exist.
        /// </summary>
        private FileIOPermission filePermission = new FileIOPermission(FileIOPermissionAccess.AllAccess, Path.GetFullPath(@"C:/Taltevia"));
  
        // *******************************************
        // Public Functions
        // *******************************************

        public geminiConfigToolForm()
        {
            // Must run first, because the last step of the constructor moves a label that
            // InitializeComponent creates.
            InitializeComponent();

            sCOMSError.InstantiateArrays();
           
            if (!Directory.Exists(@"C:/Taltevia/Files/"))
            {
                // CreateDirectory also makes any missing parent folders, so C:/Taltevia is created
                // along with Files.
                Directory.CreateDirectory(@"C:/Taltevia/Files/");
            }
            if (!Directory.Exists(@"C:/Taltevia/Files/"))
            {
                Directory.CreateDirectory(@"C:/Taltevia/Files/");
            }

            if (!File.Exists(@"C:/Taltevia/Files/History.bhist2"))
            {
                // File.Create returns an open FileStream; disposing it at once releases the handle
                // so the empty file can be opened later.
                File.Create(@"C:/Taltevia/Files/History.bhist2").Dispose();
            }

            if (!File.Exists(@"C:/Taltevia/Files/History.thist2"))
            {
                File.Create(@"C:/Taltevia/Files/History.thist2").Dispose();
            }

            if (!File.Exists(@"C:/Taltevia/Files/Error.log2"))
            {
                File.Create(@"C:/Taltevia/Files/Error.log2").Dispose();
            }

            // Demand throws a SecurityException if the calling code lacks all-access rights to
            // C:/Taltevia. It runs after the folders and files have been made.
            filePermission.Demand();


            // A fixed position set in code, overriding the designer's placement.
            AccumulateTimesOfDay_Label.Location = new Point(304, 15);
        }

        private void distVincenty(double lat1, double lon1, double lat2, double lon2, out double distance)
        {
            distance = 0;
        }

        /// <summary>
        /// Shifts a minute-of-day value by the machine's current UTC offset and wraps it into
        /// 0..1439. Example: OldTime 1380 with an offset of +2 h gives 1380 + 120 = 1500, which
        /// wraps to 60; OldTime 120 with −5 h gives −180, which wraps to 1260. The offset is read
        /// for DateTime.Now, so it reflects daylight saving at the moment of the call, not at the
        /// stored time.
        /// </summary>
        private void GMT_Calc2(ref ushort OldTime)
        {
            // The offset's Hours and Minutes share its sign, so Hours * 60 + Minutes is the whole
            // offset in minutes. Adding it to a UTC time of day gives the local time of day.
            decimal NewTime = Convert.ToDecimal(OldTime + (TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Minutes + (TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Hours * 60)));
            // For inputs already in 0..1439 one wrap is enough, because any offset is under a day,
            // so the sum stays between −1440 and 2879.
            if (NewTime >= 1440)
            {
                NewTime = NewTime - 1440;
            }
            else if (NewTime < 0)
            {
                NewTime = NewTime + 1440;
            }
            OldTime = Convert.ToUInt16(NewTime);
        }
        
        private void GMT_ModeChanged()
        {
             // The list is emptied and timeIntervalArrayIndex is set to the new item count, 0, so
             // new entries start from the first slot; the add button is enabled so entries can be
             // added again.
             timeIntervalListBox.Items.Clear();
             timeIntervalListBox.Refresh();
             timeIntervalArrayIndex = timeIntervalListBox.Items.Count;
             addButton.Enabled = true;
        }

        // Function called when configuration file is dragged and dropped
        private void handleDragedFile(string fileName)
        {
            // loadOrReset's earlier value is kept so that every exit path, including each error
            // return, can put it back.
            bool temp;
            temp = loadOrReset;
            
            // Reads in configuration file 
            loadOrReset = true;                                     // Sets flag that configuration file is being loaded

            // A file that cannot be opened or read is refused with its error, as the load menu
            // does.
            try
            {
                using (FileStream fs = File.OpenRead(fileName))
                {
                     using (BinaryReader reader = new BinaryReader(fs))
                     {
                         // The first byte picks the layout: 0xAA gives a 67-byte buffer, and
                         // anything else a 74-byte one. In the 0xAA case that byte is written into
                         // slot 0. In the other case slot 0 is set to 0xAB whatever the file held,
                         // so the CRC below is computed with 0xAB in that slot. The rest of the
                         // file is read into slots 1 onward.
                         if (fs.ReadByte() == 0xAA)
                         {
                             Array.Resize(ref fileReadBuffer, 67);
                             fileReadBuffer[0] = 0xAA;
                             fs.Read(fileReadBuffer, 1, fileReadBuffer.Length - 1);
                         }
                         else
                         {
                             Array.Resize(ref fileReadBuffer, 74);
                             fileReadBuffer[0] = 0xAB;
                             fs.Read(fileReadBuffer, 1, fileReadBuffer.Length - 1);
                         }
                     }
                 }
            }
            catch (Exception ex)
            {
                // The error text is shown, loadOrReset is restored and nothing in the form is
                // changed.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                loadOrReset = temp;
                return;
            }
            // Centres the progress box over the form. With the form at X = 100 and 800 wide and
            // the box 300 wide, the box goes to 100 + (800 − 300) / 2 = 350.
            newMessageMessBox.Location = new Point(Location.X + (Width - newMessageMessBox.Width) / 2, Location.Y + (Height - newMessageMessBox.Height) / 2);
            newMessageMessBox.myMessageBoxLabel.Text = "Unit loading Configuration from file.\nPlease wait until operation is complete.";
            newMessageMessBox.Show();
            newMessageMessBox.Activate();
            // Refresh paints the box now, because the UI thread stays busy with the load below and
            // would not repaint it in the meantime.
            newMessageMessBox.Refresh();
           
            System.Threading.Thread.Sleep(100);
           
            // The CRC check covers the whole buffer as read. It runs before parameterChecking
            // writes any corrected values into that buffer.
            if (((fileReadBuffer[0] != 0xAB) && (fileReadBuffer[0] != 0xAA)) || (CRCFunctions.Check24CRC(fileReadBuffer, fileReadBuffer.Length) != true))
            {
                MessageBox.Show("Configuration file\nhas been incorrectly modified\nand/or damaged or the profile was built for the ESN Range other ESN Range", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                newMessageMessBox.Hide();
                this.Refresh();
                loadOrReset = temp;
                return;
            }
            else
            {
                // Bytes 1..36 are the operational block, from Channel_Interval through Interval12,
                // and are checked on their own.
                byte[] temparray = new byte[36];
                Array.ConstrainedCopy(fileReadBuffer, 1, temparray, 0, temparray.Length);
                if (false == parameterChecking(temparray, "OpConfig"))
                {
                    MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    newMessageMessBox.Hide();
                    this.Refresh();
                    loadOrReset = temp;
                    return;
                }
                else
                {
                    // The copy overwrites all 27 bytes, starting at offset 37. parameterChecking
                    // reads only the first 16 of them, the motion fields at buffer offsets 37..52,
                    // and may replace offsets 50 and 52 in fileReadBuffer itself.
                    Array.Resize(ref temparray, 27);
                    Array.ConstrainedCopy(fileReadBuffer, 37, temparray, 0, temparray.Length);

                    if (false == parameterChecking(temparray, "Motion"))
                    {
                        MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        newMessageMessBox.Hide();
                        this.Refresh();
                        loadOrReset = temp;
                        return;
                    }
                    else
                    {
                        // The accumulate block starts at 54 in both layouts: 10 bytes (54..63) for
                        // the 67-byte file and 17 bytes (54..70) for the 74-byte one, which adds
                        // the message-type and vibration setup bytes.
                        if (fileReadBuffer[0] == 0xAA)
                        {
                            Array.Resize(ref temparray, 10);
                            Array.ConstrainedCopy(fileReadBuffer, 54, temparray, 0, temparray.Length);
                            if (false == parameterChecking(temparray, "Accum/Count"))
                            {
                                MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                newMessageMessBox.Hide();
                                this.Refresh();
                                loadOrReset = temp;
                                return;
                            }
                            else
                            {
                                // The 67-byte layout has no bytes for these fields, so they are
                                // zeroed.
                                geminiAccumCountParameters.MessageTypeToD01 = 0;
                                geminiAccumCountParameters.MessageTypeToD23 = 0;
                                geminiAccumCountParameters.MessageTypeToD45 = 0;
                                geminiAccumCountParameters.MessageTypeToD67 = 0;
                                geminiAccumCountParameters.MessageTypeToD89 = 0;
                                geminiAccumCountParameters.MessageTypeToD1011 = 0;
                                geminiAccumCountParameters.VibInputSetup = 0;
                            }
                        }
                        else
                        {
                            Array.Resize(ref temparray, 17);
                            Array.ConstrainedCopy(fileReadBuffer, 54, temparray, 0, temparray.Length);
                            if (false == parameterChecking(temparray, "Accum/Count"))
                            {
                                MessageBox.Show("Configuration file\nhas invalid parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                newMessageMessBox.Hide();
                                this.Refresh();
                                loadOrReset = temp;
                                return;
                            }
                        }

                        // A clone of the buffer is decoded, so any values of 100 written in by
                        // parameterChecking are the ones applied, while the file on disk is left
                        // unchanged.
                        updateParams((byte[])fileReadBuffer.Clone());
                        // The order here is: parameters are decoded first, then the controls are
                        // reset, tracking mode is chosen, the first tab is shown and
                        // updateFormParametersFromDevice runs last.
                        resetFormParameters();
                        
                        // Paramters are updated and controls are reset, set form state to Tracking
                        trackingModeRadioButton.Checked = true;
                        // Setting Checked does not raise Click, so the click handler is called
                        // directly to apply tracking mode to the form.
                        trackingModeRadioButton_Click(this, EventArgs.Empty);

                        // Select Inputs page, no matter what page was active when
                        // configuration file was loaded
                        mainTabControl.SelectedIndex = 0;

                        // Update form parameters from device
                        updateFormParametersFromDevice();
                        
                        // These flags were set by parameterChecking when a size of 50..99 was
                        // raised to 100. The change-of-location notice is shown only in Reduced or
                        // Theft mode, while the motion distance notice is always shown.
                        if (IsOldParameter == true)
                        {
                            if ((modeOfOperation == Mode_Of_Operation.Reduced) || (modeOfOperation == Mode_Of_Operation.Theft))
                            {
                                MessageBox.Show("Change of Location Range of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        if (IsOldParameter1 == true)
                        {
                            MessageBox.Show("Motion Distance of < 100 meters is no longer valid.\nMinimum of 100 meters has been loaded into Program only and not saved to Configuration Profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // Indication for completion of operation, user can now interact with program
                        newMessageMessBox.Hide();
                        this.Refresh();

                        // Cleared so the next load starts without stale notices.
                        IsOldParameter = false;
                        IsOldParameter1 = false;
                    }
                }
            }
            
            // Restore previous value of loadOrreset flag
            loadOrReset = temp;

        }

        // Function only updates paramters, not font type or color
        private void updateParams(byte[] passedArray)
        {
            // Decodes a profile buffer by fixed offset. Slot 0 is the marker and is skipped,
            // single bytes are copied as they are, and two-byte fields are big-endian, high byte
            // first. Example: bytes 0x01, 0x2C give (1 << 8) + 44 = 300. Offsets 1..36 fill the
            // operational object, 37..53 the motion object and 54..63 the accumulate object;
            // 64..70 are read only when the buffer is longer than 67 bytes.
            geminiOperationalConfigParameters.Channel_Interval = passedArray[1];
            geminiOperationalConfigParameters.NumTries = passedArray[2];
            geminiOperationalConfigParameters.MinInterval = passedArray[3];
            geminiOperationalConfigParameters.MaxInterval = passedArray[4];
            geminiOperationalConfigParameters.Dither = passedArray[5];
            geminiOperationalConfigParameters.Hysteresis = passedArray[6];
            geminiOperationalConfigParameters.Input1Setup = passedArray[7];
            geminiOperationalConfigParameters.Input2Setup = passedArray[8];
            // The shifted sum of two bytes is at most 65535, so Convert.ToUInt16 cannot overflow
            // here.
            geminiOperationalConfigParameters.ContactNotNormalInterval = Convert.ToUInt16((passedArray[9] << 8) + passedArray[10]);
            geminiOperationalConfigParameters.DelayToStart = Convert.ToUInt16((passedArray[11] << 8) + passedArray[12]);
            geminiOperationalConfigParameters.Interval1 = Convert.ToUInt16((passedArray[13] << 8) + passedArray[14]);
            geminiOperationalConfigParameters.Interval2 = Convert.ToUInt16((passedArray[15] << 8) + passedArray[16]);
            geminiOperationalConfigParameters.Interval3 = Convert.ToUInt16((passedArray[17] << 8) + passedArray[18]);
            geminiOperationalConfigParameters.Interval4 = Convert.ToUInt16((passedArray[19] << 8) + passedArray[20]);
            geminiOperationalConfigParameters.Interval5 = Convert.ToUInt16((passedArray[21] << 8) + passedArray[22]);
            geminiOperationalConfigParameters.Interval6 = Convert.ToUInt16((passedArray[23] << 8) + passedArray[24]);
            geminiOperationalConfigParameters.Interval7 = Convert.ToUInt16((passedArray[25] << 8) + passedArray[26]);
            geminiOperationalConfigParameters.Interval8 = Convert.ToUInt16((passedArray[27] << 8) + passedArray[28]);
            geminiOperationalConfigParameters.Interval9 = Convert.ToUInt16((passedArray[29] << 8) + passedArray[30]);
            geminiOperationalConfigParameters.Interval10 = Convert.ToUInt16((passedArray[31] << 8) + passedArray[32]);
            geminiOperationalConfigParameters.Interval11 = Convert.ToUInt16((passedArray[33] << 8) + passedArray[34]);
            geminiOperationalConfigParameters.Interval12 = Convert.ToUInt16((passedArray[35] << 8) + passedArray[36]);


            geminiMotionCOLParameters.InMotionInterval = Convert.ToUInt16((passedArray[37] << 8) + passedArray[38]);
            geminiMotionCOLParameters.StatisticsInterval = Convert.ToUInt16((passedArray[39] << 8) + passedArray[40]);
            geminiMotionCOLParameters.ReplaceBatteryInterval = Convert.ToUInt16((passedArray[41] << 8) + passedArray[42]);
            geminiMotionCOLParameters.InCOLSOLVInterval = Convert.ToUInt16((passedArray[43] << 8) + passedArray[44]);
            geminiMotionCOLParameters.InCOLSOVInterval = Convert.ToUInt16((passedArray[45] << 8) + passedArray[46]);
            geminiMotionCOLParameters.MotionBitFlags = passedArray[47];
            geminiMotionCOLParameters.Attack = passedArray[48];
            geminiMotionCOLParameters.Decay = passedArray[49];
            geminiMotionCOLParameters.MotionSquareSize = passedArray[50];
            geminiMotionCOLParameters.COLSquareSize = Convert.ToUInt16((passedArray[51] << 8) + passedArray[52]);
            geminiMotionCOLParameters.TXTimesHighPriority = passedArray[53];


            geminiAccumCountParameters.Contact1AccumModulo = Convert.ToUInt16((passedArray[54] << 8) + passedArray[55]);
            geminiAccumCountParameters.Contact2AccumModulo = Convert.ToUInt16((passedArray[56] << 8) + passedArray[57]);
            geminiAccumCountParameters.VibrationAccumModulo = Convert.ToUInt16((passedArray[58] << 8) + passedArray[59]);
            geminiAccumCountParameters.Contact1CountModulo = passedArray[60];
            geminiAccumCountParameters.Contact2CountModulo = passedArray[61];
            geminiAccumCountParameters.AccumTXRate = Convert.ToUInt16((passedArray[62] << 8) + passedArray[63]);
            // Only the 74-byte layout reaches index 70. A 67-byte buffer ends at 66, so its fields
            // are zeroed instead.
            if (passedArray.Length > 67)
            {
                geminiAccumCountParameters.MessageTypeToD01 = passedArray[64];
                geminiAccumCountParameters.MessageTypeToD23 = passedArray[65];
                geminiAccumCountParameters.MessageTypeToD45 = passedArray[66];
                geminiAccumCountParameters.MessageTypeToD67 = passedArray[67];
                geminiAccumCountParameters.MessageTypeToD89 = passedArray[68];
                geminiAccumCountParameters.MessageTypeToD1011 = passedArray[69];
                geminiAccumCountParameters.VibInputSetup = passedArray[70];
            }
            else
            {
                geminiAccumCountParameters.MessageTypeToD01 = 0;
                geminiAccumCountParameters.MessageTypeToD23 = 0;
                geminiAccumCountParameters.MessageTypeToD45 = 0;
                geminiAccumCountParameters.MessageTypeToD67 = 0;
                geminiAccumCountParameters.MessageTypeToD89 = 0;
                geminiAccumCountParameters.MessageTypeToD1011 = 0;
                geminiAccumCountParameters.VibInputSetup = 0;
            }
        }

        // Processes index of form and activated/deactivates back and next button
        private void mainTabControlIndexProcessing()
        {
            // An index of −1, with no tab selected, is handled as the first tab.
            int indx = mainTabControl.SelectedIndex;
            if (indx <= 0)
            {
                backButton.Enabled = false;
                nextButton.Enabled = true; ;
            }
            else if ((indx > 0) && (indx < mainTabControl.TabCount - 1))
            {
                backButton.Enabled = true;
                nextButton.Enabled = true;
            }
            else if (indx == mainTabControl.TabCount - 1)
            {
                backButton.Enabled = true;
                nextButton.Enabled = false;
            }
            
            // When the motion or inside-square tab is present, the vibration pages are put back at
            // position 2 of all three message tab controls. Only the accumulate control is
            // checked, so the three stay in step by being inserted together.
            if (mainTabControl.TabPages.Contains(motionSettingsTabPage) || mainTabControl.TabPages.Contains(insideSquareTabPage))
            {
                if(!accumulateCountMessageTabControl.TabPages.Contains(accumulateCountMessageVibTabPage))
                {
                    inputStateMessageTabControl.TabPages.Insert(2,inputStateMessageVibTabPage);
                    inputMessageIntervalTabControl.TabPages.Insert(2,inputMessageIntervalVibTabPage);
                    accumulateCountMessageTabControl.TabPages.Insert(2, accumulateCountMessageVibTabPage);
                }
            }
        }

        // Procesess the array read from the program/profile and checks each parameter for validity
        private bool parameterChecking(byte[] myArray1, string passedString)
        {
            // The input is copied three slots along, so myArray[k] holds the caller's byte k − 3.
            // For the operational block that is buffer offset k − 2: myArray[3] is
            // Channel_Interval and myArray[15..16] is Interval1. Each section returns false at its
            // first failing rule and true if none fails. A section name that matches none of the
            // three passes with no checks.
            byte[] myArray = new byte[myArray1.Length + 3];
            Array.ConstrainedCopy(myArray1, 0, myArray, 3, myArray1.Length);

            if (passedString == "OpConfig")
            {
                // The low four bits of Channel_Interval must not all be zero.
                if ((myArray[3] & 0x0F) == 0x00)
                {
                    return false;
                }

                // NumTries must be 1..15, MinInterval 24..120, MaxInterval 60..240 and greater
                // than MinInterval, and Dither at least 5.
                if ((myArray[4] == 0) || myArray[4] >= 16)
                {
                    return false;
                }

                if ((myArray[5] <= 23) || myArray[5] >= 121)
                {
                    return false;
                }

                if ((myArray[6] <= 59) || myArray[6] >= 241)
                {
                    return false;
                }

                if (myArray[6] <= myArray[5])
                {
                    return false;
                }

                if (myArray[7] <= 4)
                {
                    return false;
                }
                
                // Validity check for Contact inputs 1 and 2
                if (((myArray[8] & 0xFC) >> 2) >= 64) 
                {
                    return false;
                }
                // An input setup byte may not have bit 0x40 set together with either of its two
                // low bits.
                if (((myArray[9] & 0x40) > 0) && ((myArray[9] & 0x03) > 0))     // Contact input 1
                {
                    return false;
                }
                if (((myArray[10] & 0x40) > 0) && ((myArray[10] & 0x03) > 0))     // Contact input 2
                {
                    return false;
                }


                // With bit 0x80 of Channel_Interval set, Interval1..Interval12 are read as times
                // of day in minutes. Each must be at most 1440, and once an interval is 0 every
                // later one must be 0 too. Example: 480, 1020, 0, 0 … passes; 0, 60 … fails
                // because a used slot follows an empty one.
                if ((myArray[3] & 0x80) != 0x00) // GMT enabled
                {
                    // GMT interval 1 validity check
                    if (((myArray[3] & 0x80) == 0x80) && (((ushort)(myArray[15] << 8) + myArray[16]) >= 1441)) 
                    {
                        return false;
                    }

                    // GMT Interval 1 and 2 check
                    if ((((ushort)((myArray[15] << 8) + myArray[16]) == 0x00) && ((ushort)((myArray[17] << 8) + myArray[18]) >= 0x01)) || ((ushort)((myArray[17] << 8) + myArray[18]) >= 1441))
                    {
                        return false;
                    }

                    // GMT Interval 2 and 3 validity check
                    if ((((ushort)((myArray[17] << 8) + myArray[18]) == 0x00) && ((ushort)((myArray[19] << 8) + myArray[20]) >= 0x01)) || ((ushort)((myArray[19] << 8) + myArray[20]) >= 1441))
                    {
                        return false;
                    }

                    // GMT 3 and 4 Validity check
                    if ((((ushort)((myArray[19] << 8) + myArray[20]) == 0x00) && ((ushort)((myArray[21] << 8) + myArray[22]) >= 0x01)) || ((ushort)((myArray[21] << 8) + myArray[22]) >= 1441))
                    {
                        return false;
                    }

                    // GMT 4 and 5 check
                    if ((((ushort)((myArray[21] << 8) + myArray[22]) == 0x00) && ((ushort)((myArray[23] << 8) + myArray[24]) >= 0x01)) || ((ushort)((myArray[23] << 8) + myArray[24]) >= 1441))
                    {
                        return false;
                    }

                    // GMT 5 and 6 check
                    if ((((ushort)((myArray[23] << 8) + myArray[24]) == 0x00) && ((ushort)((myArray[25] << 8) + myArray[26]) >= 0x01)) || ((ushort)((myArray[25] << 8) + myArray[26]) >= 1441))
                    {
                        return false;
                    }


                    // GMT 6, 7 check
                    if ((((ushort)((myArray[25] << 8) + myArray[26]) == 0x00) && ((ushort)((myArray[27] << 8) + myArray[28]) >= 0x01)) || ((ushort)((myArray[27] << 8) + myArray[28]) >= 1441))
                    {
                        return false;
                    }

                    // GMT 7, 8 check
                    if ((((ushort)((myArray[27] << 8) + myArray[28]) == 0x00) && ((ushort)((myArray[29] << 8) + myArray[30]) >= 0x01)) || ((ushort)((myArray[29] << 8) + myArray[30]) >= 1441))
                    {
                        return false;
                    }


                    // GMT 8, 9 check
                    if ((((ushort)((myArray[29] << 8) + myArray[30]) == 0x00) && ((ushort)((myArray[31] << 8) + myArray[32]) >= 0x01)) || ((ushort)((myArray[31] << 8) + myArray[32]) >= 1441))
                    {
                        return false;
                    }

                    // GMT 9, 10 check
                    if ((((ushort)((myArray[31] << 8) + myArray[32]) == 0x00) && ((ushort)((myArray[33] << 8) + myArray[34]) >= 0x01)) || ((ushort)((myArray[33] << 8) + myArray[34]) >= 1441))
                    {
                        return false;
                    }


                    // GMT 10, 11 check
                    if ((((ushort)((myArray[33] << 8) + myArray[34]) == 0x00) && ((ushort)((myArray[35] << 8) + myArray[36]) >= 0x01)) || ((ushort)((myArray[35] << 8) + myArray[36]) >= 1441))
                    {
                        return false;
                    }

                    // GMT 11, 12 check
                    if ((((ushort)((myArray[35] << 8) + myArray[36]) == 0x00) && ((ushort)((myArray[37] << 8) + myArray[38]) >= 0x01)) || ((ushort)((myArray[37] << 8) + myArray[38]) >= 1441))
                    {
                        return false;
                    }


                }

                // Condition when restart interval is in non-GMT mode - less than 30 minutes is not allowed
                else if (((ushort)((myArray[15] << 8) + myArray[16]) >= 1) && ((ushort)((myArray[15] << 8) + myArray[16]) <= 29))
                {
                    return false;
                }
            }

            // For the motion block, myArray[3..4] is buffer offset 37..38 (InMotionInterval) and
            // myArray[17..18] is offset 51..52 (COLSquareSize). A value of 0 passes each interval
            // rule. Otherwise InMotionInterval and InCOLSOVInterval must be at least 5, and the
            // statistics, battery and InCOLSOLV intervals at least 30.
            if (passedString == "Motion")
            {
                // inMotion check
                if (((((ushort)((myArray[3] << 8) + myArray[4]) >= 1) && ((ushort)((myArray[3] << 8) + myArray[4])) <= 4)) )
                {
                    return false;
                }

                // statistic check
                if ((((ushort)((myArray[5] << 8) + myArray[6])) >= 1) && ((ushort)((myArray[5] << 8) + myArray[6]) <= 29))
                {
                    return false;
                }

                // ReplaceBattery Check
                if ((((ushort)((myArray[7] << 8) + myArray[8])) >= 1) && ((ushort)((myArray[7] << 8) + myArray[8]) <= 29))
                {
                    return false;        
                }

               
                // Inside COL interval check
                if ((((ushort)((myArray[9] << 8) + myArray[10])) >= 1) && ((ushort)((myArray[9] << 8) + myArray[10]) <= 29))
                {
                    return false;
                }


                // Inside COL interval check
                if ((((ushort)((myArray[11] << 8) + myArray[12])) >= 1) && ((ushort)((myArray[11] << 8) + myArray[12]) <= 4))
                {
                    return false;
                }


                // Motion Flags Check
                if ((((myArray[13] & 0x7C) >> 2) == 0) || ((((myArray[13] & 0x7C) >> 2) >= 32)))
                {
                    return false;
                }
                
                // Attack Check
                if (myArray[14] == 0)
                {
                    return false;
                }

                // Decay Check
                if (myArray[15] == 0)
                {
                    return false;
                }

                // A MotionSquareSize below 50 fails. A value of 50..99 is raised to 100 in
                // fileReadBuffer[50] itself and flagged through IsOldParameter1, so the load goes
                // on with 100; for example 75 becomes 100.
                if (myArray[16] <= 99)
                {
                    if (myArray[16] >= 50)
                    {
                        fileReadBuffer[50] = 100;
                        IsOldParameter1 = true;
                    }
                    else
                        return false;
                }

                // The same rule applies to COLSquareSize. A value of 50..99 has a zero high byte,
                // so writing 100 to the low byte at offset 52 makes the whole field 100; this case
                // sets IsOldParameter.
                if (((ushort)((myArray[17] << 8) + myArray[18])) <= 99)
                {
                    if (((ushort)((myArray[17] << 8) + myArray[18])) >= 50)
                    {
                        fileReadBuffer[52] = 100;
                        IsOldParameter = true;
                    }
                    else
                        return false;
                }

            }

            // myArray[11..12] is buffer offset 62..63, AccumTXRate: 0 or at least 10 passes, and
            // 1..9 fails.
            if (passedString == "Accum/Count")
            {
                // Accumulation Rate Check
                if ((((ushort)((myArray[11] << 8) + myArray[12])) >= 1) && ((ushort)((myArray[11] << 8) + myArray[12]) <= 9))
                {
                    return false;
                }
            }

            return true;
        }

        // Resets form parameters to default
        private void resetFormParameters()
        {
            // Returns every page to its defaults first, then the tracking-mode choices, then the
            // vibration fields.
            mainTabControl.SelectedIndex = 0;
            resetInputPage();
            resetOptionsPage();
            resetCOLPage();

            // reset some parameters if in tracking mode 
            if (trackingModeRadioButton.Checked == true)
            { 
                // Each handler is called directly after Checked is set, because a radio button
                // that is already checked raises no event and its dependent controls would
                // otherwise keep their state.
                intervalMessageRadioButton.Checked = true;
                intervalMessageRadioButton_CheckedChanged(this, EventArgs.Empty);

                woMotionReportingRadioButton.Checked = true;
                woMotionReportingRadioButton_Click(this, EventArgs.Empty);
            }
            // Setting Checked to false and then true makes CheckedChanged fire even when the box
            // was already ticked, since WinForms raises the event only when the value changes. The
            // box ends up ticked.
            inMotionMessageCheckBox.Checked = false;
            inMotionMessageCheckBox.Checked = true;

            myGemFormVibSensorMotion = "12";
            myGemFormLackingVibMotion = 5;
            myGemFormVibMotion = 5;
        }

        private void resetCOLPage()
        {
            // The same false-then-true toggle, so each box's handler runs and the box ends up
            // ticked.
            relocationAtRestMessageCheckBox.Checked = false;
            relocationAtRestMessageCheckBox.Checked = true;

            insideCOLIntervalEnabledCheckBox.Checked = false;
            insideCOLIntervalEnabledCheckBox.Checked = true;

            outsideCOLAtRestIntervalCheckBox.Checked = false;
            outsideCOLAtRestIntervalCheckBox.Checked = true;

            // Reduced mode sets the outside-square in-motion interval to 1 hour.
            if (modeOfOperation == Mode_Of_Operation.Reduced)
            {
                intervalOutsideCOLInMotionDaysNUD.Value = 0;
                intervalOutsideCOLInMotionHoursNUD.Value = 1;
                intervalOutsideCOLInMotionMinsNUD.Value = 0;
                
            }

            if (modeOfOperation == Mode_Of_Operation.Theft)
            {
                intervalOutsideCOLInMotionDaysNUD.Value = 0;
                intervalOutsideCOLInMotionHoursNUD.Value = 1;
                intervalOutsideCOLInMotionMinsNUD.Value = 30;
                intervalOutsideCOLInMotionHoursNUD.Value = 0;
            }
            
            // Defaults shared by every mode: the first distance unit, a size of 200 and a
            // determination interval of 1 hour.
            insideSquareDistanceComboBox.SelectedIndex = 0;
            insideSquareDistanceNUD.Value = 200;
            COLDeterminationIntervalDaysNUD.Value = 0;
            COLDeterminationIntervalHoursNUD.Value = 1;
            COLDeterminationIntervalMinsNUD.Value = 0;

            
        }

        private void resetOptionsPage()
        {
            // Both intervals are re-enabled with the same toggle, so their handlers run even if
            // the boxes were already ticked.
            replaceBatteryIntervalCheckBox.Checked = false;
            replaceBatteryIntervalCheckBox.Checked = true;
            statisticsIntervalCheckBox.Checked = false;
            statisticsIntervalCheckBox.Checked = true;
        }

        private void resetInputPage()
        {
           
            // Each input gets its radio choice and message text, then its enable box is cleared,
            // and then its handler is called directly, because clearing a box that is already
            // clear raises no event.
            input1BothRadioButton.Checked = true;
            input1SendMessage_ComboBox.Text = "With GPS";
            input1ChangeState_EnabledCheckBox.Checked = false;
            input1SendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);

            input2BothRadioButton.Checked = true;
            input2SendMessage_ComboBox.Text = "With GPS";
            input2ChangeState_EnabledCheckBox.Checked = false;
            input2SendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);

            vibBothRadioButton.Checked = true;
            vibSendMessage_ComboBox.Text = "With GPS";
            vibChangeState_EnabledCheckBox.Checked = false;
            vibSendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);

            // The interval rows call the send-message handler of the same input after their enable
            // box is cleared.
            input1IntervalClosedRadioButton.Checked = true;
            input1Interval_EnabledCheckBox.Checked = false;
            input1SendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);

            input2IntervalClosedRadioButton.Checked = true;
            input2Interval_EnabledCheckBox.Checked = false;
            input2SendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);

            vibIntervalSOVRadioButton.Checked = true;
            vibInterval_EnabledCheckBox.Checked = false;
            vibSendMessage_EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);

            // Accumulate and count settings are cleared to zero for both contact inputs and for
            // vibration, and the matching accumulate handler is run for each.
            accumulateInput1CheckBox.Checked = false;
            countInput1CheckBox.Checked = false;
            input1AccumHoursNUD.Value = 0;
            input1CountEventsNUD.Value = 0;
            accumulateCountMessageInput1CheckBox_CheckedChanged(this, EventArgs.Empty);
            
            accumulateInput2CheckBox.Checked = false;
            countInput2CheckBox.Checked = false;
            input2AccumHoursNUD.Value = 0;
            input2CountEventsNUD.Value = 0;
            accumulateCountMessageInput2CheckBox_CheckedChanged(this, EventArgs.Empty);

            accumulateCountVibrationCheckBox.Checked = false;
            vibrationAccumHoursNUD.Value = 0;
            accumulateCountMessageVibrationCheckBox_CheckedChanged(this, EventArgs.Empty);

            inputIntervalDaysNUD.Value = 0;
            inputIntervalHoursNUD.Value = 1;
            inputIntervalMinsNUD.Value = 0;

            // The accumulate-count report interval defaults to 7 days, and the input interval
            // above to 1 hour.
            accumulateCountDaysNUD.Value = 7;
            accumulateCountHoursNUD.Value = 0;
            accumulateCountMinsNUD.Value = 0;

            // Leaves the interval tab control on its first page.
            inputMessageIntervalTabControl.SelectedIndex = 0;
        }

       
    }
}
