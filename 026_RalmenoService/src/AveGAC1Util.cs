using System;
using System.Runtime.InteropServices;

namespace Ralmeno.Service
{
    ///<summary>
    /// Installs and removes assemblies in the global assembly cache through fusion.dll.
    ///</summary>
    public class AveGAC1Util
    {
        [DllImport("fusion.dll")]
        private static extern int CreateAssemblyCache(out IAssemblyCache ppAsmCache, int reserved);

        private IAssemblyCache GetCache()
        {
            IAssemblyCache cache;
            Marshal.ThrowExceptionForHR(CreateAssemblyCache(out cache, 0));
            return cache;
        }

        public void InstallAssembly(string path)
        {
            Marshal.ThrowExceptionForHR(GetCache().InstallAssembly(2, path, null));
        }

        public void RemoveAssembly(string path)
        {
            AssemblyCacheUninstallDisposition disposition;
            string name = System.Reflection.AssemblyName.GetAssemblyName(path).FullName;
            Marshal.ThrowExceptionForHR(GetCache().UninstallAssembly(0, name, null, out disposition));
        }

        public bool IsHaveAssembly(string path)
        {
            AssemblyInfo info = new AssemblyInfo();
            info.cbAssemblyInfo = Marshal.SizeOf(typeof(AssemblyInfo));
            string name = System.Reflection.AssemblyName.GetAssemblyName(path).FullName;
            return GetCache().QueryAssemblyInfo(0, name, ref info) == 0;
        }
    }
}
