namespace Ralmeno.VCSPFarm.Message
{
    /// <summary>
    /// The job of a native item control: the manager sends it as a NativeJobInfo element.
    /// </summary>
    public class NativeJobInfo
    {
        public string JobId;
    }
}
