/*
 * Finds serial ports that have a unit attached, reads each unit's ESN and firmware version using
 * one fixed request/reply framing, and adds one list-view row per unit found. queryESN first
 * narrows the candidate ports with a WMI lookup of active ports whose instance name carries a
 * given USB id. If that lookup finds nothing or fails, it uses every system port instead. It
 * probes each candidate in a first pass, then repeats the probe esnRetry times over the ports that
 * failed. Units found go to listViewAdd, which moves onto the UI thread, while each failure is
 * written by errorLogWrite and its port name is kept in sCOMSError. _shouldStop is polled between
 * steps, and before each return the talk-to-device control is re-enabled and the progress bar
 * reset.
 */
using System;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing;
using Microsoft.Win32;
using ns;
using System.Management;

namespace SMARTONE
{
    public partial class geminiConfigToolForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the whole scan on the calling thread and blocks it while running. After opening,
        /// each port costs 1.5 s, then 1 s more before the firmware query once an ESN is accepted,
        /// and up to 3 s per read timeout. The method shares state with the rest of the form
        /// through RXBuffer, myESNVariable, the firmware version fields and sCOMSError, and it
        /// reaches the list view only through listViewAdd.
        /// </summary>
        private void queryESN()
        {
            // Both request frames are sent unchanged. Byte 1 also serves as the write length, and
            // byte 2 is the command code that a valid reply must echo in its own byte 2.
            byte[] getESNCommand = new byte[5] { 0xAA, 5, 1, 0x50, 0xD5 };
            byte[] firmwareVersCommand = new byte[5] { 0xAA, 5, 5, 0x74, 0x93 };
            int index, j;
            Boolean COMSNeedStripping = false;
            string[] COMSArray;
            // Starts as the count of cable ports WMI reports, is then reused to count null slots,
            // and near the end becomes the fill index for the failed-port list.
            int theCount = 0;
            j = SerialPort.GetPortNames().Length;

            // COMSArray gets one slot per system port name, so it can hold at most that many cable
            // ports; any slot WMI does not fill stays null.
            COMSArray = new string[j];
            COMSNeedStripping = false;

            // With no system port names at all the scan ends at once with an error box; otherwise
            // WMI is asked which ports belong to the cable.
            if (COMSArray.Length > 0)
            {
                try
                {
                    // The root\WMI class MSSerial_PortName yields one object per serial port
                    // instance, read here through its InstanceName, Active and PortName
                    // properties.
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSSerial_PortName");

                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        string InstanceNameString;
                        string ActiveString;

                        InstanceNameString = queryObj["InstanceName"].ToString();
                        ActiveString = queryObj["Active"].ToString();

                        // Only instances that are active and whose instance name contains this
                        // vendor/product id text are kept as cable ports.
                        if (InstanceNameString.Contains("Vid_067b&Pid_2303") && ActiveString.Contains("True"))
                        {
                            // If WMI reports more matching ports than there are system port names,
                            // this write throws IndexOutOfRangeException, and the catch below
                            // falls back to the full system list.
                            COMSArray[theCount] = queryObj["PortName"].ToString();
                            theCount++;
                        }
                    }
                    if (theCount > 0)
                    {
                        // theCount is reused here to count the slots WMI left unfilled (null).
                        theCount = 0;
                        Array.ForEach(COMSArray, delegate(string value)
                        {
                            if (value == null)
                            {
                                theCount++;
                            }
                        });
                        // Sorted with the same comparer used for every later sort, so the lists
                        // that are compared and trimmed later share one order.
                        Array.Sort(COMSArray, ns.StringLogicalComparer.Default);

                        if (theCount > 0)
                        {
                            // Drops the counted null entries, which the sort moves to the end of
                            // the array.
                            Array.Resize(ref COMSArray, COMSArray.Length - theCount);
                        }
                    }
                    else
                    {
                        // No cable port matched, so the flag keeps the full system port list as
                        // the candidate set.
                        COMSNeedStripping = true;
                    }
                }
                catch
                {
                    // WMI is probably not supported (XP?) so don't change actual COMs Array just act as if array was empty
                    // and defaults will apply.
                    COMSNeedStripping = true;
                }
            }
            else
            {
                // Reached only when SerialPort.GetPortNames returned no names at all.
                MessageBox.Show("Windows is not registering any SMARTONE Configuration Cables", "Error");
                talkToDeviceEnable(true);
                progressBarValue(0);
                return;
            }

            string[] COMSStringArray;

            // Fetched again because COMSArray now holds only the cable ports; this full list is
            // the candidate set whenever COMSNeedStripping is true.
            COMSStringArray = SerialPort.GetPortNames();

