/*
 * Converts between 32-bit integers and four bytes in big-endian order, most significant byte
 * first.
 */
using System;

namespace RalmeNo.FileShare
{
    public class Converter
    {
        /// <summary>
        /// Writes buf[offset] through buf[offset+3] and returns 4, the byte count; 0x01020304 is
        /// stored as 01 02 03 04.
        /// </summary>
        public static int ToBigBytes(int value, byte[] buf, int offset)
        {
            buf[offset + 3] = (byte)value;
            value >>= 8;
            buf[offset + 2] = (byte)value;
            value >>= 8;
            buf[offset + 1] = (byte)value;
            value >>= 8;
            buf[offset] = (byte)value;
            return 4;
        }

        public static int ToBigBytes(uint value, byte[] buf, int offset)
        {
            buf[offset + 3] = (byte)value;
            value >>= 8;
            buf[offset + 2] = (byte)value;
            value >>= 8;
            buf[offset + 1] = (byte)value;
            value >>= 8;
            buf[offset] = (byte)value;
            return 4;
        }

        /// <summary>
        /// Shifts in one byte per step, so 01 02 03 04 reads back as 0x01020304; a first byte of
        /// 0x80 or above gives a negative int.
        /// </summary>
        public static int ToBigInt(byte[] buf, int offset)
        {
            int result = 0;
            for (int i = 0; i < 4; i++)
            {
                result <<= 8;
                result += buf[offset++];
            }
            return result;
        }

        public static uint ToBigUint(byte[] buf, int offset)
        {
            uint result = 0u;
            for (int i = 0; i < 4; i++)
            {
                result <<= 8;
                result += buf[offset++];
            }
            return result;
        }
    }
}
