/*
 * Declares an internal class whose only member is a static AveCrypto field.
 */
using Ralmeno.Common;
using System.Security.Cryptography;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion(@"$Revision: 104248 $")]
    class FileSystemUtility
    {
        private static AveCrypto mCryer;
    }
}
