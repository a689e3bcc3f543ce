/*
 * An ICheckExist checker that keeps a DirectorySearcher for directory queries.
 */
using Ralmeno.Common;
using System.DirectoryServices;
using System.Runtime.CompilerServices;

namespace Ralmeno.Sms
{
    public partial class LDAPChecker : ICheckExist
    {
        private DirectorySearcher mSearcher;
    }
}
