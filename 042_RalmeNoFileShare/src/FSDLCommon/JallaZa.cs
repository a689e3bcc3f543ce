namespace Ralmeno.FSDL.Common
{
    /// <summary>
    /// Severity of a connector log entry, the same levels as the agent's Ralmeno.Common.JallaZa.
    /// </summary>
    public enum JallaZa
    {
        Error = 0,
        Warn = 1,
        Info = 2,
        Debug = 3,
        Verbose = 4,
        Fatal = Error,
        SystemError = Error,
        CriticalError = Error,
    }
}
