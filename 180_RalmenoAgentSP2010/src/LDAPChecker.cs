/*
 * Implements ICheckExist and keeps a DirectorySearcher from System.DirectoryServices.
 */
using System.DirectoryServices;

namespace Ralmeno.AgentSP2010
{
    public class LDAPChecker : ICheckExist
    {
        private DirectorySearcher mSearcher;
    }
}
