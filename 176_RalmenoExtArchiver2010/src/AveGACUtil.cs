using System.EnterpriseServices.Internal;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// Puts an assembly file into the global assembly cache and takes it out again.
    /// </summary>
    public class AveGACUtil
    {
        public void InstallAssembly(string assemblyPath)
        {
            new Publish().GacInstall(assemblyPath);
        }

        public void RemoveAssembly(string assemblyPath)
        {
            new Publish().GacRemove(assemblyPath);
        }
    }
}
