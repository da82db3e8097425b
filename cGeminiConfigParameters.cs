using System;

namespace SMARTONE
{
    /// <summary>
    /// The operational configuration block: 36 bytes, file offsets 1..36, the payload of the
    /// 0x43 frame. Two-byte values are big-endian on the wire; intervals are in minutes.
    /// The Interval fields are fields, not properties, because GMT_Calc2 takes them by ref.
    /// </summary>
    public class cGeminiConfigParameters
    {
        public byte Channel_Interval;       // bits 0-3 version, 4 unit turned on message, 5 vibration accumulate, 7 times of day
        public byte NumTries;               // 1..15
        public byte MinInterval;            // 24..120
        public byte MaxInterval;            // 60..240, above MinInterval
        public byte Dither;                 // 5 or more
        public byte Hysteresis;
        public byte Input1Setup;            // bits 0-1 closes/opens, 2 without GPS, 3 accumulate, 4 opened, 5 count, 6 interval, 7 interval on opened
        public byte Input2Setup;            // same layout as Input1Setup
        public ushort ContactNotNormalInterval;
        public ushort DelayToStart;
        public ushort Interval1;            // at-rest interval, or the first time of day (GMT minute of day, 1440 for 00:00)
        public ushort Interval2;            // Interval2..12: further times of day, 0 = unused slot
        public ushort Interval3;
        public ushort Interval4;
        public ushort Interval5;
        public ushort Interval6;
        public ushort Interval7;
        public ushort Interval8;
        public ushort Interval9;
        public ushort Interval10;
        public ushort Interval11;
        public ushort Interval12;

        /// <summary>
        /// Defaults as the form shows them after Load (interval messaging every 12 hours, no
        /// input messages, a 1 hour input interval). The form never edits NumTries, MinInterval,
        /// MaxInterval, Dither and Hysteresis, and saving does not set the version, so these
        /// values must pass parameterChecking for a profile saved before any device read or file
        /// load to load back.
        /// </summary>
        public void initParameters()
        {
            Channel_Interval = 0x11;        // version 1, unit turned on message
            NumTries = 3;
            MinInterval = 30;
            MaxInterval = 60;
            Dither = 5;
            Hysteresis = 0;
            Input1Setup = 0;
            Input2Setup = 0;
            ContactNotNormalInterval = 60;
            DelayToStart = 0;
            Interval1 = 720;
            Interval2 = 0;
            Interval3 = 0;
            Interval4 = 0;
            Interval5 = 0;
            Interval6 = 0;
            Interval7 = 0;
            Interval8 = 0;
            Interval9 = 0;
            Interval10 = 0;
            Interval11 = 0;
            Interval12 = 0;
        }
    }
}
