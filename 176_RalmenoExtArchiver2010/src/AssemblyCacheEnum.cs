using System;
using System.Runtime.InteropServices;
using System.Text;
using Ralmeno.Service;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// Walks the global assembly cache through fusion's assembly enumerator: each GetNextAssembly
    /// gives the next assembly's display name (name, version, culture, public key token), null after
    /// the last. A given name limits the walk to the assemblies of that name; null walks them all.
    /// </summary>
    public class AssemblyCacheEnum
    {
        private const int ASM_CACHE_GAC = 2;
        private const int CANOF_PARSE_DISPLAY_NAME = 1;
        /// <summary>Version, culture, public key token, processor architecture and retargetable.</summary>
        private const int ASM_DISPLAYF_FULL = 0x01 | 0x02 | 0x04 | 0x20 | 0x80;

        private readonly IAssemblyEnum mEnum;
        private bool mDone;

        public AssemblyCacheEnum(string assemblyName)
        {
            IAssemblyName name = null;
            if (assemblyName != null)
            {
                Marshal.ThrowExceptionForHR(CreateAssemblyNameObject(out name, assemblyName, CANOF_PARSE_DISPLAY_NAME, IntPtr.Zero));
            }
            Marshal.ThrowExceptionForHR(CreateAssemblyEnum(out mEnum, IntPtr.Zero, name, ASM_CACHE_GAC, IntPtr.Zero));
        }

        public string GetNextAssembly()
        {
            IAssemblyName name;
            if (mDone || mEnum.GetNextAssembly(IntPtr.Zero, out name, 0) != 0 || name == null)
            {
                mDone = true;
                return null;
            }
            int length = 0;
            name.GetDisplayName(null, ref length, ASM_DISPLAYF_FULL);
            StringBuilder display = new StringBuilder(length);
            Marshal.ThrowExceptionForHR(name.GetDisplayName(display, ref length, ASM_DISPLAYF_FULL));
            return display.ToString();
        }

        [DllImport("fusion.dll")]
        private static extern int CreateAssemblyEnum(out IAssemblyEnum ppEnum, IntPtr pUnkReserved, IAssemblyName pName, int flags, IntPtr pvReserved);

        [DllImport("fusion.dll")]
        private static extern int CreateAssemblyNameObject(out IAssemblyName ppAssemblyNameObj,
            [MarshalAs(UnmanagedType.LPWStr)] string szAssemblyName, int flags, IntPtr pvReserved);
    }
}
