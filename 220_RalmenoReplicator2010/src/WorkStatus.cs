/*
 * Status codes for jobs, with explicit values grouping results (11 to 14), discovery, backup and
 * restore stages (50 to 65) and running (100).
 */
namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Work Status
    /// </summary>
    public enum WorkStatus
    {
        Success = 11,
        Failed = 12,
        Waitting = 13,
        CompleteWithErr = 14,
        /// <summary>
        /// Pause, ResetJob and Resume have no explicit value, so they follow CompleteWithErr as 15,
        /// 16 and 17.
        /// </summary>
        Pause,

        ResetJob,
        Resume,
        Running = 100,
        FinishPreDiscover = 50,
        FinishFormalDiscover = 60,
        FinishInsertBackUpJob = 61,
        FinishBackUp = 62,
        FinishInsertRestoreJob = 63,
        FinishRestore = 64,
        End = 65
    }
}
