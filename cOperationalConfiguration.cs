namespace SMARTONE
{
    /// <summary>
    /// The operational configuration frame, command 0x43: AA, 41, 43, the 36-byte block,
    /// CRC-16 low byte first. The block is laid out as the 0x43 reply and the profile file
    /// (offsets 1..36) hold it, two-byte values high byte first.
    /// </summary>
    public class cOperationalConfiguration : cConfigurationFrame
    {
        public cOperationalConfiguration() : base(0x43, 36)
        {
        }

        /// <summary>
        /// Stores the values of the parameters as the block of the frame.
        /// </summary>
        public void updateOperationalConfigParameters(cGeminiConfigParameters parameters)
        {
            block[0] = parameters.Channel_Interval;
            block[1] = parameters.NumTries;
            block[2] = parameters.MinInterval;
            block[3] = parameters.MaxInterval;
            block[4] = parameters.Dither;
            block[5] = parameters.Hysteresis;
            block[6] = parameters.Input1Setup;
            block[7] = parameters.Input2Setup;
            putUShort(8, parameters.ContactNotNormalInterval);
            putUShort(10, parameters.DelayToStart);
            putUShort(12, parameters.Interval1);
            putUShort(14, parameters.Interval2);
            putUShort(16, parameters.Interval3);
            putUShort(18, parameters.Interval4);
            putUShort(20, parameters.Interval5);
            putUShort(22, parameters.Interval6);
            putUShort(24, parameters.Interval7);
            putUShort(26, parameters.Interval8);
            putUShort(28, parameters.Interval9);
            putUShort(30, parameters.Interval10);
            putUShort(32, parameters.Interval11);
            putUShort(34, parameters.Interval12);
        }
    }
}
