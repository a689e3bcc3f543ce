namespace Ralmeno.Common
{
    /// <summary>
    /// Severity of a log entry. A lower value is more severe; the aliases name the same levels
    /// under the words the callers use. Fatal is above Error, Method and Verbose2 trace below
    /// Verbose.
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
        Fatal = -1,
        Normal = Info,
        Method = 5,
        Verbose2 = 6,
    }
}
