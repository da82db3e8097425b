using System;

namespace SMARTONE
{
    /// <summary>
    /// The motion and change of location (COL) block: 17 bytes, file offsets 37..53, the payload
    /// of the 0x46 frame. Two-byte values are big-endian on the wire; intervals are in minutes,
    /// sizes in meters. MotionSquareSize is one byte on the wire.
    /// </summary>
    public class cMotionCOLParameters
    {
        public ushort InMotionInterval;         // 0 or 5 and above
        public ushort StatisticsInterval;       // 0 or 30 and above
        public ushort ReplaceBatteryInterval;   // 0 or 30 and above
        public ushort InCOLSOLVInterval;        // message interval inside the COL square, 0 or 30 and above
        public ushort InCOLSOVInterval;         // COL position check interval, 0 or 5 and above
        public byte MotionBitFlags;             // bits 0-1 mode, 2-6 vibration sensor motion value, 7 motion messages
        public byte Attack;                     // vibration motion, not 0
        public byte Decay;                      // lacking vibration motion, not 0
        public ushort MotionSquareSize;
        public ushort COLSquareSize;
        public byte TXTimesHighPriority;

        /// <summary>
        /// Defaults as the form shows them after Load: tracking without motion reporting, the
        /// vibration sensor motion value 12 with attack and decay 5, statistics every 30 days,
        /// replace battery every day, square sizes of 200 meters.
        /// </summary>
        public void initParameters()
        {
            InMotionInterval = 0;
            StatisticsInterval = 30 * 24 * 60;
            ReplaceBatteryInterval = 24 * 60;
            InCOLSOLVInterval = 0;
            InCOLSOVInterval = 0;
            MotionBitFlags = 12 << 2;
            Attack = 5;
            Decay = 5;
            MotionSquareSize = 200;
            COLSquareSize = 200;
            TXTimesHighPriority = 0;
        }
    }
}
