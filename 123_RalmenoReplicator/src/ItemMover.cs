/*
 * ItemMover, internal to its assembly, holds job detail lists, a report, the small job id and a
 * mapping config.
 */
using System;
using System.Collections.Generic;
using Ralmeno.DataTransfer;


using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    class ItemMover
    {
        private static EvtaBex mLog;

        private List<JobDetailList> mDetailLists;

        private IReplicatorReport mReport;

        private Guid mSmallJobID;

        private ReplicatorMappingConfig mMappingConfig;
    }
}
