/*
 * Sixteen task kinds numbered 0 to 15, so inserting a member shifts the numbers of those after it.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public enum TaskType
    {
        DashBoard,
        DiskFreeSpace,
        GatherDashBoardInfo,
        BringOfflineProduct,
        Fallback,
        FailoverMirrorRole,
        GetContentDBWebInfo,
        FewBrowser,
        ClusterNode,
        AddAlias,
        AddLogins,
        InstanceVersion,
        GetSiteCollectionInfoInDB,
        BringOnlineContentDB,
        GetSPInfo,
        RecoveryDBStatus
    }

}
