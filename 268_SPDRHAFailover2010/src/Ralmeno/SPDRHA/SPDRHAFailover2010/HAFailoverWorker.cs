/*
 * Declares the state for a failover worker: a shared log instance, a time constant, a stamp
 * updater, a stop flag and start and end times.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.IO.Compression;
using Ralmeno.SPDRHA.SPDRHAUtility;
using System.Web.Security;

namespace Ralmeno.SPDRHA.SPDRHAFailover2010
{
    public class HAFailoverWorker
    {
        static EvtaBex mLog = EvtaBex.GetInstance();
        /// <summary>
        /// 3,600,000, one hour in milliseconds.
        /// </summary>
        readonly int KEEPALIVEINTRTVAL = 60 * 60 * 1000;

        ServerStampUpdater mStampUpdate = null;
        bool mKillJobProgressReportThread = false;

        DateTime mStartTime = DateTime.MaxValue;
        DateTime mEndTime = DateTime.MaxValue;
    }
}
