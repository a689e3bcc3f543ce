/*
 * Keeps a static log and a single static ScheduleManager shared by all uses of this class.
 */
using Ralmeno.Common;
using Ralmeno.Replicator2010;

namespace Ralmeno.Replicator2010
{
	[AveVersion("$Revision: 124239 $")]
	internal class ReplicatorDumpLoaderMain
	{
		private static EvtaBex mLog;

		private static ScheduleManager mScheduleManager;
	}
}
