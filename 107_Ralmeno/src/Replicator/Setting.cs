/*
 * Serializable replication settings: a data configuration byte, byte-level and two-way flags, a
 * content database ID, and option objects for replication, conflicts, filtering and user mappings.
 * Each option object gets a default at construction.
 */
using System;

namespace Ralmeno.Replicator
{
    [Serializable]
    public class Setting
    {
        public byte DataConfiguration;
        public bool IsByteLevelDifferencing;
        public bool IsTwoWay;
        public string ContentDatabaseId;
        /// <summary>
        /// Derived from IsTwoWay on every read and always its opposite; it has no field of its own.
        /// </summary>
        public bool IsOneWay
        {
            get {
                return !(this.IsTwoWay);
            }
        }

        string m_LanguageMappingXml;
        public string LanguageMappingXml
        {
            get
            {
                return m_LanguageMappingXml ;
            }
        }

        public ReplicationOption ReplicationOption = ReplicationOption.Default;
        public ConflictOption ConflictOption = new ConflictOption();
        public FilterRule FilterRule = Ralmeno.Replicator.FilterRule.Default;
        public UserMappings UserMappings = new UserMappings();
    }
}
