/*
 * Holds a static logger shared by all instances, a per-instance media file size and a 64 KiB
 * receive-buffer constant.
 */
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using System.Runtime.CompilerServices;

namespace Ralmeno.VCSPFarm
{
	public class FarmFileReceiver
	{
		public const int RECEIVE_BUFFER_SIZE = 65536;
		private static EvtaBex mLog;
		public long fileFromMediaSize;
	}
}
