using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// One block of the agent's framing as the connector sends and receives it: the agent's own
    /// AveDataBlock, whose 16 byte header is the type's and the data size's room.
    /// </summary>
    public class AveFSDLDataBlock
    {
        public const int TYPE_CAP = 8;
        public const int DATASIZE_CAP = 8;

        private readonly AveDataBlock mBlock;

        private AveFSDLDataBlock(AveDataBlock block)
        {
            mBlock = block;
        }

        public static AveFSDLDataBlock CreateSendingBlock()
        {
            return new AveFSDLDataBlock(AveDataBlock.CreateSendingBlock());
        }

        /// <summary>Wraps a buffer whose first 16 bytes are left for the header.</summary>
        public static AveFSDLDataBlock CreateSendingBlock(byte[] buffer)
        {
            return new AveFSDLDataBlock(AveDataBlock.CreateSendingBlock(buffer));
        }

        public byte[] Buffer
        {
            get { return mBlock.Buffer; }
            set { mBlock.Buffer = value; }
        }

        public byte Type
        {
            get { return mBlock.Type; }
            set { mBlock.Type = value; }
        }

        public int DataSize
        {
            get { return mBlock.DataSize; }
            set { mBlock.DataSize = value; }
        }

        public string RetrieveString()
        {
            return mBlock.RetrieveString();
        }
    }

    /// <summary>
    /// Block types that tell whether the type of the next block was sent ahead (cached).
    /// </summary>
    public enum AveDataBlockType : byte
    {
        NextBlockNotCached = 2,
        NextBlockCached = 3,
    }
}
