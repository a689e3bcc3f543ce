/*
 * Declares the state of a file sender: plan and job ids, a working directory, file and data size
 * counters, a file count, error messages, and a file stream paired with a zlib output stream.
 */
using Ralmeno.Common;
using Ralmeno.DataTransfer_Network;
using System.IO;
using Ralmeno.AgentFS.Permissions;
using Ralmeno.DataTransfer;
using System.Runtime.CompilerServices;
namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class DumpAndCompress : IFileSender
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        public const int ReadMessageBufferSize = 2048;

        /// <summary>
        /// 连接重试默认次数
        /// </summary>
        public const int MAX_CONNECTION_RETRY = 60;

        string mPlanId, mJobId;

        long mFileSize = 0;


        /// <summary>
        /// Static, so one fatal error message is shared by every instance, while mErrorMessage
        /// below belongs to each instance.
        /// </summary>
        private static string mFatalErrorMessage = null;
        public string mErrorMessage = null;

        private int mFileNum = 0;
        private string mWorkingDir;
        private long mDataSize = 0;

        FileStream zipFile;
        Ralmeno.Common.ZlibCommonOutputStream zipStream;
    }
}
