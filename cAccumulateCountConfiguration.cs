namespace SMARTONE
{
    /// <summary>
    /// The accumulate and count configuration frame, command 0x48: AA, 22, 48, the 17-byte
    /// block, CRC-16 low byte first. The block is laid out as the 0x48 reply and the profile
    /// file (offsets 54..70) hold it, two-byte values high byte first.
    /// </summary>
    public class cAccumulateCountConfiguration : cConfigurationFrame
    {
        public cAccumulateCountConfiguration() : base(0x48, 17)
        {
        }

        /// <summary>
        /// Stores the values of the parameters as the block of the frame.
        /// </summary>
        public void updateAccumCountConfigParameters(cAccumCountParameters parameters)
        {
            putUShort(0, parameters.Contact1AccumModulo);
            putUShort(2, parameters.Contact2AccumModulo);
            putUShort(4, parameters.VibrationAccumModulo);
            block[6] = parameters.Contact1CountModulo;
            block[7] = parameters.Contact2CountModulo;
            putUShort(8, parameters.AccumTXRate);
            block[10] = parameters.MessageTypeToD01;
            block[11] = parameters.MessageTypeToD23;
            block[12] = parameters.MessageTypeToD45;
            block[13] = parameters.MessageTypeToD67;
            block[14] = parameters.MessageTypeToD89;
            block[15] = parameters.MessageTypeToD1011;
            block[16] = parameters.VibInputSetup;
        }
    }
}
