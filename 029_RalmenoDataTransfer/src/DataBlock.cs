/*
 * In-memory transfer block holding a type code, serial number, size and buffer. It has type
 * constants for header, tail, data, control and connection blocks.
 */
using System;

namespace Ralmeno.DataTransfer
{
    [Ralmeno.Common.AveVersion("$Revision: 104264 $")]
    public class DataBlock
    {
        /// <summary>
        /// 65536 bytes; CMDataBlock.DATA_BLOCK_SIZE is twice this.
        /// </summary>
        public const int DATA_BLOCK_SIZE = 64 * 1024;
        /// <summary>
        /// Sixteen bytes, unlike the nine-byte CMDataBlock header.
        /// </summary>
        public const int DATA_BLOCK_HEADER_LEN = 16;

        public const Byte UNKNOW_TYPE = 0;
        public const Byte HEADER_TYPE = 1;
        public const Byte TAIL_TYPE = 2;
        public const Byte DATA_TYPE = 3;

        public const byte COMPLEX_TYPE = 4;
        public const byte SINLE_TYPE = 5;

        public const Byte CONTROL_TYPE = 6;
        public const Byte UNUSED_TYPE = 50;

        public const Byte OPEN_CONNECTION_TYPE = 104;
        public const Byte CLOSE_CONNECTION_TYPE = 106;

        public Byte mType;
        public int mSerialNo;
        public int mSize;
        /// <summary>
        /// Starts null, unlike CMDataBlock.mBlockBuffer, which is allocated when the object is
        /// built.
        /// </summary>
        public Byte[] mBuffer = null;
    }
}
