using System;

namespace SMARTONE
{
    /// <summary>
    /// The ports that failed while the ESNs are polled (queryESN) or the vibration sensor is
    /// tested, shared by the main form and vibSensorTestingForm. Failures are written at an index
    /// that only counts up: once in the first pass and once in each retry pass for every port
    /// that does not answer. The list is then read up to its first null entry.
    /// </summary>
    public static class sCOMSError
    {
        // The vibration test counts its failures in a byte, so it writes index 255 at most; the
        // arrays never have fewer slots than that.
        private const int minimumSize = 256;
        // The first pass and the two retry passes (esnRetry 2) can each record a port once; one
        // more slot stays null to end the list.
        private const int slotsPerPort = 3;

        public static bool sCRCErrorFlag;           // set when the port in hand has failed
        public static string[] sErrorCOMsArray;     // names of the ports that failed
        public static string[] copyErrorCOMsArray;  // copy of sErrorCOMsArray up to its first null
        public static string[] sErrorArray;         // error text for each entry of sErrorCOMsArray

        /// <summary>
        /// Creates the arrays, empty; the form calls this once when it is constructed.
        /// </summary>
        public static void InstantiateArrays()
        {
            sErrorCOMsArray = new string[minimumSize];
            copyErrorCOMsArray = new string[minimumSize];
            sErrorArray = new string[minimumSize];
            sCRCErrorFlag = false;
        }

        /// <summary>
        /// Makes room for the failures of n ports. The arrays grow when they are too small and
        /// keep what they hold; they never shrink.
        /// </summary>
        public static void setArraySize(int n)
        {
            int size = n * slotsPerPort + 1;
            if (sErrorCOMsArray.Length < size)
            {
                Array.Resize(ref sErrorCOMsArray, size);
                Array.Resize(ref copyErrorCOMsArray, size);
                Array.Resize(ref sErrorArray, size);
            }
        }

        /// <summary>
        /// Empties the failure list before a new polling pass or test.
        /// </summary>
        public static void Clear()
        {
            Array.Clear(sErrorCOMsArray, 0, sErrorCOMsArray.Length);
            Array.Clear(copyErrorCOMsArray, 0, copyErrorCOMsArray.Length);
            Array.Clear(sErrorArray, 0, sErrorArray.Length);
            sCRCErrorFlag = false;
        }
    }
}
