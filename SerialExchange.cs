using System;
using System.IO.Ports;
using System.Threading;

namespace SMARTONE
{
    /// <summary>
    /// One session with a unit on its serial port, opened the way queryESN opens one: 9600 8N1,
    /// DTR raised just before Open, 1.5 seconds for the unit to start, and the port closed in
    /// finally. Used by programmingGeminisForm and deviceTestingForm.
    /// </summary>
    internal static class SerialExchange
    {
        /// <summary>
        /// Opens portName, sends each request frame in turn and reads one reply frame for each.
        /// A reply is returned in a 50-byte buffer as the readers in the form receive it; the
        /// caller checks its CRC and the echo of the command. A timeout or a port that cannot be
        /// opened throws to the caller.
        /// </summary>
        /// <param name="portName">port of the unit, SubItems[2] of its list item</param>
        /// <param name="requests">whole frames, each sent as request[1] bytes</param>
        /// <param name="pauseBetween">milliseconds to wait before each request after the first</param>
        internal static byte[][] Exchange(string portName, byte[][] requests, int pauseBetween)
        {
            byte[][] replies = new byte[requests.Length][];

            using (SerialPort myPort = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One))
            {
                try
                {
                    // DTR is held low, then raised just before Open. This toggle is the signal
                    // the cable sees for each new session.
                    myPort.DtrEnable = false;
                    myPort.DtrEnable = true;
                    myPort.Open();

                    Thread.Sleep(1500); // need around 600ms to start working, so give it 1.5 seconds

                    for (int n = 0; n < requests.Length; n++)
                    {
                        if (n > 0)
                        {
                            Thread.Sleep(pauseBetween);
                        }
                        myPort.Write(requests[n], 0, requests[n][1]);
                        myPort.ReadTimeout = 3000;  // timeout after 3 seconds of silence waiting for the reply
                        replies[n] = readFrame(myPort);
                    }
                }
                finally
                {
                    // This next command clears our DTR Enable just in case
                    myPort.DtrEnable = false;
                    if (myPort.IsOpen)
                    {
                        myPort.Close();
                    }
                }
            }
            return replies;
        }

        /// <summary>
        /// Reads one frame a byte at a time. Bytes are dropped until the first byte of the buffer
        /// is 0xAA, which gives frame sync; the read stops when the length in byte 1 has arrived,
        /// or at once when that length announces more than 45 payload bytes.
        /// </summary>
        private static byte[] readFrame(SerialPort myPort)
        {
            byte[] RXBuffer = new byte[50];
            byte RXCounter = 0;
            int DataCount = 0;
            Boolean DataReceived = false;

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
                        DataReceived = true;
                    }
                    else if ((RXBuffer[1] > 0) && (RXCounter >= RXBuffer[1])) // Check if we are done reading data.
                    {
                        DataReceived = true;
                    }
                }
            }
            return RXBuffer;
        }
    }
}
