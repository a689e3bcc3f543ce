/*
 * Describes a SQL Server instance by its name, instance name, clustered flag and version, with a
 * shared static logger.
 */
using System;
using Microsoft.Win32;
using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class SQLServer
    {
        
        public string Name;
        public string InstanceName;
        public bool IsClustered;
        public string Version;
        public string Instance;
        private static EvtaBex mLog;

    }    
}
