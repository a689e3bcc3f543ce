using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Ralmeno.AgentSP2007.Com.Ralmeno.Webservice;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Main class for restore.
    /// </summary>
    [AveVersion("$Revision: 103707 $")]
    internal class SP2007ArchiveRestoreMain
    {
        private static EvtaBex mLog;
        /// <summary>
        /// Static, so one configuration and one report serve the whole restore run in this process.
        /// </summary>
        private static RestoreConfig mConfig;
        private static RestoreReport mReport;

        private static string parentOriginName = null;
        private static List<AveSPFolder> parentObjects;
        /// <summary>
        /// the SPSecurity Object to restore in elevation mode
        /// </summary>
        private static SPSecurity.CodeToRunElevated mElevatedCode ;
    }
}
