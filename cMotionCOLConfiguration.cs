namespace SMARTONE
{
    /// <summary>
    /// The motion and COL configuration frame, command 0x46: AA, 22, 46, the 17-byte block,
    /// CRC-16 low byte first. The block is laid out as the 0x46 reply and the profile file
    /// (offsets 37..53) hold it, two-byte values high byte first; MotionSquareSize takes one byte.
    /// </summary>
    public class cMotionCOLConfiguration : cConfigurationFrame
    {
        public cMotionCOLConfiguration() : base(0x46, 17)
        {
        }

        /// <summary>
        /// Stores the values of the parameters as the block of the frame.
        /// </summary>
        public void updateMotionCOLConfigParameters(cMotionCOLParameters parameters)
        {
            putUShort(0, parameters.InMotionInterval);
            putUShort(2, parameters.StatisticsInterval);
            putUShort(4, parameters.ReplaceBatteryInterval);
            putUShort(6, parameters.InCOLSOLVInterval);
            putUShort(8, parameters.InCOLSOVInterval);
            block[10] = parameters.MotionBitFlags;
            block[11] = parameters.Attack;
            block[12] = parameters.Decay;
            block[13] = (byte)parameters.MotionSquareSize;
            putUShort(14, parameters.COLSquareSize);
            block[16] = parameters.TXTimesHighPriority;
        }
    }
}
