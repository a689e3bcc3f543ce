/*
 * Account lookup through ASP.NET membership providers that implements IAccountManager for one
 * SharePoint web application. The static mInstance and lockHelper fields are shared by every
 * caller.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.Web.Security;

namespace AveCheckUserUtility
{
    public partial class FBALookup : IAccountManager
    {
        #region Properties

        private static FBALookup mInstance;
        private static object lockHelper;
        private static EvtaBex mLog;
        /// <summary>
        /// Keyed by zone, so each SPUrlZone maps to at most one provider.
        /// </summary>
        private Dictionary<SPUrlZone, MembershipProvider> mProviders;
        private SPWebApplication mWebApplication;
        private static string mZone;

        public bool IsEnable
        {
            get { return (mFBAEnable); }
        }


        #endregion
    }
}
