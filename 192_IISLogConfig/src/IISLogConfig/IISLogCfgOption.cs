/*
 * Holds state for configuring IIS logging on one server: the virtual directory map, the IIS 6
 * flag, a job id, a SQLite wrapper and an event log.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Diagnostics;
using SyroTor;
using System.Timers;

namespace IISLogConfig
{
    public class IISLogCfgOption
    {
        private string mServer;
        private Dictionary<string, string> mVirtualDirs;
        private bool iSIIS6 = false;
        private string jobId = "";
        private IISLogSQLiteWrapper sqlWrapper;
        private EventLog m_Logger;
    }
}
