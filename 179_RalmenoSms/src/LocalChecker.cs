/*
 * An ICheckExist checker that keeps one DirectoryEntry as its lookup handle.
 */
using Ralmeno.Common;
using System.DirectoryServices;
using System.Runtime.CompilerServices;
using System.Security.Principal;

namespace Ralmeno.Sms
{
    public partial class LocalChecker : ICheckExist
    {
        private DirectoryEntry mChecker;
    }
}
