/*
 * One-method contract for the account checkers LDAPChecker, LocalChecker, FBAChecker and
 * SPUtilityChecker; CheckWorker holds one.
 */
using Ralmeno.Common;
using System.DirectoryServices;
using System.Runtime.CompilerServices;

namespace Ralmeno.Sms
{
    public interface ICheckExist
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        int IsAlive(string username);
    }
}
