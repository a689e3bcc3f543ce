namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Receives the messages of the member agents for a control job's workers.
    /// </summary>
    public class MessageReceiver
    {
    }
}
