/*
 * Declares the state of a buffer receiver for a virtual device: a data source, a byte staging
 * buffer with index and length counters, a paired SQL command, and logging settings.
 */
using VDIDriverLib;
using System.IO.Pipes;
using AVESPFarm2007Common;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
	[AveVersion("$Revision: 117315 $")]
    public class VDIWrapper : IBufferReceiver
    {
        /// <summary>
        /// Both public limits are 64 KiB, since 65536 = 64 × 1024 bytes.
        /// </summary>
        public const int receiveBufferSize = 65536;
        public const int maxVDIBufferSize = 65536;

        SubFileDataSourceClass mDataSource;
        string mVirtualDeviceName;

        int mTempBufferLen;
        int mTempBufferFirstIndex;
        int mTempBufferFirstIdle;
        int mTempBufferIdle;
        byte[] mTempBuffer;
        byte[] mTemp_Temp;

        SQLCommandProcess sqlCommand;
        long singleRestoreSize;

        int logLevel;
        string logSourceName;
        public bool abnormal;
    }
}
