/*
 * Keeps the state used while restoring a site's users and groups: a mapping table exposed as
 * AddedUserMapping, the owning AveSPSite, the restore streams, the group being processed with its
 * old and new ids, and per-instance caches. Dispose has an empty body.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.SharePoint;
using Ralmeno.Common;
using Ralmeno.AVE;
using Ralmeno.AveConcurrentQueue;
using Microsoft.SharePoint.Administration;
using System.Collections;
using Microsoft.SharePoint.MasterPages;

using Ralmeno.Util;
using System.Windows;
using Ralmeno.AgentSP2007.DataTransfer.Common;
using Ralmeno.DataTransfer.Common;
using Ralmeno.ExternalModule.FBAIntegration;
using System.Collections.Generic;
using Ralmeno.Lib.Util;
using Ralmeno.DOCAVE.SharePointAll;
using Ralmeno.AgentSP2007.WrapperHelperClass;
using System.Web.UI;
using Ralmeno.DocAve.FrameBasedAgent;
using Microsoft.SharePoint.Navigation;

namespace Ralmeno.AgentSP2007
{
	[AveVersion("$Revision: 124386 $")]	
	public partial class AveSPMembers : AveSPObject, IDisposable
	{
        private static EvtaBex mLog;
		Hashtable mMapping;
		AveSPSite mAveSite;
		public RestoreStream mReader;
		public FileRestoreStream mStream;
		SPGroup mGroup = null;
		int mOldId;
		int mNewId;

		Dictionary<int,int> mGroupAndItsSourceOwner;

		string mUserInformationListTitleColName = "Title";
		string mUserInformationListNameColName = "ImnName";
		Guid mUserInformationListId = Guid.Empty;

		static List<string> mEnsureUserFailure;

        public Hashtable AddedUserMapping
        {
            get { return mMapping; }
        }

        #region whether Ensure User by UserID
        /// <summary>
        /// This lock object is static, so a single instance is shared by every AveSPMembers in the
        /// process; mNonGroupUserCache below belongs to each instance on its own.
        /// </summary>
        static private object _SYNC = new object();
        Hashtable mNonGroupUserCache = new Hashtable();
        #endregion

        public void Dispose()
        {
        }
    }
}
