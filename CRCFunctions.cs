using System;

namespace SMARTONE
{
    /// <summary>
    /// Checksums of the serial frames and of the saved configuration records.
    /// Frames: AA, L, cmd, data, crcLo, crcHi, where L is the whole frame length and the CRC-16
    /// polynomial 0x1021 reflected, init 0xFFFF, final xor 0xFFFF) covers bytes 0..L-3.
    /// Records (.gcfg/.gcfg2 profiles and History.bhist2): the last three bytes hold a CRC-24
    /// (OpenPGP: polynomial 0x864CFB, init 0xB704CE, not reflected, no final xor) over every
    /// byte before them, stored low byte first.
    /// </summary>
    public static class CRCFunctions
    {
        // *******************************************
        // CRC-16 of the serial frames
        // *******************************************

        /// <summary>
        /// Checks the CRC-16 of a received frame. The frame length is taken from frame[1], so the
        /// receive buffer may be longer than the frame. A length byte below 5 (no room for header
        /// and CRC) or beyond the buffer, as a broken read leaves it, gives false.
        /// </summary>
        public static bool Check16CRC(byte[] frame)
        {
            int length = frame[1];
            if ((length < 5) || (length > frame.Length))
            {
                return false;
            }

            ushort crc = CalcCRC16(frame, length - 2);
            return (frame[length - 2] == (byte)(crc & 0x00FF)) && (frame[length - 1] == (byte)(crc >> 8));
        }

        /// <summary>
        /// CRC-16/X-25 over buf[0..count-1]. The caller stores it low byte first behind the data.
        /// Example: AA 05 01 gives 0xD550, sent as 50 D5.
        /// </summary>
        public static ushort CalcCRC16(byte[] buf, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= buf[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 0x0001) != 0)
                    {
                        crc = (ushort)((crc >> 1) ^ 0x8408);
                    }
                    else
                    {
                        crc = (ushort)(crc >> 1);
                    }
                }
            }
            return (ushort)(crc ^ 0xFFFF);
        }

        // *******************************************
        // CRC-24 of the saved records
        // *******************************************

        /// <summary>
        /// CRC-24/OpenPGP over buf[0..count-1]; the result is in the low 24 bits.
        /// </summary>
        public static uint CalcCRC24(byte[] buf, ushort count)
        {
            uint crc = 0xB704CE;
            for (int i = 0; i < count; i++)
            {
                crc ^= (uint)buf[i] << 16;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc <<= 1;
                    if ((crc & 0x1000000) != 0)
                    {
                        crc ^= 0x864CFB;
                    }
                }
            }
            return crc & 0xFFFFFF;
        }

        /// <summary>
        /// Checks a whole record of len bytes: the CRC-24 over its first len-3 bytes against the
        /// three stored bytes buf[len-3] | buf[len-2] &lt;&lt; 8 | buf[len-1] &lt;&lt; 16.
        /// </summary>
        public static bool Check24CRC(byte[] buf, int len)
        {
            uint stored = (uint)(buf[len - 3] | (buf[len - 2] << 8) | (buf[len - 1] << 16));
            return CalcCRC24(buf, (ushort)(len - 3)) == stored;
        }

        /// <summary>
        /// Checks a whole record, the CRC in its last three bytes.
        /// </summary>
        public static bool Check24CRC(byte[] buf)
        {
            return Check24CRC(buf, buf.Length);
        }
    }
}
