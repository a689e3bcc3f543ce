/*
 * Internal receive-side state linking a CMDataReceiver and its network to a memory buffer, a zlib
 * input stream, a DecryptStream and the current CMDataBlock header.
 */
using System.IO;
using zlib;
using Ralmeno.Common.Blowfish;
using Ralmeno.Common;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    internal class CMDataStream
    {
        private static EvtaBex mLog;

        MemoryStream mStream = null;
        AveNetwork mAveNetwork = null;
        ZInputStream mZInputStream = null;
        DecryptStream mDecryptStream = null;
        CMDataBlock mCMDataBlock = null;
        MemoryStream tmpStream = null;

        private CMDataReceiver mDataReceiver = null;
        /// <summary>
        /// Starts true, so the first read begins with a new block.
        /// </summary>
        private bool mReadNewBlock=true;
    }
}
