/*
 * Static state for web locks: a logger, a monitor-thread flag that starts false, and a map of
 * active lock records keyed by Guid.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator2010
{   
    public class WebLockManager
    {
        #region static members
        static EvtaBex mLog = EvtaBex.Getlogger();

        #region webLockRecord
        static bool MonitorThreadRunning = false;
        static Dictionary<Guid, WebLockRecord> mActivedWebLock;
        #endregion
        #endregion
    }
}
