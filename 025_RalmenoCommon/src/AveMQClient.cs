namespace Ralmeno.Common
{
    ///<summary>
    /// A client of the agent's message queue; the processors that use it keep it as a field.
    ///</summary>
    public class AveMQClient
    {
    }
}
