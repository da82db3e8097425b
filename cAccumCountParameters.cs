using System;

namespace SMARTONE
{
    /// <summary>
    /// The accumulate and count block: 17 bytes, file offsets 54..70, the payload of the 0x48
    /// frame. Two-byte values are big-endian on the wire. The accumulate modulos are in units
    /// of 10 minutes (hours x 6), AccumTXRate in minutes (0 or 65535 = off).
    /// </summary>
    public class cAccumCountParameters
    {
        public ushort Contact1AccumModulo;
        public ushort Contact2AccumModulo;
        public ushort VibrationAccumModulo;
        public byte Contact1CountModulo;
        public byte Contact2CountModulo;
        public ushort AccumTXRate;              // 0 or 10 and above
        public byte MessageTypeToD01;           // per pair of times of day: bit 0 first, bit 4 second; 1 = accumulate, 0 = location
        public byte MessageTypeToD23;
        public byte MessageTypeToD45;
        public byte MessageTypeToD67;
        public byte MessageTypeToD89;
        public byte MessageTypeToD1011;
        public byte VibInputSetup;              // layout of Input1Setup; bit 5 always set (sensor range 0-3.75 G)

        /// <summary>
        /// Defaults as the form shows them after Load: nothing accumulated or counted, location
        /// messages at every time of day, vibration input off with the range bit set.
        /// </summary>
        public void initParameters()
        {
            Contact1AccumModulo = 0;
            Contact2AccumModulo = 0;
            VibrationAccumModulo = 0;
            Contact1CountModulo = 0;
            Contact2CountModulo = 0;
            AccumTXRate = 0;
            MessageTypeToD01 = 0;
            MessageTypeToD23 = 0;
            MessageTypeToD45 = 0;
            MessageTypeToD67 = 0;
            MessageTypeToD89 = 0;
            MessageTypeToD1011 = 0;
            VibInputSetup = 0x20;
        }
    }
}
