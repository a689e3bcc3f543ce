/*
 * LLBaseFieldInfo subclass whose write-only static setter stores one ReaderConfig, shared by all
 * instances.
 */
using Ralmeno.Common;

namespace DocAveLiveLinkReader.LiveLinkField
{
    public class LLItemFieldInfo : LLBaseFieldInfo
    {
        private static ReaderConfig mReaderConfig;
        public static ReaderConfig config
        {
            set
            {
                LLItemFieldInfo.mReaderConfig = value;
            }
        }
    }
}
