/*
 * Serializable bundle of the security, configuration and content options for replication.
 */
using Ralmeno.Replicator;
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class ReplicationOption
    {
        public SecurityOption SecurityOption;
        public ConfigurationOption ConfigurationOption;
        public ContentOption ContentOption;
    }
}
