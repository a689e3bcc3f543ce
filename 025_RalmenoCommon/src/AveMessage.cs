namespace Ralmeno.Common
{
    ///<summary>
    /// A message received from a browser process; the processors that read it keep it as a field.
    ///</summary>
    public class AveMessage
    {
    }
}
