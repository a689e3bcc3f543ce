/*
 * State for a CMDataSender subclass that reads input files: paths, an open FileStream, a read
 * buffer, a file counter, and open and finish flags.
 */
using System.IO;
using Ralmeno.Common;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public class CMDataReader : CMDataSender
    {
        private static EvtaBex mLog;

        private string mInputFilePath;
        private string mFileFullPath;
        private string mFileHeader;
        private FileStream mInputFileStream;

        byte[] mBuf;
        int mFileNum = 0;
        private bool mNeedOpen = false;
        private bool mIsFinish = false;
    }
}
