/*
 * Defines the framing for a transfer block on the wire: a one-byte type code, a serial number and
 * a data size, packed into a nine-byte header buffer.
 */
using Ralmeno.Common;

namespace Ralmeno.DataTransfer
{
    /// <summary>
    /// Cm data block.
    /// </summary>
    [AveVersion("$Revision: 104264 $")]
    public class CMDataBlock
    {
        /// <summary>
        /// 64 * 1024 * 2 = 131072 bytes, which is twice DataBlock.DATA_BLOCK_SIZE.
        /// </summary>
        public const int DATA_BLOCK_SIZE = 64 * 1024 * 2;

        /// <summary>
        /// 9 = 1 type byte + 4 serial-number bytes + 4 size bytes.
        /// </summary>
        public const int DATA_BLOCK_HEAD_SIZE = 9;

        public const byte NO_COMPRESS_AND_NO_ENCRYPT = 200;
        public const byte COMPRESS_ONLY = 201;
        public const byte ENCRYPT_ONLY = 202;
        public const byte ENCRYPT_AND_COMPRESS = 203;

        public const byte CLOSE_CONNECTION_DATABLOCK = 204;
        public const byte NEED_CONFIRM_DATABLOCK = 205;
        public const byte OPEN_CONNECTION_DATABLOCK = 206;

        //[0]block type
        //(1-4)serial no
        //(5-8)block size
        public byte mBlockType;
        public int mBlockSerialNo;
        public int mBlockDataSize;
        /// <summary>
        /// Allocated when the object is built, at exactly the header size.
        /// </summary>
        public byte[] mBlockBuffer = new byte[DATA_BLOCK_HEAD_SIZE];
    }
}
