/*
 * Declares only a revision attribute and a static log field, initially null.
 */
using Ralmeno.Common;
using System.Security;

namespace Ralmeno.SPDRHA.SPDR2010HADBBackup
{
    [AveVersion("$Revision: 113055 $")]
    class SPDR2007HADBBackupMain
    {
        private static EvtaBex mLog = null;
    }
}
