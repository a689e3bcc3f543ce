namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The level of a farm backup: "Full", "Incre" or "Diff" in the job's settings.
    /// </summary>
    public enum BackupLevels
    {
        Full,
        Incremental,
        Differential
    }
}
