namespace Ralmeno.Common
{
    /// <summary>
    /// The names of the working contexts a logger is made for (EvtaBex.Instance).
    /// </summary>
    public static class WorkingContext
    {
        public const string AgentCommon = "AgentCommon";
    }
}
