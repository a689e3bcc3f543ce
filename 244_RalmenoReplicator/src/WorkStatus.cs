/*
 * Work status codes numbered 11 through 17, so Success is 11 and Resume is 17.
 */
namespace Ralmeno.Replicator
{
    public enum WorkStatus : int
    {
        Success = 11,
        Failed = 12,
        Waitting = 13,
        CompleteWithErr = 14,
        Pause = 15,
        ResetJob = 16,
        Resume = 17,
    }
}
