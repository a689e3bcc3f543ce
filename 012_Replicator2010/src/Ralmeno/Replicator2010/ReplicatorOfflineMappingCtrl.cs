/*
 * Fixes the file names the offline mapping controller works with: the source tree XML, the
 * per-site small-job index, job properties, source content, the dump file and the CRC32 config. It
 * also holds a discovery utility and a network-share copier.
 */
using Ralmeno.Replicator;
using Ralmeno.Common;
using System;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator2010
{
	public partial class ReplicatorOfflineMappingCtrl : IDisposable
	{
		private const string SourceTreeXml = "SourceTree.xml";

		private const string SmallJobIndexBySiteFileName = "SiteSmallJobIndex.dat";

		private const string MappingJobPropertyFileName = "Job.property";

		private const string SourceTreeContent = "sourceContent.txt";

		/// <summary>
		/// The m prefix here marks a constant, not an instance field.
		/// </summary>
		private const string mDumpFile = "ReplicatorOffline.dump";

		private const string mCRCFile = "CRC32.cfg";

		private static EvtaBex mLog;

		private DiscoverMappingUtility mDiscoverUtility;

		private NetShareCopy mNetShareUser;

		public DiscoverMappingUtility DiscoverUtility
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
