/*
 * Holds replication state for a primary and secondary site collection URL pair: web job history
 * keyed by Guid, a conflict list, the web job managers and a lock object guarding small-job list
 * changes.
 */
using Ralmeno.Replicator;
using Ralmeno.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator2010
{
	public class SiteCollectionManager
	{
		private static EvtaBex mLog;

		private string mPrimaryFullSiteCollectionUrl;

		private string mSecondaryFullSiteCollectionUrl;

		private Dictionary<Guid, WebJobHistory> mWebJobHistory;

		private ArrayList conflictList;

		public List<WebJobManager> webTask;

		private ReplicatorOfflineMappingCtrl mMappingCtrl;

		private object mSmallJobListChangedLock;

		public ArrayList ConflictInfoList
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
