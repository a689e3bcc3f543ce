/*
 * Declares ConnectorWorker with only static fields, so all instances share one EvtaBex and one
 * ConnectorWorkerConfig.
 */
using Ralmeno.Common;

using System.Configuration;
using System.Management;
using System.IO;

using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.ServiceProcess;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// Configuration and Worker
    /// </summary>
    internal class ConnectorWorker
    {
        private static EvtaBex mLog = new EvtaBex(typeof(ConnectorWorker).FullName);
        /// <summary>
        /// Static, so one config is shared by every ConnectorWorker; it stays null until it is
        /// assigned.
        /// </summary>
        private static ConnectorWorkerConfig config;

    }
}
