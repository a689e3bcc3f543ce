/*
 * Holds one mapping's offline controller, a shared log and a quit event whose handlers receive the
 * id of the mapping that quit.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator2010
{
	public class MappingManager
	{
		public delegate void MappingJobQuitHandler(string MappingId);

		private static EvtaBex mLog;

		private ReplicatorOfflineMappingCtrl mMappingCtrl;

		public ReplicatorOfflineMappingCtrl MappingCtrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		private MappingJobQuitHandler mMappingJobQuitHandler;

		public event MappingJobQuitHandler OnMappingJobQuit;
	}
}