            if (!COMSNeedStripping)
            {
                // this next statement will resize the array to the smallest size which will either be the standard comports array or SMARTONE usb cable comports array
                // contents of either will be copied to bottom of array. any non SMARTONE usb com port entries will remain at the bottom of the array and will be ignored 
                // and actually just truncated from the end of the array as it will be resized to smallest size possible.
                Array.Resize(ref COMSStringArray, COMSArray.Length);
                // COMSArray holds only the cable ports, its null slots having been cut off.
                Array.Copy(COMSArray, COMSStringArray, COMSArray.Length);
            }

            // One port needs no sort. An empty list ends the scan here without any message, unlike
            // the empty case above.
            if (COMSStringArray.Length > 1)
            {
                Array.Sort(COMSStringArray, ns.StringLogicalComparer.Default);
            }
            else if (COMSStringArray.Length == 0)
            {
                talkToDeviceEnable(true);
                progressBarValue(0);
                return; // no comports exists on this system so just return
            }

            int k = 0, j2 = 0, COMCounter = 0;
            // Removes repeated names. After the sort, a name equal to the one before it is
            // overwritten with a marker and counted.
            for (k = 0; k < COMSStringArray.Length; k++)
            {
                if ((k > 0) && (COMSStringArray[k] == COMSStringArray[k - 1]))
                {
                    COMSStringArray[k] = "DDDDDD";
                    COMCounter++;
                }
            }
            // Example: [COM3, COM3, COM4] becomes [COM3, DDDDDD, COM4] with COMCounter 1. The
            // resize then trims one entry from the end, which relies on the sort placing the
            // marker last, and leaves [COM3, COM4].
            if (COMCounter > 0)
            {
                Array.Sort(COMSStringArray, ns.StringLogicalComparer.Default);
                Array.Resize(ref COMSStringArray, COMSStringArray.Length - COMCounter);
            }

            // sCOMSError is sized to the deduplicated port count before any port is opened.
            sCOMSError.setArraySize(COMSStringArray.Length);

            if (_shouldStop == true)
            {
                talkToDeviceEnable(true);   // re-enable button as we are stopping

                // disable, and hide the progress bar to reset it
                progressBarValue(0);

                return;
            }

            // errorIndex is the next free slot in sCOMSError.sErrorCOMsArray and only grows,
            // through the first pass and all retries. ESNReceived counts units listed in the first
            // pass.
            int i = 0, errorIndex = 0, ESNReceived = 0;
            UInt32 _ESN = 0;
            byte RXCounter = 0;
            int DataCount = 0;
            Boolean DataReceived = false; // data received returned flag during wait functions
            int iBaudRate = 9600;
            j = COMSStringArray.Length;
            j2 = 0;
            // The error store is cleared and sized again to the final candidate count before
            // probing begins.
            sCOMSError.Clear();
            sCOMSError.setArraySize(j);

            // A successful port adds 3 to the progress bar in this pass and a failed one adds 1,
            // so 3 per port is the largest total the first pass can reach. The value is passed to
            // every progressBarIncrement call as its second argument.
            decimal progressValue = 3 * j;

