/*
 * Backup type derived from NativeBackupDB, holding a TDPCommand that starts null.
 */
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    class TDPBackupDB : NativeBackupDB
    {
        private TDPCommand tdpCommand = null;
    }
}
