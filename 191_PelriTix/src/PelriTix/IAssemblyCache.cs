/*
 * Declares managed mirrors of the global assembly cache COM interface, along with the flag,
 * disposition and structure types that its methods exchange, so that callers can install, query
 * and uninstall assemblies. The numeric values, field order and method order must match the native
 * definitions, because they cross the COM boundary as raw integers, memory layouts and vtable
 * slots.
 */
using System;
using System.Runtime.InteropServices;

namespace PelriTix
{
    internal enum CreateAssemblyNameObjectFlags
    {
        CANOF_DEFAULT = 0,
        CANOF_PARSE_DISPLAY_NAME = 0x1,
    }

    [Flags]
    internal enum AssemblyNameDisplayFlags
    {
        VERSION =                   0x00000001,
        CULTURE =                   0x00000002,
        PUBLIC_KEY_TOKEN =          0x00000004,
        PROCESSORARCHITECTURE =     0x00000020,
        RETARGETABLE =              0x00000080,
        /// <summary>
        /// Combining the five flags gives 0x1|0x2|0x4|0x80|0x20 = 0xA7, so a flag added above is
        /// not covered by ALL unless it is also added here.
        /// </summary>
        ALL =                       VERSION |
                                    CULTURE |
                                    PUBLIC_KEY_TOKEN |
                                    RETARGETABLE |
                                    PROCESSORARCHITECTURE,
    }

    [Flags]
    internal enum AssemblyCacheFlags
    {
        GAC = 2,
    }

    /// <summary>
    /// The members take implicit values from 0 in declaration order (Unknown = 0, Uninstalled = 1,
    /// up to ReferenceNotFound = 6), so reordering them changes how the native out value is read.
    /// </summary>
    public enum AssemblyCacheUninstallDisposition
    {
        Unknown,
        Uninstalled,
        StillInUse,
        AlreadyUninstalled,
        DeletePending,
        HasInstallReference,
        ReferenceNotFound,
    }

    public enum AssemblyCommitFlags
    {
        Default = 1,
        Force = 2,
    }


    /// <summary>
    /// Sequential layout keeps the fields in their declared order, so the struct lines up with the
    /// native structure field for field.
    /// </summary>
    [
    StructLayout(LayoutKind.Sequential)]
    internal struct AssemblyInfo
    {
        public int cbAssemblyInfo;      // size of this structure for future expansion
        public int assemblyFlags;       // flags
        public Int64 assemblySizeInKB;  // size of assembly in KB
        [MarshalAs(UnmanagedType.LPWStr)]
        public string currentAssemblyPath;// full path to assembly
        public int cchBuf;        // size of path buf.
    }

    /// <summary>
    /// With ComImport and an IUnknown-based interface, calls are dispatched by vtable slot in
    /// declaration order, so these methods must stay in this order.
    /// </summary>
    [
        ComImport,
        GuidAttribute("e707dcde-d1cd-11d2-bab9-00c04f8eceae"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    internal interface IAssemblyCache
    {
        /// <summary>
        /// PreserveSig returns the native HRESULT as an int instead of throwing, so callers must
        /// check for a negative result themselves.
        /// </summary>
        [PreserveSig()]
        int UninstallAssembly(
                                int flags,
                                [MarshalAs(UnmanagedType.LPWStr)]
                                String assemblyName,
                                InstallReference refData,
                                out AssemblyCacheUninstallDisposition disposition
                                );

        [PreserveSig()]
        int QueryAssemblyInfo(
                                int flags,
                                [MarshalAs(UnmanagedType.LPWStr)]
                                String assemblyName,
                                ref AssemblyInfo assemblyInfo
                                );

        /// <summary>
        /// Holds a vtable slot so that the later methods map to the right native entries, and
        /// removing it would shift every following call.
        /// </summary>
        [PreserveSig()]
        int Reserved(
                        int flags,
                        IntPtr pvReserved,
                        out Object ppAsmItem,
                        [MarshalAs(UnmanagedType.LPWStr)]
                        String assemblyName
                    );

        /// <summary>
        /// Holds the next vtable slot for the same reason, keeping InstallAssembly at its native
        /// position.
        /// </summary>
        [PreserveSig()]
        int Reserved(
                        out Object ppAsmScavenger
                    );

        [PreserveSig()]
        int InstallAssembly(
                            int flags,
                            [MarshalAs(UnmanagedType.LPWStr)]
                            String assemblyFilePath,
                            InstallReference refData
                            );
    }
}
