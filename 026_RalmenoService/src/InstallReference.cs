using System;
using System.Runtime.InteropServices;

namespace Ralmeno.Service
{
    ///<summary>
    /// FUSION_INSTALL_REFERENCE of the GAC interface.
    ///</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class InstallReference
    {
        public int cbSize;
        public int flags;
        public Guid guidScheme;
        public string identifier;
        public string nonCannonicalData;
    }
}
