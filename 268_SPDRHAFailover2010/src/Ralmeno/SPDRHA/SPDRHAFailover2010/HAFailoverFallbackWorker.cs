/*
 * Declares the state for a fallback worker: a shared log instance, a time constant, a server stamp
 * updater, a sorted web-application list and start and end times, all set to default values.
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
    public class HAFailoverFallbackWorker
    {
        static EvtaBex mLog = EvtaBex.GetInstance();
        /// <summary>
        /// 60 * 60 * 1000 is 3,600,000, one hour in milliseconds.
        /// </summary>
        readonly int KEEPALIVEINTRTVAL = 60 * 60 * 1000;

        ServerStampUpdater mStampUpdate = null;
        SortedList<string, List<string>> mBringOfflineWebApps = null;
        bool mKillJobProgressReportThread = false;

        DateTime mStartTime = DateTime.MaxValue;
        DateTime mEndTime = DateTime.MaxValue;
    }
}
