/*
 * Holds the process-wide state of the primary replicator run as static fields: the job
 * configuration, the report and its queue, the plan and job ids, the overall status and the lists
 * of MappingManager instances. Because every field is static, all callers in the application
 * domain share one copy of this state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Ralmeno.Replicator.DBManager;
using Ralmeno.Common;
using Ralmeno.Replicator;
using Ralmeno.CacheMgr;
using Ralmeno.ProcessCommand;
using Ralmeno.Replicator.SPWrapper;
using Ralmeno.Common.Template;
using Ralmeno.Replicator.Control;
using Ralmeno.Replicator.Lib;
using Ralmeno.Replicator.Types;
using Ralmeno.DataTransfer;
namespace Ralmeno.Replicator
{
	[AveVersionAttribute("$Revision: 120954 $")]
	public class ReplicatorPrimaryMain
	{
		private static EvtaBex mLog = EvtaBex.GetInstance(typeof(ReplicatorPrimaryMain));

		private static MessageRelayStation mMessageRelay = null;
		private static ReplicatorJobConfig mJobConfig;
		private static IReplicatorReport mReport;
		private static ReportItemQueue mReportQueue;
		private static string mPlanId;
		private static string mJobId;
		private static WorkStatus mWorkStatus = WorkStatus.STOPPED;
		private static JobHistory mJobindex;

		private static List<MappingManager> mWorkingThreadPool;
		private static List<MappingManager> mMappingManagers;
		
		private  static object mLockObject = new object();

		/// <summary>
		/// Non-generic Hashtable, so keys and values are untyped and must be cast when read.
		/// </summary>
		private static Hashtable mWorkingMManager = new Hashtable();

		private static List<string> mStartResumeMappings = new List<string>();
		private static long mTotalTransBytes = 0;

		private static bool mServerPauseState;
		private static object mServerPauseStateObj = new object();

		private static string mRelativeJobId = String.Empty;
        /// <summary>
        /// Is web delete type job.
        /// </summary>
        private static bool mIsWebDeleteJob;

        /// <summary>
        /// Returns the long byte count as a double; values up to 2^53 convert exactly.
        /// </summary>
        public static double TotalTransBytes
		{
			get
			{
				return mTotalTransBytes;
			}
		}
	}	
}