            // One SerialPort object is reused for every candidate. It is created on the first name
            // and switched to each later one through PortName.
            using (SerialPort myPort = new SerialPort(COMSStringArray[j2], iBaudRate, Parity.None, 8, StopBits.One))
            {
                // i and j count loop passes while j2 indexes COMSStringArray. When a found port is
                // removed from the list below, all three are adjusted so the remaining names are
                // still visited.
                for (i = 0; i < j; i++)
                {
                    // The per-port error flag starts clear. Every failure branch sets it, and it
                    // decides whether the port is listed and removed, or kept for retry.
                    sCOMSError.sCRCErrorFlag = false;
                    try
                    {
                        // SerialPort does not allow PortName to change while the port is open, so
                        // the port from the previous pass is closed first.
                        if (myPort.IsOpen)
                        {
                            myPort.Close();
                        }
                        // DTR is held low while the port is closed and renamed, and is raised only
                        // just before Open.
                        myPort.DtrEnable = false;

                        // After removals shorten the array, j2 can reach its length. The body is
                        // then skipped and the pass only runs the finally block and the
                        // bookkeeping below.
                        if (j2 < COMSStringArray.Length)
                        {
                            myPort.PortName = COMSStringArray[j2];

                            if (_shouldStop == true)
                            {
                                talkToDeviceEnable(true);   // re-enable button as we are stopping

                                // disable, and hide the progress bar to reset it
                                progressBarValue(0);

                                return;
                            }

                            myPort.DtrEnable = true;
                            // Open throws for a missing or busy port. The catch below then records
                            // the port as failed.
                            myPort.Open();

                            Thread.Sleep(1500); // need around 600ms to start working, so give it 1.5 seconds

                            RXCounter = 0;
                            // Writes getESNCommand[1] bytes, which is 5, the whole frame.
                            myPort.Write(getESNCommand, 0, getESNCommand[1]);

                            // With this timeout a silent device makes Read throw TimeoutException.
                            // The catch then records an exception failure for this port.
                            myPort.ReadTimeout = 3000;  // timeout after 3 seconds of silence waiting for ESN

                            // Reads a frame one byte at a time. It waits for the 0xAA start byte,
                            // takes byte 1 as the frame's total length, and stops when that many
                            // bytes are in RXBuffer.
                            while (!DataReceived)
                            {
                                myPort.Read(RXBuffer, RXCounter++, 1);

                                // Any byte before the start byte is dropped: the counter returns
                                // to 0, so the next byte overwrites slot 0 again.
                                if (RXBuffer[0] != 0xAA)
                                {
                                    RXCounter = 0;
                                    continue;
                                }
                                if (RXCounter >= 2)
                                {
                                    if (RXCounter == 2)
                                    {
                                        // Byte 1 counts the whole frame, start byte included, and
                                        // DataCount is that length less 5; a 9-byte reply gives 4.
                                        DataCount = RXBuffer[1] - 5;
                                    }
                                    // A length above 50 ends the read at once. The length test
                                    // after the loop then rejects the frame, since it is not 9.
                                    if (DataCount > 45) // Error Size if too big
                                    {
                                        RXCounter = 0;
                                        DataReceived = true;
                                    }
                                    else if ((RXBuffer[1] > 0) && (RXCounter >= RXBuffer[1])) // Check if we are done reading data.
                                    {
                                        // For a 9-byte reply this stops once slots 0 to 8 are
                                        // filled. A length byte of 0 never meets the test, so
                                        // reading goes on until Read throws.
                                        RXCounter = 0;
                                        DataReceived = true;
                                    }
                                }
                            }
                            // Only a reply of exactly 9 bytes is accepted. Any other length is
                            // recorded as a command error for this port.
                            if (RXBuffer[1] == 9) // is total length of response 9...then CRC is part of stream
                            {
                                // Check16CRC is given the whole RXBuffer. The command echo in byte
                                // 2 is compared only after the CRC passes.
                                if (CRCFunctions.Check16CRC(RXBuffer))
                                {
                                    if (RXBuffer[2] != getESNCommand[2]) // Command reply should match
                                    {
                                        // Each failure appends the port name at errorIndex, so the
                                        // same port can be recorded several times across the first
                                        // pass and the retries.
                                        sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                        errorIndex++;
                                        sCOMSError.sCRCErrorFlag = true;
                                        // The log line carries the code of the command that was
                                        // sent, in hex.
                                        errorLogWrite("Response Error -> 0x" + getESNCommand[2].ToString("X"), COMSStringArray[j2]);
                                    }
                                }
                                else
                                {
                                    sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                    errorIndex++;
                                    sCOMSError.sCRCErrorFlag = true;
                                    errorLogWrite("CRC Error -> 0x" + getESNCommand[2].ToString("X"), COMSStringArray[j2]);
                                }
                            }
                            else
                            {
                                sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                errorIndex++;
                                sCOMSError.sCRCErrorFlag = true;
                                errorLogWrite("Command Error -> 0x" + getESNCommand[2].ToString("X"), COMSStringArray[j2]);
                            }

                            // add a check here if said to stop then exit gracefully
                            if (_shouldStop == true)
                            {
                                talkToDeviceEnable(true);   // re-enable button as we are stopping

                                // disable, and hide the progress bar to reset it
                                progressBarValue(0);

                                return;
                            }

                            // Reached only when the ESN reply passed the length, CRC and echo
                            // checks.
                            if (sCOMSError.sCRCErrorFlag == false)
                            {
                                // The ESN is bytes 3 to 6, most significant first. For example 01
                                // 02 03 04 gives 0x01020304, which is 16909060. If byte 3 is 0x80
                                // or more, the int sum is negative and Convert.ToUInt32 throws
                                // OverflowException, so that reply ends in the catch block instead
                                // of the range check below.
                                _ESN = Convert.ToUInt32((RXBuffer[3] << 24) + (RXBuffer[4] << 16) + (RXBuffer[5] << 8) + RXBuffer[6]);
                                // Wiped so that bytes left from the ESN reply cannot satisfy the
                                // start-byte or length tests of the next read.
                                Array.Clear(RXBuffer, 0, RXBuffer.Length);
                                // Accepts 1 through 0x1FFFFFFF, so zero and any value with one of
                                // its top three bits set are rejected as invalid.
                                if ((_ESN > 0) && (_ESN <= 0x1FFFFFFF))
                                {
                                    // Kept in the shared field that the list row below reads.
                                    myESNVariable = _ESN;
                                    DataReceived = false;
                                    Thread.Sleep(1000);
                                    myPort.ReadTimeout = 3000;
                                    RXCounter = 0;
                                    // Uses the same framing and read loop as the ESN request; only
                                    // the command code expected back in byte 2 differs.
                                    myPort.Write(firmwareVersCommand, 0, firmwareVersCommand[1]);

                                    while (!DataReceived)
                                    {
                                        myPort.Read(RXBuffer, RXCounter++, 1);

                                        if (RXBuffer[0] != 0xAA)
                                        {
                                            RXCounter = 0;
                                            continue;
                                        }
                                        if (RXCounter >= 2)
                                        {
                                            if (RXCounter == 2)
                                            {
                                                DataCount = RXBuffer[1] - 5;
                                            }
                                            if (DataCount > 45) // Error Size if too big
                                            {
                                                RXCounter = 0;
                                                DataReceived = true;
                                            }
                                            else if ((RXBuffer[1] > 0) && (RXCounter >= RXBuffer[1])) // Check if we are done reading data.
                                            {
                                                RXCounter = 0;
                                                DataReceived = true;    // Data is received, go on.
                                            }
                                        }
                                    }
                                    if (RXBuffer[1] == 9) // is total length of response 9...then CRC is part of stream
                                    {
                                        if (CRCFunctions.Check16CRC(RXBuffer))
                                        {
                                            if (RXBuffer[2] != firmwareVersCommand[2]) // Command reply should match
                                            {
                                                sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                                errorIndex++;
                                                sCOMSError.sCRCErrorFlag = true;
                                                errorLogWrite("Response Error -> 0x" + firmwareVersCommand[2].ToString("X"), COMSStringArray[j2]);
                                            }
                                            else
                                            {
                                                // Bytes 3 to 6 are stored only when bytes 3 and 5
                                                // are both nonzero. Otherwise the version fields
                                                // keep whatever values they held before, and the row
                                                // shows those.
                                                if ((RXBuffer[3] != 0) && (RXBuffer[5] != 0)) // check to make sure versions are not 0 - invalid FW
                                                {
                                                    TI_FW_Ver_Major = RXBuffer[3];
                                                    TI_FW_Ver_Minor = RXBuffer[4];
                                                    ARM_FW_Ver_Major = RXBuffer[5];
                                                    ARM_FW_Ver_Minor = RXBuffer[6];
                                                }
                                            }
                                        }
                                        else
                                        {
                                            sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                            errorIndex++;
                                            sCOMSError.sCRCErrorFlag = true;
                                            errorLogWrite("CRC Error -> 0x" + firmwareVersCommand[2].ToString("X"), COMSStringArray[j2]);
                                        }
                                    }
                                    else
                                    {
                                        sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                        errorIndex++;
                                        sCOMSError.sCRCErrorFlag = true;
                                        errorLogWrite("Command Error -> 0x" + firmwareVersCommand[2].ToString("X"), COMSStringArray[j2]);
                                    }
                                }
                                else
                                {
                                    // The ESN failed the range check, so the firmware query is
                                    // never sent for this port.
                                    sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                    errorIndex++;
                                    sCOMSError.sCRCErrorFlag = true;
                                    errorLogWrite("ESN Invalid Error -> 0x" + getESNCommand[2].ToString("X"), COMSStringArray[j2]);
                                }
                                // Short pause and a wiped buffer before the port is closed and the
                                // next one is tried.
                                Thread.Sleep(100);
                                Array.Clear(RXBuffer, 0, RXBuffer.Length);
                                DataReceived = false;   // reset the flag to receiving now
                            }

                            if (sCOMSError.sCRCErrorFlag == false)
                            {
                                // Row columns: ESN in decimal; the four version bytes joined with
                                // no separator, so 1, 2, 3, 4 shows as 1234; port name; baud rate.
                                var item = new ListViewItem(new[] { myESNVariable.ToString(), TI_FW_Ver_Major.ToString() + TI_FW_Ver_Minor.ToString() + ARM_FW_Ver_Major.ToString() + ARM_FW_Ver_Minor.ToString(), myPort.PortName, iBaudRate.ToString() });
                                listViewAdd(item);

                                ESNReceived++;
                                // A listed unit moves the bar by 3; a failed port below moves it
                                // by 1.
                                progressBarIncrement(3, Convert.ToInt32(progressValue));
                            }
                            else
                            {
                                progressBarIncrement(1, Convert.ToInt32(progressValue));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Timeouts, open failures, overflow and any other exception in the probe
                        // all land here, and the port is recorded like any other failure.
                        sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                        errorIndex++;
                        sCOMSError.sCRCErrorFlag = true;
                        errorLogWrite("Exception -> " + e.Message, COMSStringArray[j2]);
                        progressBarIncrement(1, Convert.ToInt32(progressValue));
                    }
                    finally
                    {
                        // This next command clears our DTR Enable just in case
                        myPort.DtrEnable = false;
                        // Runs for every pass, including those whose body was skipped, so DTR is
                        // dropped, the port closed and RXBuffer wiped before the next name is
                        // used.
                        if (myPort.IsOpen)
                        {
                            myPort.Close();
                        }
                        Array.Clear(RXBuffer, 0, RXBuffer.Length);
                        DataReceived = false;
                    }

                    // add a check here if said to stop then exit gracefully
                    if (_shouldStop == true)
                    {
                        talkToDeviceEnable(true);   // re-enable button as we are stopping

                        // disable, and hide the progress bar to reset it
                        progressBarValue(0);

                        return;
                    }

                    // A found port is taken out of the list so that only failed ports remain for
                    // the retries. Trace with [COM3, COM4], both found: COM3 at i=0, j2=0 leaves
                    // [COM4] and j2=0, i=1. COM4 at i=1, j2=0 leaves [] and i=1, j=1, which ends
                    // the loop.
                    if (sCOMSError.sCRCErrorFlag == false)
                    {
                        if (COMSStringArray.Length > 0)
                        {
                            // The name is replaced with a marker and the array is cut by one,
                            // relying on the sort placing the marker last.
                            COMSStringArray[j2] = "DDDDDDD";
                            Array.Sort(COMSStringArray, ns.StringLogicalComparer.Default);
                            Array.Resize(ref COMSStringArray, COMSStringArray.Length - 1);
                            j2--;
                        }
                        if (i > 0)
                        {
                            i--;
                            j--;
                        }
                    }
                    // Cleared so the next port starts without this port's failure.
                    sCOMSError.sCRCErrorFlag = false;
                    j2++;
                }
            }

            Boolean isCorrupt;
            // COMSStringArray keeps the length of the still-failed list but is emptied and
            // refilled from the recorded failures, then sorted.
            Array.Clear(COMSStringArray, 0, COMSStringArray.Length);
            isCorrupt = false;
            theCount = 0;
            // Any recorded failure marks the scan as needing retries; the non-null names are
            // packed to the front of COMSStringArray.
            foreach (string s in sCOMSError.sErrorCOMsArray)
            {
                if (s != null)
                {
                    COMSStringArray[theCount] = s;
                    isCorrupt = true;
                    theCount++;
                }
            }
            // sCOMSError is sized again to the failed-port count before the retries start.
            sCOMSError.setArraySize(COMSStringArray.Length);
            Array.Sort(COMSStringArray, ns.StringLogicalComparer.Default);

            // add a check here if said to stop then exit gracefully
            if (_shouldStop == true)
            {
                talkToDeviceEnable(true);   // re-enable button as we are stopping

                // disable, and hide the progress bar to reset it
                progressBarValue(0);

                return;
            }

            // Retries run only when the first pass recorded at least one failure.
            if (isCorrupt == true)
            {
                isCorrupt = false;
                // Each retry pass goes through the failed-port list again. Failures are appended
                // to sErrorCOMsArray after the earlier entries, because errorIndex keeps
                // counting up.
                for (index = 0; index < esnRetry; index++)
                {
                    if (_shouldStop == true)
                    {
                        talkToDeviceEnable(true);   // re-enable button as we are stopping

                        // disable, and hide the progress bar to reset it
                        progressBarValue(0);

                        return;
                    }

                    // clear out the comports that has been used already
                    i = 0;
                    // Sets to null any entry equal to the one just before it, so only one entry
                    // remains from each run of a repeated port. Repeats that are not next to each
                    // other are left alone.
                    for (i = 0; i < sCOMSError.sErrorCOMsArray.Length; i++)
                    {
                        if ((i > 0) && (sCOMSError.sErrorCOMsArray[i] == sCOMSError.sErrorCOMsArray[i - 1]))
                        {
                            sCOMSError.sErrorCOMsArray[i] = null;
                        }
                    }

                    if (COMSStringArray.Length > 0)
                    {
                        Thread.Sleep(500);

                        // Loop indices, read state and j are reset so that each retry pass walks
                        // the whole failed-port list from the start.
                        i = 0; j2 = 0; _ESN = 0; RXCounter = 0; DataCount = 0; DataReceived = false;
                        j = COMSStringArray.Length;

                        // A new SerialPort is made for each retry pass at 9600 baud, created on
                        // the first still-failed port and switched per entry like the first pass.
                        using (SerialPort myPort = new SerialPort(COMSStringArray[j2], 9600, Parity.None, 8, StopBits.One))
                        {
                            for (i = 0; i < j; i++)
                            {
                                // DTR is dropped at the start of each retry pass rather than in
                                // the finally block.
                                myPort.DtrEnable = false;
                                sCOMSError.sCRCErrorFlag = false;
                                try
                                {
                                    if (myPort.IsOpen)
                                    {
                                        myPort.Close();
                                    }
                                    // The same guard as the first pass, and it also covers a list
                                    // emptied by earlier retries.
                                    if ((COMSStringArray.Length > 0) && (j2 < COMSStringArray.Length))
                                    {
                                        myPort.PortName = COMSStringArray[j2];

                                        if (_shouldStop == true)
                                        {
                                            talkToDeviceEnable(true);   // re-enable button as we are stopping

                                            // disable, and hide the progress bar to reset it
                                            progressBarValue(0);

                                            return;
                                        }


                                        myPort.DtrEnable = true;
                                        myPort.Open();

                                        Thread.Sleep(1500); // need around 600ms to start working, so give it 1.5 seconds

                                        RXCounter = 0;
                                        myPort.Write(getESNCommand, 0, getESNCommand[1]);

                                        myPort.ReadTimeout = 3000;  // timeout after 3 seconds of silence waiting for ESN

                                        while (!DataReceived)
                                        {
                                            myPort.Read(RXBuffer, RXCounter++, 1);

                                            if (RXBuffer[0] != 0xAA)
                                            {
                                                RXCounter = 0;
                                                continue;
                                            }
                                            if (RXCounter >= 2)
                                            {
                                                if (RXCounter == 2)
                                                {
                                                    DataCount = RXBuffer[1] - 5;
                                                }

                                                if (DataCount > 45)
                                                {
                                                    RXCounter = 0;
                                                    DataReceived = true;
                                                }
                                                else if ((RXBuffer[1] > 0) && (RXCounter >= RXBuffer[1]))
                                                {
                                                    RXCounter = 0;
                                                    DataReceived = true;    // Data is received, go on.
                                                }
                                            }
                                        }
                                        // The same length, CRC and echo checks as the first pass,
                                        // but the log lines here carry the reply's byte 2 instead
                                        // of the code that was sent.
                                        if (RXBuffer[1] == 9) // is total length of response 9...then CRC is part of stream
                                        {
                                            if (CRCFunctions.Check16CRC(RXBuffer))
                                            {
                                                if (RXBuffer[2] != getESNCommand[2]) // Command reply should match
                                                {
                                                    sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                                    errorIndex++;
                                                    sCOMSError.sCRCErrorFlag = true;
                                                    errorLogWrite("Response Error -> 0x" + RXBuffer[2].ToString("X"), COMSStringArray[j2]);
                                                }
                                            }
                                            else
                                            {
                                                sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                                errorIndex++;
                                                sCOMSError.sCRCErrorFlag = true;
                                                errorLogWrite("CRC Error -> 0x" + RXBuffer[2].ToString("X"), COMSStringArray[j2]);
                                            }
                                        }
                                        else
                                        {
                                            sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                            errorIndex++;
                                            sCOMSError.sCRCErrorFlag = true;
                                            errorLogWrite("Command Error -> 0x" + RXBuffer[2].ToString("X"), COMSStringArray[j2]);
                                        }

                                        // add a check here if said to stop then exit gracefully
                                        if (_shouldStop == true)
                                        {
                                            talkToDeviceEnable(true);   // re-enable button as we are stopping

                                            // disable, and hide the progress bar to reset it
                                            progressBarValue(0);

                                            return;
                                        }

                                        if (sCOMSError.sCRCErrorFlag == false)
                                        {
                                            // The same ESN decoding and range rule as the first
                                            // pass, including the OverflowException case for a
                                            // byte 3 of 0x80 or more.
                                            _ESN = Convert.ToUInt32((RXBuffer[3] << 24) + (RXBuffer[4] << 16) + (RXBuffer[5] << 8) + RXBuffer[6]);
                                            Array.Clear(RXBuffer, 0, RXBuffer.Length);
                                            if ((_ESN > 0) && (_ESN <= 0x1FFFFFFF))
                                            {
                                                myESNVariable = _ESN;
                                                DataReceived = false;
                                                Thread.Sleep(1000);
                                                myPort.ReadTimeout = 3000;
                                                RXCounter = 0;
                                                myPort.Write(firmwareVersCommand, 0, firmwareVersCommand[1]);

                                                while (!DataReceived)
                                                {
                                                    myPort.Read(RXBuffer, RXCounter++, 1);

                                                    if (RXBuffer[0] != 0xAA)
                                                    {
                                                        RXCounter = 0;
                                                        continue;
                                                    }
                                                    if (RXCounter >= 2)
                                                    {
                                                        if (RXCounter == 2)
                                                        {
                                                            DataCount = RXBuffer[1] - 5;
                                                        }
                                                        if (DataCount > 45) // Error Size if too big
                                                        {
                                                            RXCounter = 0;
                                                            DataReceived = true;
                                                        }
                                                        else if ((RXBuffer[1] > 0) && (RXCounter >= RXBuffer[1])) // Check if we are done reading data.
                                                        {
                                                            RXCounter = 0;
                                                            DataReceived = true;    // Data is received, go on.
                                                        }
                                                    }
                                                }
                                                if (RXBuffer[1] == 9) // is total length of response 9...then CRC is part of stream
                                                {
                                                    if (CRCFunctions.Check16CRC(RXBuffer))
                                                    {
                                                        if (RXBuffer[2] != firmwareVersCommand[2]) // Command reply should match
                                                        {
                                                            sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                                            errorIndex++;
                                                            sCOMSError.sCRCErrorFlag = true;
                                                            errorLogWrite("Response Error -> 0x" + RXBuffer[2].ToString("X"), COMSStringArray[j2]);
                                                        }
                                                        else
                                                        {
                                                            if ((RXBuffer[3] != 0) && (RXBuffer[5] != 0)) // check to make sure versions are not 0 - invalid FW
                                                            {
                                                                TI_FW_Ver_Major = RXBuffer[3];
                                                                TI_FW_Ver_Minor = RXBuffer[4];
                                                                ARM_FW_Ver_Major = RXBuffer[5];
                                                                ARM_FW_Ver_Minor = RXBuffer[6];
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                                        errorIndex++;
                                                        sCOMSError.sCRCErrorFlag = true;
                                                        errorLogWrite("CRC Error -> 0x" + RXBuffer[2].ToString("X"), COMSStringArray[j2]);
                                                    }
                                                }
                                                else
                                                {
                                                    sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                                    errorIndex++;
                                                    sCOMSError.sCRCErrorFlag = true;
                                                    errorLogWrite("Command Error -> 0x" + RXBuffer[2].ToString("X"), COMSStringArray[j2]);
                                                }
                                            }
                                            else
                                            {
                                                sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                                errorIndex++;
                                                sCOMSError.sCRCErrorFlag = true;
                                                errorLogWrite("ESN Invalid Error -> 0x" + RXBuffer[2].ToString("X"), COMSStringArray[j2]);
                                            }

                                            Thread.Sleep(100);
                                            Array.Clear(RXBuffer, 0, RXBuffer.Length);
                                            DataReceived = false;   // reset the flag to receiving now
                                        }

                                        if (sCOMSError.sCRCErrorFlag == false)
                                        {
                                            // The retry row has no baud column, only ESN, joined
                                            // version digits and port name.
                                            var item = new ListViewItem(new[] { myESNVariable.ToString(), TI_FW_Ver_Major.ToString() + TI_FW_Ver_Minor.ToString() + ARM_FW_Ver_Major.ToString() + ARM_FW_Ver_Minor.ToString(), myPort.PortName });
                                            listViewAdd(item);
                                        }
                                        // Every retry pass that reaches a port adds 1 here,
                                        // whether the probe worked or not; a found unit adds 3
                                        // more below.
                                        progressBarIncrement(1, Convert.ToInt32(progressValue));
                                    }
                                    else
                                    {
                                        // A pass with j2 past the end is marked failed only so
                                        // that the removal below is skipped; nothing is logged or
                                        // recorded.
                                        sCOMSError.sCRCErrorFlag = true;
                                    }
                                }
                                catch (Exception e)
                                {
                                    // The port is recorded and logged as in the first pass, but
                                    // the retry catch does not move the progress bar.
                                    sCOMSError.sErrorCOMsArray[errorIndex] = COMSStringArray[j2];
                                    errorIndex++;
                                    sCOMSError.sCRCErrorFlag = true;
                                    errorLogWrite("Exception -> " + e.Message, COMSStringArray[j2]);
                                }
                                finally
                                {
                                    if (myPort.IsOpen)
                                    {
                                        myPort.Close();
                                    }
                                    Array.Clear(RXBuffer, 0, RXBuffer.Length);
                                    DataReceived = false;
                                }

                                // add a check here if said to stop then exit gracefully
                                if (_shouldStop == true)
                                {
                                    talkToDeviceEnable(true);   // re-enable button as we are stopping

                                    // disable, and hide the progress bar to reset it
                                    progressBarValue(0);

                                    return;
                                }

                                // Removes a port found on retry in the same way as the first pass,
                                // so later retry passes probe only ports that still fail.
                                if (sCOMSError.sCRCErrorFlag == false)
                                {
                                    if (COMSStringArray.Length > 0)
                                    {
                                        COMSStringArray[j2] = "DDDDDDD";
                                        Array.Sort(COMSStringArray, ns.StringLogicalComparer.Default);
                                        Array.Resize(ref COMSStringArray, COMSStringArray.Length - 1);
                                        j2--;
                                    }
                                    if (i > 0)
                                    {
                                        i--;
                                        j--;
                                    }
                                    Array.Sort(COMSStringArray, ns.StringLogicalComparer.Default);
                                    progressBarIncrement(3, Convert.ToInt32(progressValue));
                                }
                                else
                                {
                                    progressBarIncrement(1, Convert.ToInt32(progressValue));
                                }
                                sCOMSError.sCRCErrorFlag = false;
                                j2++;
                            }
                        }
                    }
                }
            }

            // Sets the bar to 10000 once both passes are done, just before the summary checks.
            progressBarValue(10000);

            // add a check here if said to stop then exit gracefully
            if (_shouldStop == true)
            {
                talkToDeviceEnable(true);   // re-enable button as we are stopping

                // disable, and hide the progress bar to reset it
                progressBarValue(0);

                return;
            }

            int j3;
            // copyErrorCOMsArray gets the entries of sErrorCOMsArray from the start up to the
            // first null. An entry nulled as a duplicate during retries ends the copy, and later
            // entries are not copied.
            Array.Clear(sCOMSError.copyErrorCOMsArray, 0, sCOMSError.copyErrorCOMsArray.Length);
            for (j3 = 0; sCOMSError.sErrorCOMsArray[j3] != null; j3++)
            {
                sCOMSError.copyErrorCOMsArray[j3] = sCOMSError.sErrorCOMsArray[j3];
            }
            isCorrupt = false;
            // Any copied name means at least one port failed at some point, in the first pass or
            // in a retry.
            foreach (string s in sCOMSError.copyErrorCOMsArray)
            {
                if (s != null)
                {
                    isCorrupt = true;
                }
            }

            // add a check here if said to stop then exit gracefully
            if (_shouldStop == true)
            {
                talkToDeviceEnable(true);   // re-enable button as we are stopping

                // disable, and hide the progress bar to reset it
                progressBarValue(0);

                return;
            }

            // The summary appears only when a failure was recorded. ESNReceived is raised only in
            // the first pass, so the choice between the two messages depends on first-pass results
            // alone.
            if (isCorrupt == true)
            {
                if (ESNReceived == 0)
                {
                    _ = MessageBox.Show("No connected SMARTONEs found\nplease confirm that at least one\nSMARTONE is connected and try again.", "Info"
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    _ = MessageBox.Show("If number of SMARTONEs connected\ndoes not match number of ESNs\nlisted, please try again.", "Info"
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Normal end: the bar is reset and the talk-to-device control re-enabled, as on every
            // early return.
            progressBarValue(0);
            talkToDeviceEnable(true);
        }

        /// <summary>
        /// Static, so it works on no form state. It appends one comma-separated line per call to a
        /// fixed log file.
        /// </summary>
        static void errorLogWrite(string Message, string COMS)
        {
            if (!File.Exists("C:/Taltevia/Files/Error.Log2"))
            {
                // Dispose closes the handle that File.Create returns, so the StreamWriter below
                // can open the new file.
                File.Create("C:/Taltevia/Files/Error.Log2").Dispose();
            }

            // The second argument, true, makes the writer append to the log, so earlier entries
            // are kept.
            using (StreamWriter logWriter = new StreamWriter("C:/Taltevia/Files/Error.Log2", true))
            {
                string lineEnd = logWriter.NewLine;
                // The fields are the short date in the current culture, the time as 24-hour HH:mm,
                // the message and the port name. The message and port text are written without
                // quoting.
                logWriter.Write(DateTime.Now.Date.ToShortDateString() + ",");
                logWriter.Write(DateTime.Now.ToLocalTime().ToString("HH:mm") + ",");
                logWriter.Write(Message + ",");
                logWriter.Write(COMS + lineEnd);
            }
        }

        /// <summary>
        /// Can be called from the worker thread running queryESN. It moves onto the UI thread first
        /// and then adds the row and refreshes the headers.
        /// </summary>
        private void listViewAdd(ListViewItem lvi)
        {
            if (this.firmwareESNListView.InvokeRequired)
            {
                SetListViewCallback d = new SetListViewCallback(listViewAdd);
                // Invoke is synchronous, so the calling thread waits until the UI thread has added
                // the row through this same method.
                this.Invoke(d, new object[] { lvi });
            }
            else
            {
                firmwareESNListView.Items.Add(lvi);
                // The ESN column header shows the running row count, for example "ESN - (3)" after
                // the third unit.
                ESNColumnHeader.Text = "ESN - (" + this.firmwareESNListView.Items.Count.ToString() + ")";
                // A width of -2 sizes a column to fit its header and contents, so the widths
                // follow each new row.
                ESNColumnHeader.Width = -2;

                COMSColumnHeader.Width = -2;

                TIFWVersionColumnHeader.Width = -2;

                firmwareESNListView.Refresh();
            }
        }
    }
}
