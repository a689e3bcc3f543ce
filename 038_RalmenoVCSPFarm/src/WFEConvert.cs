/*
 * Holds a backup worker, starting null, and a parameter dictionary.
 */
using System.Collections.Generic;

namespace Ralmeno.VCSPFarm
{
    public class WFEConvert
    {
        WFEBackup mBackupWorker = null;
        Dictionary<string, object> paras;
    }
}
