/*
 * Internal class holding a stamp time and a job ID alongside a log.
 */
using System;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    class ServerStampUpdater
    {
        private DateTime stamp;
        private string jobId;
        protected EvtaBex mLog;
    }
}
