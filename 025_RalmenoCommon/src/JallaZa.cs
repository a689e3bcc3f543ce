namespace Ralmeno.Common
{
    /// <summary>
    /// Severity of a log entry. A lower value is more severe; the aliases name the same levels
    /// under the words the callers use.
    /// </summary>
    public enum JallaZa
    {
        Error = 0,
        Warn = 1,
        Info = 2,
        Debug = 3,
        Verbose = 4,
        Critical = Error,
        Severe = Error,
        Exception = Error,
        Warning = Warn,
        Fatal = Error,
        Normal = Info,
        Method = Verbose,
        Verbose2 = Verbose,
        FatalError = Error,
        SevError = Error,
        SystemError = Error,
        CriticalError = Error,
        Information = Info,
    }
}
