/*
 * ItemDeleter holds job detail lists, a report, the small job id and a mapping config, with a
 * static EvtaBex shared by all instances.
 */
using System;
using System.Collections.Generic;


using Ralmeno.Common;
using Ralmeno.DataTransfer;

using Microsoft.SharePoint;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public class ItemDeleter
    {
        private static EvtaBex mLog;

        private List<JobDetailList> mDetailLists;

        private IReplicatorReport mReport;

        private Guid mSmallJobID;

        private ReplicatorMappingConfig mMappingConfig;
    }
}
