/*
 * Declares a callback contract for passing received byte buffers with a length to a consumer, plus
 * two classes holding a 64 KiB receive buffer size, a shared static log and data-block reading
 * state.
 */
using System.Net.Sockets;
using System.Runtime.CompilerServices;

using Ralmeno.Common;
using Ralmeno.FileTransfer;

namespace Ralmeno.DeploymentManager
{
    public interface IBufferReceiver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        int ReceivedOneBuffer(byte[] buff, int len);
    }

	public class FarmFileReceiver 
	{
        public const int RECEIVE_BUFFER_SIZE = 65536;
        private static EvtaBex mLog;
	}
	
	public class DataBlockReader
	{

        private uint mSerialNumber;

		private AveDataBlock mTempBlock;
		private AveDataBlock mWritingBlock;

		private DataBlockReceiver m_dbr;

    }
}
