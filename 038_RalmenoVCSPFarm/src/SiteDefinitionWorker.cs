/*
 * Holds a site definition id with compare and backup workers, both starting null.
 */
namespace Ralmeno.VCSPFarm
{
    public class SiteDefinitionWorker
    {
        string siteDefinitionId;
        WFECompare mCompareWorker = null;
        WFEBackup mBackupWorker = null;
    }
}
