/*
 * ICheckExist implementation that keeps a DirectorySearcher for directory queries.
 */
using System.DirectoryServices;

using Ralmeno.Common;
using System.Security.Principal;
using System.Management;

namespace Ralmeno.AgentSP2007
{
    public partial class LDAPChecker : ICheckExist
    {
        DirectorySearcher mSearcher;
    }
}
