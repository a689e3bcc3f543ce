/*
 * ICheckExist implementation that keeps a DirectoryEntry as its checking handle.
 */
using System.DirectoryServices;

using Ralmeno.Common;
using System.Security.Principal;
using System.Management;

namespace Ralmeno.AgentSP2007
{
    public partial class LocalChecker : ICheckExist
    {
        DirectoryEntry mChecker;
    }
}
