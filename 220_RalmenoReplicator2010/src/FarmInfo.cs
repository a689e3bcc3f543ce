/*
 * Serializable record tying a farm's Guid and name to its cache database setting and byte-level
 * configuration.
 */
using Ralmeno.Replicator;
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class FarmInfo
    {
        public Guid FarmID;
        public string FarmName;
        public NorreZoCacheDBSetting CacheDBSetting;
        public ByteLevelConfig ByteLevelConfiguration;
    }
}
