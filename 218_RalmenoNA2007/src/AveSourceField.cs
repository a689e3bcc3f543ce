/*
 * Holds a source field's backup name, exposed read-only through BackupName.
 */
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    public class AveSourceField
    {
        string mBackupName;

        public string BackupName
        {
            get { return mBackupName; }
        }
    }
}
