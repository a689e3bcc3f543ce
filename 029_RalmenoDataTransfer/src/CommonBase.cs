/*
 * Shared constants and static state: name prefixes and fixed file names for header, content, keep,
 * count and finish files, plus wait times, static lock objects and a thread list.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using System.Threading;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public class CommonBase
    {
        public const string PREFIX_HEADER = "Header_";
        public const string PREFIX_CONTENT = "Content_";

        /// <summary>
        /// 1000 ms, half of WAIT_TIME_OUT (2000 ms).
        /// </summary>
        public const int TIME_TO_WAIT = 1000;

        public const string SEND_FILE_KEEP = "Send_File.keep";

        private const string COUNT_FILE_NAME = "Count.dat";

        private const string FINISH_FILE_NAME = "Data.finish";

        //2s
        public const int WAIT_TIME_OUT = 2000;

        //对文件操作的锁对象
        private static object mFileLock;
        //对删除finish文件操作的锁
        private static object mFileFinishLock;

        private static object tcpObj = null;

        /// <summary>
        /// Public and static, so every user shares one list; it starts null.
        /// </summary>
        public static List<Thread> ThreadList = null;

    }
}
