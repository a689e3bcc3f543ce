using System;
using System.Text;

namespace Ralmeno.Common
{
    ///<summary>
    /// One block of the agent's framing: a 16 byte header (the type in byte 0, the body length as a
    /// big endian int at byte 5) followed by the body.
    ///</summary>
    public class AveDataBlock
    {
        public const int HEADER_LEN = 16;
        public const int BLOCK_SIZE = 64 * 1024;

        private byte[] mBuffer;

        private AveDataBlock(byte[] buffer)
        {
            mBuffer = buffer;
        }

        public static AveDataBlock CreateSendingBlock()
        {
            return new AveDataBlock(new byte[BLOCK_SIZE]);
        }

        ///<summary>
        /// Wraps a buffer whose first 16 bytes are left for the header.
        ///</summary>
        public static AveDataBlock CreateSendingBlock(byte[] buffer)
        {
            return new AveDataBlock(buffer);
        }

        public byte[] Buffer
        {
            get { return mBuffer; }
            set { mBuffer = value; }
        }

        public byte Type
        {
            get { return mBuffer[0]; }
            set { mBuffer[0] = value; }
        }

        public int DataSize
        {
            get { return AveConverter.ToBigInt(mBuffer, 5); }
            set { AveConverter.ToBigBytes(value, mBuffer, 5); }
        }

        public string RetrieveString()
        {
            return Encoding.UTF8.GetString(mBuffer, HEADER_LEN, DataSize);
        }
    }
}
