/*
 * Static holder of update SQL for the SmallJobIndex table, plus an EvtaBex instance. The statement
 * overwrites every listed column on the row whose ID equals @ID, so a caller must supply all
 * values even to change one field.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;
    using System.Data.SqlClient;

    [AveVersion("$Revision: 103701 $")]
    public static class SmallJobIndexCtrl
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(SmallJobIndexCtrl));
        private static string updateSQLStr = "\nUPDATE [SmallJobIndex] SET \r\n[PlanId] = @PlanId,\r\n[JobId] = @JobId,\r\n[MappingId] = @MappingId,\r\n[WebApp] = @WebApp,\r\n[WebAppId] = @WebAppId,\r\n[Site] = @Site,\r\n[SiteId] = @SiteId,\r\n[PrimaryFullPath] = @PrimaryFullPath,\r\n[PrimaryWebName] = @PrimaryWebName,\r\n[PrimaryWebID] = @PrimaryWebID,\r\n[SecondaryFullPath] = @SecondaryFullPath,\r\n[SecondaryWebName] = @SecondaryWebName,\r\n[SecondaryWebID] = @SecondaryWebID,\r\n[PrimaryTree] = @PrimaryTree,\r\n[SecondaryTree] = @SecondaryTree,\r\n[PrimaryAgent] = @PrimaryAgent,\r\n[SecondaryAgent] = @SecondaryAgent,\r\n[Size] = @Size,\r\n[PrecedingWebJobID] = @PrecedingWebJobID,\r\n[JobType] = @JobType,\r\n[RunningType] = @RunningType,\r\n[Progress] = @Progress,\r\n[JobDetailCount] = @JobDetailCount,\r\n[InDBOrder] = @InDBOrder,\r\n[IntegrityType] = @IntegrityType,\r\n[NeedFormalDiscover] = @NeedFormalDiscover,\r\n[SecondarySmallJobId] = @SecondarySmallJobId,\r\n[PrimaryErrorWrk] = @PrimaryErrorWrk,\r\n[ScondaryErrorWrk] = @ScondaryErrorWrk,\r\n[IsPrimary] = @IsPrimary,\r\n[Varchar3] = @Varchar3,\r\n[Varchar4] = @Varchar4,\r\n    [Varchar5] = @Varchar5,\r\n    [Xml] = @Xml,\r\n\t[ScheduleID] = @ScheduleID\r\n WHERE ID = @ID";
    }
}
