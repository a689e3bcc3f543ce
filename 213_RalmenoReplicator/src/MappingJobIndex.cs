/*
 * Record of one mapping job run: plan, job and mapping ids as strings, UTC run time, report
 * summary and running type.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;

    public class MappingJobIndex
    {
        public string ID;
        public string PlanId;
        public string JobId;
        public string MappingId;
        public DateTime RunTimeUTC;
        public string ReportSummary;
        public RunningType RunningType;
    }
}
