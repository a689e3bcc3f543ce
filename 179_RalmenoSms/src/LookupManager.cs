using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace Ralmeno.Sms
{
    /// <summary>
    /// user checker.
    /// </summary>
    public partial class LookupManager : IAccountManager
    {/// <summary>
    /// Use to search in all zones.
    /// </summary>
    public const string ALLZONES = "(All zones)";

        /// <summary>
        /// logger instance.
        /// </summary>
        private static EvtaBex mLog;

        /// <summary>
        /// manager one.
        /// </summary>
        private IAccountManager mFirst;

        /// <summary>
        /// manager sec.
        /// </summary>
        private IAccountManager mSecond;

        /// <summary>
        /// whether enable.
        /// </summary>
        public bool IsEnable
        {
            // Get-only auto property, so only LookupManager itself can assign it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// used to get detail info.
        /// </summary>
        private class SPLookup
        {
            /// <summary>
            /// search result.
            /// </summary>
            private List<UserDetail> mResult;

            /// <summary>
            /// is search db directly.
            /// </summary>
            private bool mIsSearchDB;

            /// <summary>
            /// the database connection string.
            /// </summary>
            private string mConnnecString;

            /// <summary>
            /// the sql commond.
            /// </summary>
            private SqlCommand mCommand;

            /// <summary>
            /// the current web Application.
            /// </summary>
            private SPWebApplication mWebApplication;

            /// <summary>
            /// user name.
            /// </summary>
            private string mUserName;

            /// <summary>
            /// find it.
            /// </summary>
            private bool mIsFind;

            /// <summary>
            /// search flag.
            /// </summary>
            private AccountSearchFlag mFlag;

            /// <summary>
            /// the account is FBA or AD account.
            /// </summary>
            private bool? mIsFBA;
        }
    }
}
