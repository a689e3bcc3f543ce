/*
 * Two logging verbosity levels: Info is zero and Debug is one.
 */
using System;
using System.Diagnostics;

namespace Ralmeno.Replicator.EventHandler
{
    internal enum LogLevel
    {
        Info = 0,
        Debug = 1
    };
}
