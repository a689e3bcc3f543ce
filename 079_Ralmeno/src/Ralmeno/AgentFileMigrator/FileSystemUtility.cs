/*
 * Holds a single static AveCrypto instance, created once at type initialization, and declares no
 * methods.
 */
using System.Windows.Forms;

using Ralmeno.Common;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104264 $")]
    class FileSystemUtility
    {
        private static AveCrypto mCryer = new AveCrypto();
    }
}
