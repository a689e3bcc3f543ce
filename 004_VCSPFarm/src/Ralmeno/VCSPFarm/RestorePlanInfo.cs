namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The job of a farm restore, as the manager sends it in DRRestore, NativeItemControl and
    /// DRSSPRestore messages.
    /// </summary>
    public class RestorePlanInfo
    {
        public string JobId;
    }
}
