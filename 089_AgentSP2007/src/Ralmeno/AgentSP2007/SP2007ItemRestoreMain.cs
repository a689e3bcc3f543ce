/*
 * Keeps restore state in static fields: the log, config and report objects, a template table, a
 * restore lock, and tracking for parent folders and a My Site. Because every field is static, all
 * code in the process shares one copy.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.SPReporting;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;
using System.Collections;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 107709 $")]
    internal class SP2007ItemRestoreMain
    {
        private static EvtaBex mLog;
        private static RestoreConfig mConfig;
        private static RestoreReport mReport;

        private static Hashtable mTemplates;
        private static RestoreLock restoreLock;
        /// <summary>
        /// The parent name and the parent list start empty instead of null, so they can be read
        /// before anything is recorded.
        /// </summary>
        private static string parentOriginName = "";
        private static List<AveSPFolder> parentObjects = new List<AveSPFolder>();
        private static bool isMyProfile = false;
        private static AveSPMySite mySite = null;
    }
}
