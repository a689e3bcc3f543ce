/*
 * Describes one SQL Server instance by name, instance name, version and clustering, with a static
 * EvtaBex reference.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public class SQLServer
    {
        public string Name;
        public string InstanceName;
        public bool IsClustered;
        public string Version;
        public string Instance;

        private static EvtaBex mLog = EvtaBex.Instance;
    }
}
