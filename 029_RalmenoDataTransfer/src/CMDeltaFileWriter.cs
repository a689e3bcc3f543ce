/*
 * Same fields as CMDataWriter, for a receiver subclass that writes delta files: output path and
 * stream, buffer, file counter, size count and current path.
 */
using System.IO;
using Ralmeno.Common;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public class CMDeltaFileWriter : CMDataReceiver
    {
        private static EvtaBex mLog;
        private string mOutputFilePath;
        private FileStream mOutputFileStream;

        private int mFileNum = 0;
        byte[] mBuf;

        private int mSizeCount = 0;

        private string mFileFullPath;
    }
}
