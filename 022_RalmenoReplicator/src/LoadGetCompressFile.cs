/*
 * Holds the state of a file receiver: head and content file names, an error message, the job
 * directory, a stop flag, a file stream with a zlib input stream, two ArrayLists, a read index
 * starting at 0, and a first-read flag starting true.
 */
using Ralmeno.Common;
using Ralmeno.DataTransfer_Network;
using System.IO;
using Ralmeno.AgentFS.Permissions;
using Ralmeno.DataTransfer;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class LoadGetCompressFile : IFileReceiver
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 连接重试默认次数
        /// </summary>
        public const int MAX_CONNECTION_RETRY = 30;

        public string headFileName;
        public string contentFileName;
        private string mErrorMsg;

        private string mJobDir;

        private bool isStopBackup = false;

        private FileStream fs;

        Ralmeno.Common.ZlibCommonInputStream zipInPutStream;

        private ArrayList sourceList;
        private ArrayList realList;
        private int index = 0;
        private bool isFirstReadContent = true;
    }
}
