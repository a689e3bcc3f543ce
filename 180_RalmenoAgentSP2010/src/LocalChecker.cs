/*
 * Implements ICheckExist and keeps a DirectoryEntry from System.DirectoryServices.
 */
using System.DirectoryServices;

namespace Ralmeno.AgentSP2010
{
    public class LocalChecker : ICheckExist
    {
        private DirectoryEntry mChecker;
    }
}
