/*
 * Receiver subclass state for writing received data to files: output path and stream, buffer, file
 * counter, byte size count and current file path.
 */
using System.IO;
using Ralmeno.Common;
using System.Security.Cryptography;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public class CMDataWriter : CMDataReceiver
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
