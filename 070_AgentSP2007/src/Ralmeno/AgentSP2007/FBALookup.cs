using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Web.Security;
using Ralmeno.Common;
using System.Runtime.Remoting.Messaging;
namespace Ralmeno.AgentSP2007
{
    public partial class FBALookup : IAccountManager
    {
        /// <summary>
        /// The site wrapper makes its own; mInstance holds the shared one.
        /// </summary>
        internal FBALookup() { }

        private static FBALookup mInstance;
        /// <summary>
        /// Holds one membership provider per SharePoint URL zone.
        /// </summary>
        public Dictionary<SPUrlZone, MembershipProvider> mProviders;
        private SPWebApplication mWebApplication;
        static EvtaBex mLog = EvtaBex.GetLogger(WorkingContext.AgentCommon);
    }
}
