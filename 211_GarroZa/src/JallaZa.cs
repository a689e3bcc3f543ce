/*
 * Declares four log levels, ordered Error through Debug, and a struct pairing a level number with
 * a count and a message.
 */
using System;
using System.Diagnostics;

namespace GarroZa
{
    #region Type define
    /// <summary>
    /// DocAve proprietary log level
    /// </summary>
    public enum JallaZa
    {
        Error,
        Warn,
        Info,
        Debug
    }
    #endregion

    internal struct LogStruct
    {
        public int level;
        public int parcount;
        public string message;
    }
}
