namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A handler of the messages a control job receives from its member agents.
    /// </summary>
    public interface IMessageProcessor
    {
    }
}
