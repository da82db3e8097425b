using System;

namespace SMARTONE
{
    /// <summary>
    /// What the three configuration frames share: a block of parameter bytes, sent as AA, L,
    /// command, block, CRC-16 low byte first, where L is the whole frame length.
    /// </summary>
    public abstract class cConfigurationFrame
    {
        private readonly byte command;
        protected readonly byte[] block;

        protected cConfigurationFrame(byte command, int blockLength)
        {
            this.command = command;
            block = new byte[blockLength];
        }

        /// <summary>
        /// Returns the whole frame; the block starts at index 3.
        /// </summary>
        public byte[] Get()
        {
            return Frame(command, block);
        }

        /// <summary>
        /// Builds the frame AA, L, command, payload, CRC-16 low byte first.
        /// </summary>
        public static byte[] Frame(byte command, byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 5];
            frame[0] = 0xAA;
            frame[1] = (byte)frame.Length;
            frame[2] = command;
            Array.Copy(payload, 0, frame, 3, payload.Length);
            ushort crc = CRCFunctions.CalcCRC16(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)(crc & 0x00FF);
            frame[frame.Length - 1] = (byte)(crc >> 8);
            return frame;
        }

        /// <summary>
        /// Stores a two-byte value in the block, high byte first.
        /// </summary>
        protected void putUShort(int index, ushort value)
        {
            block[index] = (byte)(value >> 8);
            block[index + 1] = (byte)(value & 0x00FF);
        }
    }
}
