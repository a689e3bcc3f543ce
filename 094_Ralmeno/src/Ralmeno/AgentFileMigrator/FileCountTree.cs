using System.IO;

using Ralmeno.Common;
using FileMigratorCommon;
using Ralmeno.AgentFileMigrator;

namespace Ralmeno.AgentFileMigrator
{
    /// <summary>
    /// File count, calculating the number of files migrated.
    /// </summary>
    public class FileCountTree : SouceTree
    {
        /// <summary>
        /// Starts at zero and has no public setter, so only this class can change it.
        /// </summary>
        private int mTotalFiles = 0;

        public int TotalFiles
        {
            get 
            { 
                return mTotalFiles; 
            }
        }        
    }
}
