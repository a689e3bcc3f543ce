/*
 * Holds per-reader state: two data blocks, a block receiver and a serial number; no methods.
 */
using Ralmeno.Common;
using Ralmeno.FileTransfer;

namespace Ralmeno.VCSPFarm
{
	[AveVersion("$Revision: 103708 $")]
	public class DataBlockReader
	{
		private AveDataBlock mTempBlock;
		private AveDataBlock mWritingBlock;
		private DataBlockReceiver m_dbr;
		private uint mSerialNumber;
	}
}
