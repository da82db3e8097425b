using System;

namespace SMARTONE
{
    /// <summary>
    /// The diagnostic state of a unit: the 21 data bytes of its reply to the query state command
    /// (0x44). Their meaning is not known here, so they are kept and shown by index.
    /// </summary>
    public class cQueryStateResponse : ICloneable
    {
        private byte[] stateBytes = new byte[21];

        /// <summary>
        /// The 21 state bytes of the last reply, all 0 before the first one.
        /// </summary>
        public byte[] StateBytes
        {
            get { return stateBytes; }
        }

        /// <summary>
        /// Keeps a copy of the 21 state bytes, reply bytes 3..23.
        /// </summary>
        public void UpdateVariables(byte[] data)
        {
            Array.Copy(data, stateBytes, stateBytes.Length);
        }

        /// <summary>
        /// A snapshot for statsForm, which later reads do not change.
        /// </summary>
        public object Clone()
        {
            cQueryStateResponse copy = new cQueryStateResponse();
            copy.UpdateVariables(stateBytes);
            return copy;
        }
    }
}
