/*
 * EventSecondaryThreads implements ITransferNotifier and holds a Message, a database helper, a
 * thread job id and a small job id, a report queue, the JobManager and a list of successful item
 * strings.
 */
using System;

namespace Ralmeno.Replicator
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using System.Data.SqlClient;
    using Ralmeno.Common;
    using Ralmeno.DataTransfer;




    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;

    [AveVersionAttribute("$Revision: 103701 $")]
    public class EventSecondaryThreads : ITransferNotifier
    {
        /// <summary>
        /// Static, so one logger is shared by all instances.
        /// </summary>
        private static EvtaBex mLog;

        private Message mMessage;

        private MSSQLDBHelper mGlobalDataHelper;

        private Guid mThreadJobId;

        private Guid mSmallJobId;

        private ReportItemQueue mReportQueue;

        private JobManager mJobManager;

        private List<string> mSuccessItems;
    }
}
