/*
 * Holds the state of one web job transfer: the mapping config, report and relay given at
 * construction, the current file sender and receiver, the worker thread and the work status.
 * Read-only properties expose this state. Its TotalTransSize is one of the values MappingManager
 * adds up when it reports a mapping's total bytes.
 */
using Ralmeno.CacheMgr;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using Ralmeno.ProcessCommand;
using Ralmeno.Replicator.DBManager;
using Ralmeno.Replicator.Lib;
using Ralmeno.Replicator.SPWrapper;
using Ralmeno.WebService.Client;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace Ralmeno.Replicator
{
	[AveVersionAttribute("$Revision: 120954 $")]
	public class WebJobManager : ITransferNotifier
	{
		private static EvtaBex mLog = EvtaBex.GetInstance(typeof(WebJobManager));

		private readonly MessageRelayStation mMessageRelay;
		private readonly ReplicatorMappingConfig mMappingConfig;
		private readonly IReplicatorReport mReport;
		private bool mIsFullScan = false;
		private bool mIsComplete;
		private IFileSender currSender = null;
		private IFileReceiver currReceiver = null;
		private long mTestRunDataSize = 0;

		public WorkStatus mWorkStatus = WorkStatus.STOPPED;
		private string mSelectedNode;
		private Thread mThread = null;
		private ReplicatorSyncDel mSyncDelObj = null;
	    /// <summary>
	    /// Initialised to local time at construction, so LastHandleData has a value before any data
	    /// is handled.
	    /// </summary>
	    private DateTime mLastHandleData = DateTime.Now;
	    private List<JobDetailList> primaryShouldSendWrk;
	    private List<JobDetailList> secondaryShouldSendWrk;

		public long TotalTransSize
		{
			get
			{
                // With no sender set, mTestRunDataSize is returned, so the total that
                // MappingManager reads does not depend on a transfer being under way.
                if (currSender == null)
                    return mTestRunDataSize;

				return currSender.TotalTransSize;
			}
		}

		public bool IsRetrying { get; private set; }

		public DateTime LastHandleData
		{
			get
			{
				return mLastHandleData;
			}
		}

		public bool IsComplete
		{
			get { return mIsComplete; }
		}

		public Guid SmallJobID { get; private set; }

		public string SelectedNode
		{
			get { return mSelectedNode; }
		}

		public Thread ThisThread
		{
			get { return mThread; }
		}
	}
}
