/*
 * Holds a sub-file receiver's logger, block receiver, raw block reader and size; no methods.
 */
using Ralmeno.Common;
using Ralmeno.FileTransfer;

namespace Ralmeno.VCSPFarm
{
	[AveVersion("$Revision: 103708 $")]
	public class SubFileReceiver
	{
		private EvtaBex mLog;
		private DataBlockReceiver dbReceiver;
		private DataBlockReader m_RawReceiver;
		public long SubFileSize;
	}
}
