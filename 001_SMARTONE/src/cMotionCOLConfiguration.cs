using System;

namespace SMARTONE
{
    /// <summary>
    /// The motion and COL configuration frame, command 0x46: AA, 22, 46, the 17-byte block,
    /// CRC-16 low byte first. The block is laid out as the 0x46 reply and the profile file
    /// (offsets 37..53) hold it, two-byte values high byte first; MotionSquareSize takes one byte.
    /// </summary>
    public class cMotionCOLConfiguration
    {
        private const byte command = 0x46;
        private byte[] block = new byte[17];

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

        /// <summary>
        /// Returns the whole frame; the block starts at index 3.
        /// </summary>
        public byte[] Get()
        {
            byte[] frame = new byte[block.Length + 5];
            frame[0] = 0xAA;
            frame[1] = (byte)frame.Length;
            frame[2] = command;
            Array.Copy(block, 0, frame, 3, block.Length);
            ushort crc = CRCFunctions.CalcCRC16(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)(crc & 0x00FF);
            frame[frame.Length - 1] = (byte)(crc >> 8);
            return frame;
        }

        private void putUShort(int index, ushort value)
        {
            block[index] = (byte)(value >> 8);
            block[index + 1] = (byte)(value & 0x00FF);
        }
    }
}
