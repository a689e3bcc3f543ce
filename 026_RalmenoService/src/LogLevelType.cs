namespace Ralmeno.Service
{
    ///<summary>
    /// The agent's log levels, as the manager shows them.
    ///</summary>
    public enum LogLevelType
    {
        Error = 0,
        Warning = 1,
        Info = 2,
        Debug = 3,
    }
}
