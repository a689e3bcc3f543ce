/*
 * Holds the entry class's state: a static logger and static config, a list of threads, a
 * message-queue client, and a deadline one minute after the object is created.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;

using Ralmeno.Common;

using Microsoft.SharePoint;
using Microsoft.Office.Server.Admin;
using Microsoft.Win32;
using System.Web.Security;
using System.Web;

using System.Dynamic;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 103707 $")]
    class DocAveSP2007EDiscoveryMain
    {
        private static EvtaBex mLog = EvtaBex.DefaultLogger;
        /// <summary>
        /// Static, so one config is shared by every instance in the process.
        /// </summary>
        private static DocAveEDiscoveryConfig mConfig;
        private List<Thread> mThreadList = new List<Thread>();

        private AveMQClient mClient;
        /// <summary>
        /// The field initializer runs at construction, so the deadline is one minute after the
        /// object is created, in local time.
        /// </summary>
        private DateTime mTimeOut = DateTime.Now.AddMinutes(1);

    }
}
