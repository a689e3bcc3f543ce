/*
 * Part of a disposable class holding a SQL connection and command, a 3600 command-timeout
 * constant, and the current SharePoint site, web and list with an app URL. It also keeps
 * string-keyed lists of cached ItemVersionInfo.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public partial class VersionLevelDiscover : IDisposable
    {
        private const int CommandTimeOut = 3600;

        private static EvtaBex mLog = (EvtaBex)EvtaBex.GetLogger(typeof(VersionLevelDiscover));

        protected SqlConnection mDBConn;
        protected SqlCommand mDBCmd;

        string curAppUrl = "";
        SPSite curSite = null;

        SPWeb curWeb = null;
        SPList curList = null;

        Dictionary<string, List<ItemVersionInfo>> mCachedVersionInfos;
    }
}
