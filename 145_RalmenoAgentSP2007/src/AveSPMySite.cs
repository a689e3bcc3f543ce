/*
 * Holds My Site state: a SQL connection exposed read-only through Connection and four XML strings
 * for profile, colleagues, memberships and quick links. The colleague dictionary and the user
 * profile Guid are static, so they are shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Microsoft.SharePoint.Utilities;
using System.Runtime.CompilerServices;

using Ralmeno.Common;
using Ralmeno.Replicator;
using Ralmeno.DocAveProfileService;
using System.Xml.XPath;
using System.Data.SqlClient;

namespace Ralmeno.AgentSP2007
{
    internal class AveSPMySite : AveSPObject
    {
        #region Field

        private static EvtaBex mLog;
        private  AveSqlConnection mConn;

        #endregion

        public AveSqlConnection Connection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mConn;
            }
        }
        #region Static Fields
        
        /// <summary>
        /// Static, so entries added through one instance stay visible to all others for the life of
        /// the process.
        /// </summary>
        private static Dictionary<string, ArrayList> mMySiteColleague;

        public string MySiteProfileXml;
        public string MySiteColleaguesXml;
        public string MySiteMembershipsXml;
        public string MySiteQuickLinksXml;
        private static Guid mUserProfileGuid;
        #endregion
    }
}
