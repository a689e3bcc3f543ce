/*
 * Holds the state of one restore run: its RestoreConfig, a file handler, the job type, a list of
 * failed names, a SqlCommand, and progress values alongside the progressLock object.
 */
using System.Collections.Generic;
using Ralmeno.AgentSP2007;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using System.Data.SqlClient;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSiteLevelDeployManager
{
	[AveVersion("$Revision: 103703 $")]
	public class RestoreController
	{
		private static EvtaBex mLog;

		private RestoreConfig mConfig;

		private SiteLevelDeployManagerFileHandler mFileHandler;

		private object progressLock;

		private CommonFunc.BackupAndRestoreType mJobType;

		private List<string> mRestoreFailedList;

		private SqlCommand mCmd;

		private int mLastProgress;

		private int intProgress;

		private string strDetail;
	}
}
