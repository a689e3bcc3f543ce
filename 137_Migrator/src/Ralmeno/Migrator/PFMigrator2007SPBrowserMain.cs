/*
 * Holds the message-queue client, deadline and migration-mode switch for the SharePoint browser's
 * entry point.
 */
using System;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.Migrator
{
    [AveVersion("$Revision: 103701 $")]
    class PFMigrator2007SPBrowserMain
    {
        private static EvtaBex mLog;
        public bool mIsMigrationMode;
        /// <summary>
        /// Public and not readonly, so any code can replace this id.
        /// </summary>
        public static string PF_BROWSERID = "43053A18-69B2-47a3-B42B-95690EA46CD8";

        private AveMQClient mMQClient;
        private DateTime mDeadLine;
    }
}
