/*
 * Defines the block format: a 64 KB block size, a 16-byte header length, byte type codes, and the
 * fields of each block, which are type, serial number, size and buffer.
 */
using Ralmeno.Common;

namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// DataBlock of transfer between Client & Agent.
    /// </summary>
    [AveVersion("$Revision: 103703 $")]
    public class DataBlock
    {
        public const int DATA_BLOCK_SIZE = 64 * 1024; //64K
        public const int DATA_BLOCK_HEADER_LEN = 16;

        public const byte UNKNOW_TYPE = 0;
        public const byte HEADER_TYPE = 1;
        public const byte TAIL_TYPE = 2;
        public const byte DATA_TYPE = 3;
        public const byte COMPLEX_TYPE = 4;
        public const byte SINLE_TYPE = 5;
        public const byte CONTROL_TYPE = 6;
        public const byte UNUSED_TYPE = 50; //Prompt not use

        /// <summary>
        /// Connection control codes start at 104. This keeps them apart from the block type codes 0
        /// to 6 and from the marker value 50.
        /// </summary>
        public const byte OPEN_CONNECTION_TYPE = 104;
        public const byte REOPEN_CONNECTION_TYPE = 105;
        public const byte CLOSE_CONNECTION_TYPE = 106;

        public byte mType;
        public uint mSerialNo;
        public int mSize;

        public byte[] mBuffer;
    }
}
