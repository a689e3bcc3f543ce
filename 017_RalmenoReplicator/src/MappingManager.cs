/*
 * Keeps the transfer counters and status of one mapping job and reports how much data it has
 * moved. Most counters are plain fields behind read-only properties. The byte total is worked out
 * on each read by adding the manager's own two byte counters to the live size reported by every
 * WebJobManager in its pool, so web jobs that are still running are counted before they finish.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Ralmeno.Replicator.DBManager;
using Ralmeno.Common;
using Ralmeno.Replicator.Lib;
using Ralmeno.Replicator;
using Ralmeno.ProcessCommand;
using Ralmeno.Replicator.SPWrapper;
using Ralmeno.Replicator.Types;

namespace Ralmeno.Replicator
{
	[AveVersionAttribute("$Revision: 120954 $")]
	public class MappingManager 
	{
		private static EvtaBex mLog = EvtaBex.GetInstance(typeof(MappingManager));

		private MessageRelayStation mMessageRelay;
		private ReplicatorMappingConfig mConfig;
		private ReplicatorJobConfig mJobConfig;
		private IReplicatorReport mJobReport;
		private ReportItemQueue mReportQueue;
		private IReplicatorReport mReport;
		public long mLastJobFinishTime = 0;
		public bool mLastJobRunType = false;

		/// <summary>
		/// TotalTransSize reads this list on every call, so it must be assigned before that getter
		/// is used. Each entry adds its current TotalTransSize to the total.
		/// </summary>
		private List<WebJobManager> mWebJobThreadPool;
		private Hashtable mWorkingWebJob;

		private bool mIsStoppedForcely = false;
		//for retry
		private int mMaxRunNum = 0;

		//record transfer data
		private int mConflictItemCount = 0;
		private int mSourceItemsSend = 0;
		private int mSourceItemsReceived = 0;
		private long mTotalTransSize = 0;
		/// <summary>
		/// Added to the total alongside mTotalTransSize. The getter only reads both counters and
		/// never resets them.
		/// </summary>
		private long mTotalTransSizeInCompleteJob = 0;
		private int mDestItemsSent = 0;
		private int mDestItemsReceived = 0;
		private int mErrorCount = 0;
		private bool mIsRetrying = false;

		private long mLastTotalTransBytes = 0;
		private int mLastConflictItemCount = 0;
		private int mLastSourceItemsSend = 0;
		private int mLastSourceItemsReceived = 0;
		private int mLastDestItemsSent = 0;
		private int mLastDestItemsReceived = 0;

		public string PlanId = "";
		public string JobId = "";
		public WorkStatus mWorkStatus = WorkStatus.STOPPED;
		public bool IsComplete = false;
		private string mStopMappingJobForcelyReason;

		private double TotalTransSize
		{
			get
			{
				// Holding the instance lock keeps the sum consistent with any other code that
				// locks this object while it changes the counters or the pool.
				lock (this)
				{
					// Example: 100 bytes here plus 50 from completed jobs, with two web jobs at 30
					// and 20, gives 200.
					double totalsize = mTotalTransSize + mTotalTransSizeInCompleteJob;
					// Enumerates a copy of the pool rather than the live list.
					foreach (WebJobManager jobManager in new List<WebJobManager>(mWebJobThreadPool.ToArray()))
					{
						totalsize += jobManager.TotalTransSize;
					}
					return totalsize;
				}
			}
		}

		public long TotalTransBytes
		{
			get
			{
				// The double sum is truncated toward zero when it is cast back to long.
				return (long)TotalTransSize;
			}
		}

		public int ConflictItemCount
		{
			get
			{
				return mConflictItemCount;
			}
		}

		public int SourceItemSend
		{
			get { return mSourceItemsSend; }
		}

		public int SourceItemReceived
		{
			get { return mSourceItemsReceived; }
		}

		public string MappingID
		{
			get
			{
				return null;
			}
		}

		public bool IsStopByNetwork { get; private set; }

		public int DestItemsSent
		{
			get
			{
				return mDestItemsSent;
			}
		}

		public int DestItemsReceived
		{
			get
			{
				return mDestItemsReceived;
			}
		}

		public int ErrorCount
		{
			get
			{
				return mErrorCount;
			}
		}

		public bool IsRetrying
		{
			get { return mIsRetrying; }
		}
	}
}
