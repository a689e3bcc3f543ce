/*
 * Gathers a list of files to send to one host and port through a wrapped CMDataSender. It keeps a
 * buffer and a FileStream for the file being read.
 */
using System.Collections.Generic;
using System.IO;
using Ralmeno.Common;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public class CMGroupSender
    {
        private static EvtaBex mLog;
        private List<GroupFileItem> mFileList;
        private CMDataSender mCMDataSender;
        private string mHost;
        private int mPort;

        /// <summary>
        /// A value type, so an item read from the list is a copy, and changing it leaves the stored
        /// entry unchanged.
        /// </summary>
        public struct GroupFileItem
        {
            public string mFilePath;
            public string mFileName;
            public long mFileSize;
        }

        byte[] mBuf;
        FileStream mFileStream;
    }
}
