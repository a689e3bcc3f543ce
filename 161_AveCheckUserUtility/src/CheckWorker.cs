using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace AveCheckUserUtility
{
    public class CheckWorker
    {
        #region Properties
        private static EvtaBex mLog;
        private ICheckExist mChecker;
        private List<SPUser> mUsers;
        private List<int> mResults;
        private bool mIsCompleted;
        private object mLocker;
        private string mDomainName;

        public ICheckExist InternalChecker
        {
            get { return mChecker; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by callers show up in the worker.
        /// </summary>
        public List<SPUser> Users
        {
            get
            {
                return this.mUsers;
            }
        }

        /// <summary>
        /// Also the live list, and the same sharing applies.
        /// </summary>
        public List<int> Results
        {
            get
            {
                return this.mResults;
            }
        }

        public bool IsCompelted
        {
            get { return mIsCompleted; }
            // The setter is public, so code outside the worker can change the completion state
            // too.
            set { mIsCompleted = value; }
        }

        #endregion
    }

    #region LookupManager

    public partial class LookupManager : IAccountManager
    {
        #region Properties
        public const string ALLZONES = "(All zones)";

        private static EvtaBex mLog;
        private IAccountManager mFirst;
        private IAccountManager mSecond;

        public bool IsEnable
        {
            // Both mFirst and mSecond must be non-null before this is read. The result is true
            // when either manager is enabled.
            get { return (mFirst.IsEnable || mSecond.IsEnable); }
        }

        #endregion

        #region SPLookup
        private class SPLookup 
        {
            #region Properties
            #region variable
            private List<UserDetail> mResult;
            private bool mIsSearchDB;
            private string mConnnecString;
            private System.Data.SqlClient.SqlCommand mCommand;
            private SPWebApplication mWebApplication;
            private string mUserName;
            private bool mIsFind;
            private AccountSearchFlag mFlag;

            /// <summary>
            /// Nullable, so it can stay unset as well as true or false.
            /// </summary>
            private bool? mIsFBA;
            #endregion
            #endregion
        }
        #endregion
    }
    #endregion
}
