/*
 * Holds the state of one web job: its id and history, a discovery utility, the current file sender
 * and receiver, a reference time, the test-run and total transfer sizes, and its conflict
 * collections.
 */
using Ralmeno.DataTransfer;
using Ralmeno.Replicator;
using Ralmeno.Common;
using Ralmeno.DataTransfer2010;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator2010
{
	public class WebJobManager
	{
		private static EvtaBex mLog;

		private WebJobHistory mWebJobHistory;

		private DiscoverMappingUtility mDiscoverUtility;

		private DateTime referenceTime;

		private long mTestRunDataSize;

		private IFileSender currSender;

		private IFileReceiver currReceiver;

		public ArrayList conflictList;

		private Guid mWebJobId;

		public List<ConflictDiscoverInfo> ItemConflict;

		public long TotalTransSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
