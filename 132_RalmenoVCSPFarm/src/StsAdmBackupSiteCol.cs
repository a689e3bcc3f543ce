/*
 * Backup type derived from NativeBackupDB, holding a SqlConnection that starts null.
 */
using System.Data.SqlClient;
using System.IO.Compression;

using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    public class StsAdmBackupSiteCol : NativeBackupDB
    {
        //Variables.
        private SqlConnection conn = null;
    }
}
