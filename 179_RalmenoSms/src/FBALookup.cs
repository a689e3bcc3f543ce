/*
 * An IAccountManager with static instance, lock and logger fields, a static zone string, and
 * per-instance state: the web application and a map from each SharePoint URL zone to its ASP.NET
 * MembershipProvider.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Web.Security;

namespace Ralmeno.Sms
{
    public partial class FBALookup : IAccountManager
    {
        private static FBALookup mInstance;

        private static object lockHelper;

        private static EvtaBex mLog;

        /// <summary>
        /// One entry per zone, since a SharePoint web application can use a different membership
        /// provider in each zone.
        /// </summary>
        private Dictionary<SPUrlZone, MembershipProvider> mProviders;

        private SPWebApplication mWebApplication;

        private static string mZone;

        public bool IsEnable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
    }
}
