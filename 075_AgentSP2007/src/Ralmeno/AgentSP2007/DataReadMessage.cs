/*
 * Tracks incoming data blocks for a transfer: a temporary block and a writing block, a receiver, a
 * first-data flag, and an optional CRC32 check whose match result MatchCRC exposes read-only.
 */
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentSP2007
{
	internal class DataReadMessage
	{
		private AveDataBlock mTempBlock;

		private AveDataBlock mWritingBlock;

		private DataBlockReceiver mBlockReceiver;

		private bool mFirstData;

		private bool mUseCRC;

		private bool mMatchCRC;

		private string mCurrentCRCValue;

		private AveCRC32 mCrc;

		public bool MatchCRC
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
