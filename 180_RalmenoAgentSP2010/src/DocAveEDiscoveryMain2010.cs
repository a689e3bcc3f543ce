/*
 * Holds the main agent's state: a static logger and config shared process-wide, a list of worker
 * threads, a message-queue client and a timeout.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.Office.Server.Search.Query;

using Ralmeno.Module;
using Ralmeno.Common;
using Ralmeno.Logging;
using AveFileSystem;
using Microsoft.SharePoint.AveUtility;

namespace Ralmeno.AgentSP2010
{
    [AveVersion("$Revision: 112868 $")]
    class DocAveEDiscoveryMain2010
    {
        private static EvtaBex mLog;

        private static DocAveEDiscoveryConfig mConfig;

        /// <summary>
        /// The threads started for the agent's work are kept in this list so they can be tracked
        /// together.
        /// </summary>
        private List<Thread> mThreadList;

        private AveMQClient mClient;

        /// <summary>
        /// A DateTime, so it marks a point in time, not a duration.
        /// </summary>
        private DateTime mTimeOut;
    }
}
