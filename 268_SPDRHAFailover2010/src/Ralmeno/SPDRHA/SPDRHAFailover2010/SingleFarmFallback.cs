/*
 * Declares the state for a single-farm fallback: a job id, a stamp updater, a web-application list
 * keyed by name and start and end times.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.IO.Compression;
using Ralmeno.SPDRHA.SPDRHAUtility;
using System.Web.Security;

namespace Ralmeno.SPDRHA.SPDRHAFailover2010
{
    internal class SingleFarmFallback
    {
        static EvtaBex mLog = EvtaBex.GetInstance();
        /// <summary>
        /// 3,600,000, one hour in milliseconds.
        /// </summary>
        readonly int KEEPALIVEINTRTVAL = 60 * 60 * 1000;

        string mJobId;
        ServerStampUpdater mStampUpdate = null;
        /// <summary>
        /// Entries are kept in key order, and each key maps to a list of strings.
        /// </summary>
        SortedList<string, List<string>> mBringOfflineWebApps = null;
        bool mKillJobProgressReportThread = false;

        DateTime mStartTime = DateTime.MaxValue;
        DateTime mEndTime = DateTime.MaxValue;
    }
}
