namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The plan and job of a farm backup, as the manager sends it in a DRBackup message.
    /// </summary>
    public class BackupPlanInfo
    {
        public string PlanId;
        public string JobId;
    }
}
