/*
 * Sync step status: general states 0–5, SQL mirroring stages 6–10, and log shipping backup and
 * restore stages 11–12.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum HASyncStatus
    {
        Completed=0,
        Pause = 1,
        Failed = 2,
        Skipped = 3,
        Waiting = 4,
        Unknown = 5,

        MirrorFullBak = 6,
        MirrorFullRes = 7,
        MirrorIncBak = 8,
        MirrorIncRes = 9,
        MirrorSetUp = 10,

        LogshippingBak = 11,
        LogshippingRes = 12
    }
}
