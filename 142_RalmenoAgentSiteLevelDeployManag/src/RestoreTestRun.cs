/*
 * Holds the state of a test-run restore: the RestoreConfig, plan and job IDs, a RestoreStream read
 * through a RestoreItemReader, a TestRunReceiver, an OutOfPlaceFilter, a data size and a report.
 */
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using System.Net.Sockets;
using Ralmeno.AgentSP2007;

namespace Ralmeno.AgentSiteLevelDeployManager
{
	[AveVersion("$Revision: 103703 $")]
	public class RestoreTestRun
	{
		private static EvtaBex mLog;

		private RestoreConfig mConfig;

		private string mAgentFlag;

		private string mdesPath;

		private string mPlanId;

		private string mJobId;

		private RestoreStream mRestoreStream;

		private TestRunReceiver mReceiver;

		private RestoreItemReader mReader;

		private OutOfPlaceFilter mFilter;

		private long mDataSize;

		private string mSPath;

		private SiteLevelDeployManagerReport mReport;
	}
}
