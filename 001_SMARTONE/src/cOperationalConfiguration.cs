using System;

namespace SMARTONE
{
    /// <summary>
    /// The operational configuration frame, command 0x43: AA, 41, 43, the 36-byte block,
    /// CRC-16 low byte first. The block is laid out as the 0x43 reply and the profile file
    /// (offsets 1..36) hold it, two-byte values high byte first.
    /// </summary>
    public class cOperationalConfiguration
    {
        private const byte command = 0x43;
        private byte[] block = new byte[36];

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
