/*
 * Sender subclass that queues DeltaFileItem entries (header, content or end) for sending. It has
 * its own thread, a buffer and a keep-alive directory path.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Ralmeno.Common;
using System.Threading;
using Ralmeno.Common.Config;
using Ralmeno.Common.InnerConfig;


namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public class CMDeltaFileSender:CMDataSender
    {
        byte[] mBuf;
        //delta文件的队列
        private Queue<DeltaFileItem> mSendFilesQueue;
        private Thread mSendFileThread = null;

        private string mKeepLiveDir;
    }
}
