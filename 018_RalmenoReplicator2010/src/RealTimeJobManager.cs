/*
 * Keeps its event tasks private and exposes the job type, job detail lists and leaf node Guids as
 * public fields, so callers read and write them directly.
 */
using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Microsoft.SharePoint.Security;



namespace Ralmeno.Replicator2010
{
    public class RealTimeJobManager
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private List<EventTask> mTasks;
        public EventJobType mJobType;
        public List<JobDetailList> mJobDetails;
        public List<Guid> mLeafNodeIDS;              
    }
}
