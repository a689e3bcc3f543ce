/*
 * Holds a DateTime stamp, a job ID string and a protected logger that subclasses can use. The
 * stamp is DateTime.MinValue until it is assigned.
 */
#region using
using System;
using Ralmeno.Common;
using Microsoft.SharePoint;
using System.Xml.XPath;

#endregion

namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 115144 $")]
    class ServerStampUpdater
    {
        private DateTime stamp;
        private string jobId;
        /// <summary>
        /// logger
        /// </summary>
        protected EvtaBex mLog;
    }
}
