/*
 * Scans serial ports for attached units and lists each unit's ESN, four firmware version bytes and
 * port. queryESN_old chooses candidate ports: on Windows, the active ports that WMI reports with a
 * fixed USB vendor and product id; on Mono or when nothing matches, every port. It then polls each
 * port: it raises DTR, sends a 5-byte request, reads a reply framed by 0xAA and checks its length,
 * CRC and echoed command byte, and for an ESN in range sends a second request for the version
 * bytes. Ports that answer leave the work list and gain a list view row. Ports that fail are
 * gathered in sCOMSError and polled again for up to esnRetry rounds. The UI helpers use Invoke so
 * the scan can run on a worker thread, and every return from the scan re-enables the device
 * controls and zeroes the progress bar.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.IO;
using System.IO.Ports;

namespace SMARTONE
{
	public partial class geminiConfigToolForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Blocks its thread for at least four seconds per port polled, plus up to one second and
		/// the read timeouts, so three ports take over twelve seconds in the first pass. It shares
		/// the form fields RXBuffer, myESNVariable, _shouldStop and the four version fields with
		/// the rest of the form, and it writes the last three as it goes.
		/// </summary>
		private void queryESN_old()
		{

			// The second byte doubles as the byte count passed to Write, so all five bytes are
			// sent. The third byte, 0x01, is the command byte that a valid reply must echo at
			// RXBuffer[2].
			byte[] txBuffer = { 0xAA, 0x05, 0x01, 0x50, 0xD5 };
			// Same frame shape as txBuffer, with command byte 0x05. A reply that echoes 0x05
			// supplies the four version bytes at RXBuffer[3] to RXBuffer[6].
			byte[] uid64Buffer = { 0xAA, 0x05, 0x05, 0x74, 0x93 };

			// Counts WMI matches while the list is filled, is then reused as a non-null count, and
			// later serves as a fill index for the retry list.
			int myIndex = 0;
            int comPortsLength = SerialPort.GetPortNames().Length;
            // The array has one slot per port Windows lists, so it can hold that many WMI matches.
            // A further match would throw IndexOutOfRangeException, which the catch below turns
            // into useAllPorts.
            string[] thisCOMSArray = new string[comPortsLength];
            int comBaudRate = 115200;            

            // On Mono the WMI block is skipped entirely, so useAllPorts stays true and every
            // listed port is polled.
            bool useAllPorts = IsRunningOnMono();
            // With no serial ports at all the scan shows an error box, restores the controls and
            // stops before any port is touched.
            if (thisCOMSArray.Length <= 0)
            {
                MessageBox.Show("Windows is not registering any SMARTONE Configuration Cables", "Error");
                talkToDeviceEnable(true);
                progressBarValue(0);
                return;
            }

            if (!IsRunningOnMono()){
                try
            {
                // Each MSSerial_PortName object carries InstanceName, Active and PortName. A
                // missing property makes ToString throw, which also ends in the fallback to all
                // ports.
                ManagementObjectSearcher comPortSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSSerial_PortName");
                foreach (ManagementObject comPort in comPortSearcher.Get())
                {
                    string comPortInstanceName = comPort["InstanceName"].ToString();
                    string comPortActive = comPort["Active"].ToString();

                    // Only ports that are both active and carry the vendor/product pair in their
                    // instance name are kept. For example, an active instance containing that pair
                    // with PortName "COM4" adds "COM4" at slot myIndex.
                    if (comPortInstanceName.Contains("Vid_067b&Pid_2303") && comPortActive.Contains("True"))
                    {
                        thisCOMSArray[myIndex] = comPort["PortName"].ToString();
                        myIndex++;                        
                    }
                }

                // When the WMI query matches nothing, useAllPorts is set and the code falls back to
                // every port Windows lists.
                if (myIndex != 0)
                {
                    myIndex = 0;
                    // Recounts the filled slots so that myIndex holds the number of real names
                    // before the resize.
                    Array.ForEach(thisCOMSArray, t =>
                    {
                        if (t != null)
                            myIndex++;
                    });
                    // The sort and resize assume StringLogicalComparer places the null slots at
                    // the end. Resize then keeps the first myIndex entries, the non-null names;
                    // with three ports and one cable that keeps the one cable.
                    Array.Sort(thisCOMSArray, ns.StringLogicalComparer.Default);
                    if (myIndex > 0)
                        Array.Resize(ref thisCOMSArray, myIndex);
                }
                else
                    useAllPorts = true;
            }
            catch
            {
                // Any WMI failure, such as an unsupported namespace or a null property, makes the
                // scan fall back to every listed port instead of aborting.
                useAllPorts = true;
            }
            }

			// A fresh list is taken here, so the filtered WMI names replace it only when
			// useAllPorts is still false.
			string[] thisPortName = SerialPort.GetPortNames();

			if (!useAllPorts)
            {
	            // Shrinks the list to the WMI count and overwrites it, so only matching cable
	            // ports are polled.
	            Array.Resize(ref thisPortName, thisCOMSArray.Length);
				Array.Copy(thisCOMSArray, thisPortName, thisCOMSArray.Length);
            }

            // A single port needs no sort. An empty list returns quietly, with no message box,
            // unlike the check at the top.
            if (thisPortName.Length > 1)
				Array.Sort(thisPortName, ns.StringLogicalComparer.Default);
			else if (thisPortName.Length == 0)
			{
                talkToDeviceEnable(true);
                progressBarValue(0);
                return;
			}

            int i;
			int errorI;
            // After sorting, any duplicate names sit next to each other. Each repeat is
            // overwritten with a marker and counted: COM3, COM3, COM5 becomes COM3, marker, COM5
            // with errorI 1.
            for (i = 0, errorI = 0; i < thisPortName.Length; i++)
			{
				if (i > 0 && thisPortName[i] == thisPortName[i - 1])
				{
					thisPortName[i] = "DDDDDD";
					errorI++;
				}
			}
			// Sorting and then cutting errorI entries from the end keeps COM3 and COM5 from the
			// example. This relies on the comparer ordering the marker after the real port names.
			if (errorI > 0)
			{
				Array.Sort(thisPortName, ns.StringLogicalComparer.Default);
                Array.Resize(ref thisPortName, thisPortName.Length - errorI);
			}

            // Running index into sCOMSError.sErrorCOMsArray. It is never reset, so failures from
            // the first pass and from all retry rounds are appended one after another.
            byte errorIndex = 0;
			sCOMSError.setArraySize(thisPortName.Length);

            // Stop requests are checked between every costly step; each check restores the
            // controls and zeroes the progress bar before returning.
            if (_shouldStop)
            {
                talkToDeviceEnable(true);
                progressBarValue(0);
                return;
            }

            int cp, portIndex;
            bool getUIDflag = false;
            portIndex = 0;
            uint myESN = 0;
            byte bytesReceived = 0;
            int dataLength = 0;
            Boolean isCorrupt;

            int portCount = thisPortName.Length;

            sCOMSError.Clear();
            sCOMSError.setArraySize(portCount);
            errorIndex = 0;
            // Passed as the divisor to progressBarIncrement and fixed for the whole scan. Four
            // ports give 12, and so a step of Maximum/12 per failed port.
            decimal progressScale = (decimal)(3*portCount);
            decimal totalPercent = progressScale;

            // Send UID64 requests, denote next port with "DDDDDDD" once it has been checked.
            using (SerialPort thisCOMPORT = new SerialPort(thisPortName[portIndex], comBaudRate, Parity.None, 8, StopBits.One))
            {
                    // portIndex indexes thisPortName and is kept separate from cp. After a
                    // success the answered port is removed, so portIndex steps back one and the
                    // same index then points to the next port.
                    for (cp = 0; cp < portCount; cp++)
                    {

                        // This flag is the only per-port success signal. Every check below sets it
                        // on failure, and the removal step after the try reads it.
                        sCOMSError.sCRCErrorFlag = false;

                        try
                        {
                            // SerialPort refuses a PortName change while open, throwing
                            // InvalidOperationException, so the port is closed before it is
                            // retargeted.
                            if (thisCOMPORT.IsOpen) thisCOMPORT.Close();
                            // DTR is dropped here and enabled again just before Open, so each port
                            // opens with DTR asserted. The code then waits four seconds before it
                            // writes the request.
                            thisCOMPORT.DtrEnable = false;
                            if (portIndex < thisPortName.Length)
                            {
                                thisCOMPORT.PortName = thisPortName[portIndex];
                                if (_shouldStop)
                                {
                                    talkToDeviceEnable(true);
                                    progressBarValue(0);
                                    return;
                                }
                                thisCOMPORT.DtrEnable = true;
                                thisCOMPORT.Open();
                                Thread.Sleep(4000);
                                bytesReceived = 0;
                                thisCOMPORT.Write(txBuffer, 0, txBuffer[1]);
                                // The timeout is in place before the first Read. A silent port
                                // makes Read throw TimeoutException after 3000 ms, and the catch
                                // records that port as failed.
                                thisCOMPORT.ReadTimeout = 3000;
                                // Reads one byte at a time until a frame is complete. For a reply
                                // AA 09 01 ..., the second byte sets dataLength to 4 and the loop
                                // ends when bytesReceived reaches 9. A length byte above 50 makes
                                // dataLength exceed 45, which ends the loop early and leaves a
                                // frame that the 0x09 check below rejects.
                                while (getUIDflag == false)
                                {
                                    // bytesReceived is post-incremented, so each byte lands at the
                                    // next index and the count then includes it.
                                    thisCOMPORT.Read(RXBuffer, bytesReceived++, 1);
                                    // Any byte read while RXBuffer[0] is not 0xAA resets the
                                    // count, so leading noise is dropped byte by byte until a
                                    // header byte arrives at index 0.
                                    if (RXBuffer[0] != 0xAA)
                                    {
                                        bytesReceived = 0;
                                    }
                                    else
                                    {
                                        if (bytesReceived >= 2)
                                        {
                                            if (bytesReceived == 2)
                                                dataLength = RXBuffer[1] - 5;
                                            if (dataLength > 45)
                                            {
                                                bytesReceived = 0;
                                                getUIDflag = true;
                                            }
                                            else
                                            {
                                                if (RXBuffer[1] > 0)
                                                {
                                                    if (bytesReceived >= RXBuffer[1])
                                                    {
                                                        bytesReceived = 0;
                                                        getUIDflag = true;
                                                    }
                                                }
                                            }

                                        }

                                    }
                                }

                                // Checks run in order: a 9-byte frame, a passing CRC, and an
                                // echoed command byte that matches the request. Each failure logs
                                // its own message and adds this port to the error list.
                                if (RXBuffer[1] == 0x09)
                                {
                                    // Check16CRC is given the whole receive buffer, not only the
                                    // received bytes.
                                    if (CRCFunctions.Check16CRC(RXBuffer))
                                    {

                                        if (RXBuffer[2] != txBuffer[2])
                                        {
                                            sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                            sCOMSError.sCRCErrorFlag = true;
                                            errorLogWrite("Response Error -> 0x" + txBuffer[2].ToString("X"), thisPortName[portIndex]);
                                        }
                                    }
                                    else
                                    {
                                        sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                        sCOMSError.sCRCErrorFlag = true;
                                        errorLogWrite("CRC Error -> 0x" + txBuffer[2].ToString("X"), thisPortName[portIndex]);
                                    }

                                }
                                else
                                {
                                    sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                    sCOMSError.sCRCErrorFlag = true;
                                    errorLogWrite("Command Error -> 0x" + txBuffer[2].ToString("X"), thisPortName[portIndex]);
                                }

                                if (_shouldStop)
                                {
                                    talkToDeviceEnable(true);
                                    progressBarValue(0);
                                    return;
                                }

                                // Reached only with a frame that passed all three checks.
                                if (sCOMSError.sCRCErrorFlag == false)
                                {
                                    // The four bytes are read big-endian: 00 12 34 56 gives
                                    // 0x00123456, which is 1193046. A first byte of 0x80 or more
                                    // makes the int sum negative, Convert.ToUInt32 throws
                                    // OverflowException, and the catch records the port.
                                    myESN = Convert.ToUInt32((RXBuffer[3] << 24) + (RXBuffer[4] << 16) + (RXBuffer[5] << 8) + RXBuffer[6]);
                                    // Cleared so that the second reply is read into zeros and none
                                    // of the ESN frame is left behind.
                                    Array.Clear(RXBuffer, 0, RXBuffer.Length);
                                    // Zero is rejected, and 536870911 is 0x1FFFFFFF, so only ESNs
                                    // that fit in 29 bits pass.
                                    if (myESN > 0 && myESN <= 536870911)
                                    {
                                        // Kept in a form field because the list view row below
                                        // reads it after this block.
                                        myESNVariable = myESN;
                                        getUIDflag = false;
                                        Thread.Sleep(1000);
                                        thisCOMPORT.ReadTimeout = 3000;
                                        bytesReceived = 0;
                                        // Second request, command 0x05, also five bytes long. It
                                        // is sent only after a valid ESN and a one-second pause.
                                        thisCOMPORT.Write(uid64Buffer, 0, uid64Buffer[1]);
                                        // Same byte-by-byte framing loop as for the first reply.
                                        while (getUIDflag == false)
                                        {
                                            thisCOMPORT.Read(RXBuffer, bytesReceived++, 1);
                                            if (RXBuffer[0] != 0xAA)
                                            {
                                                bytesReceived = 0;
                                            }
                                            else
                                            {
                                                if (bytesReceived >= 2)
                                                {
                                                    if (bytesReceived == 2)
                                                        dataLength = RXBuffer[1] - 5;
                                                    if (dataLength > 45)
                                                    {
                                                        bytesReceived = 0;
                                                        getUIDflag = true;
                                                    }
                                                    else
                                                    {
                                                        if (RXBuffer[1] > 0)
                                                        {
                                                            if (bytesReceived >= RXBuffer[1])
                                                            {
                                                                bytesReceived = 0;
                                                                getUIDflag = true;
                                                            }
                                                        }
                                                    }

                                                }

                                            }
                                        }

                                        // The same three checks as the first reply, but compared
                                        // with command byte 0x05.
                                        if (RXBuffer[1] == 0x09)
                                        {
                                            if (CRCFunctions.Check16CRC(RXBuffer))
                                            {

                                                if (RXBuffer[2] != uid64Buffer[2])
                                                {
                                                    sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                                    sCOMSError.sCRCErrorFlag = true;
                                                    errorLogWrite("Response Error -> 0x" + uid64Buffer[2].ToString("X"), thisPortName[portIndex]);
                                                }
                                                else
                                                {
                                                    // The version fields are updated only when bytes 3
                                                    // and 5 are nonzero. Otherwise they keep the values
                                                    // from the previous unit, and the row below shows
                                                    // those.
                                                    if (RXBuffer[3] != 0 && RXBuffer[5] != 0)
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
                                                sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                                sCOMSError.sCRCErrorFlag = true;
                                                errorLogWrite("CRC Error -> 0x" + uid64Buffer[2].ToString("X"), thisPortName[portIndex]);
                                            }

                                        }
                                        else
                                        {
                                            sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                            sCOMSError.sCRCErrorFlag = true;
                                            errorLogWrite("Command Error -> 0x" + uid64Buffer[2].ToString("X"), thisPortName[portIndex]);
                                        }

                                    }
                                    else
                                    {
                                        // An ESN outside the range counts as a failure, so the
                                        // port stays in the work list and later goes to the retry
                                        // list.
                                        sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                        sCOMSError.sCRCErrorFlag = true;
                                        errorLogWrite("ESN Invalid Error -> 0x" + txBuffer[2].ToString("X"), thisPortName[portIndex]);
                                    }



                                    // A short pause and a cleared buffer before the port is closed
                                    // in finally. getUIDflag is reset so the next read loop runs.
                                    Thread.Sleep(100);

                                    Array.Clear(RXBuffer, 0, RXBuffer.Length);

                                    getUIDflag = false;

                                }
                                if (sCOMSError.sCRCErrorFlag == false)
                                {

                                    // Columns are the ESN, the four version numbers joined with no
                                    // separator and the port name. Versions 2, 1, 3, 0 show as
                                    // "2130", and 10, 2 joined show as "102".
                                    ListViewItem lvi = new ListViewItem(new string[] { myESNVariable.ToString(), TI_FW_Ver_Major.ToString() + TI_FW_Ver_Minor.ToString() + ARM_FW_Ver_Major.ToString() + ARM_FW_Ver_Minor.ToString(), thisCOMPORT.PortName });
                                    listViewAdd(lvi);
                                    totalPercent -= 3;
                                    if (totalPercent <= 0)
                                        totalPercent = 1;
                                    // progressBarIncrement divides by its first argument, so a
                                    // success moves the bar a third as far as a failure. With
                                    // Maximum 10000 and four ports, that is 277 against 833.
                                    progressBarIncrement(3, Convert.ToInt32(progressScale));
                                }
                                else
                                {
                                    progressBarIncrement(1, Convert.ToInt32(progressScale));
                                }

                            }
                        }
                        catch (Exception ee)
                        {
                            // Timeouts, ports already in use, I/O errors and the ESN overflow all
                            // end here. The port is recorded as failed and the bar still advances
                            // one failure step.
                            sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                            sCOMSError.sCRCErrorFlag = true;
                            errorLogWrite("Exception -> " + ee.Message, thisPortName[portIndex]);
                            progressBarIncrement(1, Convert.ToInt32(progressScale));
                        }
                        finally
                        {
                            // Runs on every path, including the early stop return inside the try,
                            // so a port is never left open with DTR asserted.
                            thisCOMPORT.DtrEnable = false;
                            if(thisCOMPORT.IsOpen)
                                thisCOMPORT.Close();
                            Array.Clear(RXBuffer, 0, RXBuffer.Length);
                            getUIDflag = false;
                        }

                        if (_shouldStop)
                        {
                            talkToDeviceEnable(true);
                            progressBarValue(0);
                            return;
                        }

						// Only a port that answered leaves the work list; failed ports stay and
						// later feed the retry list.
						if (sCOMSError.sCRCErrorFlag == false)
                        {
                            if (thisPortName.Length > 0)
                            {
                                    // Example: COM3, COM4, COM5 with COM3 answering at portIndex
                                    // 0. The marker sorts last, the resize leaves COM4, COM5, and
                                    // portIndex goes to -1 and then back to 0, which now names
                                    // COM4.
                                    thisPortName[portIndex] = "DDDDDDD";
                                    Array.Sort(thisPortName, ns.StringLogicalComparer.Default);
								Array.Resize(ref thisPortName, thisPortName.Length - 1);
								portIndex--;
                            }

                            // Because the array shrank, the loop bound portCount shrinks too and cp steps
                            // back, so every remaining port is still visited once.
                            if (cp > 0)
                            {
                                cp--;
                                portCount--;
                            }
                        }

                        // Cleared so that the next port starts without a leftover error, then the
                        // loop moves on to the next position.
                        sCOMSError.sCRCErrorFlag = false;
                        portIndex++;

                    }
            }

				// Clear array used to compare...
                isCorrupt = false;
				// thisPortName is reused as the retry list. It keeps its length, the failed ports
				// are copied to its front in the order they failed, and the remaining slots stay
				// null.
				Array.Clear(thisPortName, 0, thisPortName.Length);
				myIndex = 0;
				// isCorrupt becomes true as soon as any failure was recorded in the first pass.
				foreach (string pName in sCOMSError.sErrorCOMsArray)
				{
					if (pName != null) 
					{
						thisPortName[myIndex] = pName;
                        isCorrupt = true; 
						myIndex++;
					}
				}

                // Set to new size
                sCOMSError.setArraySize(thisPortName.Length);

                // Sorts the failed names together with the null slots, so the retry order follows
                // the comparer.
                Array.Sort(thisPortName, ns.StringLogicalComparer.Default);

                if (_shouldStop)
                {
                    talkToDeviceEnable(true);
                    progressBarValue(0);
                    return;
                }


                if (isCorrupt == true)
                {

                    isCorrupt = false;

                    // esnRetry sets how many extra rounds are run; with zero or less, failed ports
                    // are never polled again.
                    for (int z = 0; z < esnRetry; z++)
                    {

                        if (_shouldStop)
                        {
                            talkToDeviceEnable(true);
                            progressBarValue(0);
                            return;
                        }

                        // Only consecutive equal entries are nulled. The same port recorded twice
                        // with another port in between keeps both entries.
                        for (i = 0; i < sCOMSError.sErrorCOMsArray.Length; i++)
                        {
                            if (i > 0 && sCOMSError.sErrorCOMsArray[i] == sCOMSError.sErrorCOMsArray[i - 1])
                            {
                                sCOMSError.sErrorCOMsArray[i] = null;
                            }
                        }

                        if (thisPortName.Length > 0)
                        {

                            Thread.Sleep(500);

                            // Per-port state is reset for the round, but errorIndex is not, so new
                            // failures are appended after all earlier ones.
                            cp = 0;
                            portIndex = 0; myESN = 0; bytesReceived = 0; dataLength = 0; getUIDflag = false;

                            // retryPortCount is this round's loop bound. It shrinks along with thisPortName
                            // whenever a port answers.
                            int retryPortCount = thisPortName.Length;
                            // A new port object is made for each round and disposed when the round
                            // ends.
                            using (SerialPort thisCOMPORT = new SerialPort(thisPortName[portIndex], comBaudRate, Parity.None, 8, StopBits.One))
                            {
                                for (cp = 0; cp < retryPortCount; cp++)
                                {

                                    thisCOMPORT.DtrEnable = false;

                                    sCOMSError.sCRCErrorFlag = false;

                                    try
                                    {

                                        if (!thisCOMPORT.IsOpen)
                                            thisCOMPORT.Close();

                                        // An index past the shrunken list counts as a failure
                                        // without being logged or added to the error list.
                                        if (thisPortName.Length > 0 && portIndex < thisPortName.Length)
                                        {
                                            thisCOMPORT.PortName = thisPortName[portIndex];
                                            if (_shouldStop)
                                            {
                                                talkToDeviceEnable(true);
                                                progressBarValue(0);
                                                return;
                                            }
                                            // Same sequence as the first pass: DTR on, open, a
                                            // four-second wait, a 5-byte request and a 3000 ms
                                            // read timeout.
                                            thisCOMPORT.DtrEnable = true;
                                            thisCOMPORT.Open();
                                            Thread.Sleep(4000);
                                            bytesReceived = 0;
                                            thisCOMPORT.Write(txBuffer, 0, txBuffer[1]);
                                            thisCOMPORT.ReadTimeout = 3000;

                                            // Same framing rules as the first pass: resync on 0xAA
                                            // and stop once the length from the second byte is
                                            // reached.
                                            while (getUIDflag == false)
                                            {
                                                thisCOMPORT.Read(RXBuffer, bytesReceived++, 1);
                                                if (RXBuffer[0] != 0xAA)
                                                {
                                                    bytesReceived = 0;
                                                }
                                                else
                                                {
                                                    if (bytesReceived >= 2)
                                                    {
                                                        if (bytesReceived == 2)
                                                            dataLength = RXBuffer[1] - 5;
                                                        if (dataLength > 45)
                                                        {
                                                            bytesReceived = 0;
                                                            getUIDflag = true;
                                                        }
                                                        else
                                                        {
                                                            if (RXBuffer[1] > 0)
                                                            {
                                                                if (bytesReceived >= RXBuffer[1])
                                                                {
                                                                    bytesReceived = 0;
                                                                    getUIDflag = true;
                                                                }
                                                            }
                                                        }

                                                    }

                                                }
                                            }

                                            // Same checks as the first pass, but the log messages
                                            // here carry the received command byte RXBuffer[2],
                                            // not the one that was sent.
                                            if (RXBuffer[1] == 0x09)
                                            {
                                                if (CRCFunctions.Check16CRC(RXBuffer))
                                                {
                                                    if (RXBuffer[2] != txBuffer[2])
                                                    {
                                                        sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                                        sCOMSError.sCRCErrorFlag = true;
                                                        errorLogWrite("Response Error -> 0x" + RXBuffer[2].ToString("X"), thisPortName[portIndex]);
                                                    }
                                                }
                                                else
                                                {
                                                    sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                                    sCOMSError.sCRCErrorFlag = true;
                                                    errorLogWrite("CRC Error -> 0x" + RXBuffer[2].ToString("X"), thisPortName[portIndex]);
                                                }
                                            }
                                            else
                                            {
                                                sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                                errorLogWrite("Command Error -> 0x" + RXBuffer[2].ToString("X"), thisPortName[portIndex]);
                                                sCOMSError.sCRCErrorFlag = true;
                                            }

                                            if (_shouldStop)
                                            {
                                                talkToDeviceEnable(true);
                                                progressBarValue(0);
                                                return;
                                            }

                                            if (sCOMSError.sCRCErrorFlag == false)
                                            {

                                                   // Same big-endian decode, with the same
                                                   // OverflowException path for a first byte of 0x80 or
                                                   // more.
                                                   myESN = Convert.ToUInt32((RXBuffer[3] << 24) + (RXBuffer[4] << 16) + (RXBuffer[5] << 8) + RXBuffer[6]);
                                                Array.Clear(RXBuffer, 0, RXBuffer.Length);
                                                // Same ESN range check as the first pass: 1 to
                                                // 0x1FFFFFFF.
                                                if (myESN > 0 && myESN <= 536870911)
                                                {
                                                    myESNVariable = myESN;
                                                    getUIDflag = false;
                                                    Thread.Sleep(1000);
                                                    thisCOMPORT.ReadTimeout = 3000;
                                                    bytesReceived = 0;
                                                    thisCOMPORT.Write(uid64Buffer, 0, uid64Buffer[1]);

                                                    while (getUIDflag == false)
                                                    {
                                                        thisCOMPORT.Read(RXBuffer, bytesReceived++, 1);
                                                        if (RXBuffer[0] != 0xAA)
                                                        {
                                                            bytesReceived = 0;
                                                        }
                                                        else
                                                        {
                                                            if (bytesReceived >= 2)
                                                            {
                                                                if (bytesReceived == 2)
                                                                    dataLength = RXBuffer[1] - 5;
                                                                if (dataLength > 45)
                                                                {
                                                                    bytesReceived = 0;
                                                                    getUIDflag = true;
                                                                }
                                                                else
                                                                {
                                                                    if (RXBuffer[1] > 0)
                                                                    {
                                                                        if (bytesReceived >= RXBuffer[1])
                                                                        {
                                                                            bytesReceived = 0;
                                                                            getUIDflag = true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Second reply for this port, held to the same
                                                    // length, CRC and echo checks against command 0x05.
                                                    if (RXBuffer[1] == 0x09)
                                                    {
                                                        if (CRCFunctions.Check16CRC(RXBuffer))
                                                        {
                                                            if (RXBuffer[2] != uid64Buffer[2])
                                                            {
                                                                sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                                                sCOMSError.sCRCErrorFlag = true;
                                                                errorLogWrite("Response Error -> 0x" + RXBuffer[2].ToString("X"), thisPortName[portIndex]);
                                                            }
                                                            else
                                                            {
                                                                // As in the first pass, the versions change only
                                                                // when bytes 3 and 5 are nonzero.
                                                                if (RXBuffer[3] != 0 && RXBuffer[5] != 0)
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
                                                            sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                                            sCOMSError.sCRCErrorFlag = true;

                                                            errorLogWrite("CRC Error -> 0x" + RXBuffer[2].ToString("X"), thisPortName[portIndex]);

                                                        }
                                                    }
                                                    else
                                                    {
                                                        sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                                        sCOMSError.sCRCErrorFlag = true;
                                                        errorLogWrite("Command Error -> 0x" + RXBuffer[2].ToString("X"), thisPortName[portIndex]);

                                                    }

                                                }
                                                else
                                                {
                                                    sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                                    sCOMSError.sCRCErrorFlag = true;
                                                    errorLogWrite("ESN Invalid Error -> 0x" + RXBuffer[2].ToString("X"), thisPortName[portIndex]);
                                                }

                                                Thread.Sleep(100);

                                                Array.Clear(RXBuffer, 0, RXBuffer.Length);

                                                getUIDflag = false;

                                            }

                                            // A port that answers in a retry round is listed just
                                            // like one found in the first pass.
                                            if (sCOMSError.sCRCErrorFlag == false)
                                            {

                                                    ListViewItem lvi = new ListViewItem(new string[] { myESNVariable.ToString(), TI_FW_Ver_Major.ToString() + TI_FW_Ver_Minor.ToString() + ARM_FW_Ver_Major.ToString() + ARM_FW_Ver_Minor.ToString(), thisCOMPORT.PortName });
                                                    listViewAdd(lvi);
                                                    totalPercent -= 3;
                                                    if (totalPercent <= 0)
                                                        totalPercent = 1;
                                                }

                                            // This step is taken for every port that reached this
                                            // point, so it comes on top of the step taken after
                                            // the try.
                                            progressBarIncrement(1, Convert.ToInt32(progressScale));

                                        }
                                        else
                                        {
                                            // Marks this position as failed so that it is not
                                            // removed; it adds no entry to the error list.
                                            sCOMSError.sCRCErrorFlag = true;
                                        }
                                    }
                                    catch (Exception ee)
                                    {
                                        // Same handling as the first pass, except that the bar is
                                        // advanced after the try rather than here.
                                        sCOMSError.sErrorCOMsArray[errorIndex++] = thisPortName[portIndex];
                                        sCOMSError.sCRCErrorFlag = true;
                                        errorLogWrite("Exception -> " + ee.Message, thisPortName[portIndex]);
                                    }
                                    finally
                                    {
                                        if (thisCOMPORT.IsOpen)
                                            thisCOMPORT.Close();
                                        Array.Clear(RXBuffer, 0, RXBuffer.Length);
                                        getUIDflag = false;
                                    }

                                    if (_shouldStop)
                                    {
                                        talkToDeviceEnable(true);
                                        progressBarValue(0);
                                        return;
                                    }

                                    // Same removal as the first pass, with retryPortCount
                                    // shrinking so that the round does not run past the shorter
                                    // list.
                                    if (sCOMSError.sCRCErrorFlag == false)
                                    {
                                        if (thisPortName.Length > 0)
                                        {
                                            thisPortName[portIndex] = "DDDDDDD";
                                            Array.Sort(thisPortName, ns.StringLogicalComparer.Default);
                                        Array.Resize(ref thisPortName, thisPortName.Length - 1);
											portIndex--;
                                        }
										if (cp > 0)
										{
											cp--;
											retryPortCount--;
										}

                                        // Sorts once more after the resize, so the next position
                                        // follows the comparer's order.
                                        Array.Sort(thisPortName, ns.StringLogicalComparer.Default);

                                        progressBarIncrement(3, Convert.ToInt32(progressScale));
                                    }
                                    else
                                    {
                                        progressBarIncrement(1, Convert.ToInt32(progressScale));
                                    }
                                    // Reset so the next position starts clean, then the loop
                                    // advances to it.
                                    sCOMSError.sCRCErrorFlag = false;
                                    portIndex++;
                                }
                            }
                        }
                    }

                }

                    // Fills the bar once all rounds are done. ProgressBar rejects a Value outside
                    // its range, so this needs Maximum of at least 10000.
                    progressBarValue(10000);

                    if (_shouldStop)
                    {
                        talkToDeviceEnable(true);
                        progressBarValue(0);
                        return;
                    }

                    // Check for corrupted ESNs		
                    Array.Clear(sCOMSError.copyErrorCOMsArray, 0, sCOMSError.copyErrorCOMsArray.Length);
                    // Copies entries only up to the first null, so entries that follow a nulled
                    // duplicate are not carried into the copy.
                    for (myIndex = 0; sCOMSError.sErrorCOMsArray[myIndex] != null; myIndex++)
						sCOMSError.copyErrorCOMsArray[myIndex] = sCOMSError.sErrorCOMsArray[myIndex];

                    isCorrupt = false;

                    // Any copied entry counts. A port that failed once and answered in a later
                    // round is still in the error list, because entries are only ever nulled as
                    // duplicates.
                    foreach (string sortString in sCOMSError.copyErrorCOMsArray)
                    {
                        if (sortString != null)
                        {
                            isCorrupt = true;
                        }
                    }

                    if (_shouldStop)
                    {
                        talkToDeviceEnable(true);
                        progressBarValue(0);
                        return;
                    }

                    // Shown when any failure was recorded during the scan, even if every port was
                    // listed in the end.
                    if (isCorrupt == true)
                        MessageBox.Show("If number of SMARTONEs connected\ndoes not match number of ESNs\nlisted, please try again.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				// Set progress back to 0...
				progressBarValue(0);
                // The scan's normal exit also resets the bar and re-enables the controls, matching
                // every early return.
                talkToDeviceEnable(true);

		}

		/// <summary>
		/// Appends one comma-separated line per call to a fixed log path: the date in the current
		/// culture's short format, the 24-hour time, the message and the port. An example is
		/// "&lt;date&gt;,14:05,CRC Error -&gt; 0x1,COM4". The directory must already exist,
		/// otherwise File.Create throws DirectoryNotFoundException to the caller.
		/// </summary>
		private static void errorLogWrite_old(String Message, String COMS)
		{
			if (File.Exists("C:/Taltevia/Files/Error.Log") == false)
			{
				// File.Create returns an open stream. It is closed at once so that the
				// StreamWriter below can open the same file.
				File.Create("C:/Taltevia/Files/Error.Log").Close();
			}

			// The second argument true opens the file for appending, so earlier entries are kept.
			using (StreamWriter logFile = new StreamWriter("C:/Taltevia/Files/Error.Log", true))
			{
				String lineEnd = logFile.NewLine;
				logFile.Write(DateTime.Now.Date.ToShortDateString() + ",");
				// Minutes are the finest unit logged, so failures within the same minute share one
				// time stamp.
				logFile.Write(System.DateTime.Now.ToLocalTime().ToString("HH:mm") + ",");
				logFile.Write(Message + ",");
				logFile.Write(COMS + lineEnd);
			}

		}

		/// <summary>
		/// Its signature matches listViewAdd, so a method of that shape can be queued onto the UI
		/// thread.
		/// </summary>
		delegate void SetListViewCallback(ListViewItem lvi);
        /// <summary>
        /// Adds one row to the ESN list view and refreshes the header count and column widths.
        /// Calls from a worker thread are passed to the UI thread.
        /// </summary>
        private void listViewAdd_old(ListViewItem lvi)
        {
            if (this.firmwareESNListView.InvokeRequired == true)
            {
                // The callback wraps listViewAdd, not this method. Invoke blocks the worker until
                // the UI thread has run it.
                SetListViewCallback sc = new SetListViewCallback(listViewAdd);
                this.Invoke(sc, new object[] { lvi });
            }
            else
            {
                firmwareESNListView.Items.Add(lvi);
				// The header shows the running row count; three rows give "ESN - (3)".
				ESNColumnHeader.Text = "ESN - (" + firmwareESNListView.Items.Count.ToString() + ")";
				// A width of -2 sizes each column to fit both its header text and its widest item.
				ESNColumnHeader.Width = -2;
				COMSColumnHeader.Width = -2;
				TIFWVersionColumnHeader.Width = -2;
                firmwareESNListView.Refresh();
            }
        }

        delegate void SetIntCallback2(int myInt, int myDivisor);
        /// <summary>
        /// Advances the bar by Maximum / myDivisor / myInt with integer division. With Maximum
        /// 10000 and divisor 12, myInt 1 adds 833 and myInt 3 adds 277. A zero in either argument
        /// throws DivideByZeroException; queryESN_old always passes at least 3 as the divisor and 1
        /// or 3 as myInt. Increment stops at Maximum.
        /// </summary>
        private void progressBarIncrement(int myInt, int myDivisor)
        {
            if (this.progressBar1.InvokeRequired == true)
            {
                // Re-enters this method on the UI thread through Invoke, passing the same two
                // arguments.
                SetIntCallback2 sic = new SetIntCallback2(progressBarIncrement);
                this.Invoke(sic, new object[] { myInt, myDivisor });
            }
            else
            {
                // Dividing by myInt makes a larger myInt give a smaller step.
                int thisPercent = this.progressBar1.Maximum / myDivisor / myInt;
                progressBar1.Increment(thisPercent);
            }
        }

        delegate void SetIntCallback(int myInt);
        /// <summary>
        /// Sets the bar directly, used to reset it to 0 and to fill it at the end of a scan. The
        /// value must lie within Minimum and Maximum, or the setter throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void progressBarValue(int myInt)
        {
            if (this.progressBar1.InvokeRequired == true)
            {
                // Same Invoke pattern as the other helpers, so a worker thread never touches the
                // control directly.
                SetIntCallback sic = new SetIntCallback(progressBarValue);
                this.Invoke(sic, new object[]{ myInt });
            }
            else
            {
                progressBar1.Value = myInt;
            }
        }

    }
}
