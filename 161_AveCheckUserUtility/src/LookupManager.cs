using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace AveCheckUserUtility
{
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
