using System.Collections;
using Ralmeno.AgentFileMigrator;

namespace Ralmeno.AgentFileMigrator
{
    public class VignetteModeSouceTree : SouceTree
    {
        /// <summary>
        /// These four tables are null until assigned.
        /// </summary>
        public string VCMSMigrationJobPath;
        public string VCMSMigrationDestUrl;
        public Hashtable currentIDAndParentIDTable;
        public Hashtable IDAndNameTable;
        public Hashtable pathTable;
        public Hashtable rootsTable;
    }
}
