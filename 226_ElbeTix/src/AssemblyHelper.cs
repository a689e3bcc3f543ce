/*
 * Declares the interop types used to talk to the native assembly cache through COM: flag and
 * result enums, a sequentially laid out info struct, and two IUnknown-based interfaces whose
 * methods return raw HRESULT codes. Callers pass the enums as plain ints into the interface
 * methods and read dispositions and names back through out parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace ElbeTix
{
    /// <summary>
    /// Members take the implicit values 0 to 3 in declaration order, with Error as 0 and Debug as
    /// 3.
    /// </summary>
    public enum JallaZa
    {
        Error,
        Warn,
        Info,
        Debug,
    }
}
namespace ElbeTix
{

    [Flags]
    enum AssemblyCacheFlags
    {
        GAC = 2
    }

    public enum AssemblyCacheUninstallDisposition
    {
        Unknown = 0,
        Uninstalled = 1,
        StillInUse = 2,
        AlreadyUninstalled = 3,
        DeletePending = 4,
        HasInstallReference = 5,
        ReferenceNotFound = 6
    }

    public enum AssemblyCommitFlags
    {
        Default = 1,
        Force = 2
    }

    /// <summary>
    /// Sequential layout marshals the fields in declaration order, so reordering, removing or
    /// inserting a field changes what native code reads at each offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct AssemblyInfo
    {
        public int cbAssemblyInfo;

        public int assemblyFlags;

        public long assemblySizeInKB;

        /// <summary>
        /// Marshalled as a pointer to a null-terminated UTF-16 string rather than as inline
        /// characters.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string currentAssemblyPath;

        public int cchBuf;
    }

    [Flags]
    enum AssemblyNameDisplayFlags
    {
        VERSION = 0x01,
        CULTURE = 0x02,
        PUBLIC_KEY_TOKEN = 0x04,
        PROCESSORARCHITECTURE = 0x20,
        RETARGETABLE = 0x80,

        /// <summary>
        /// Combines every flag above: 0x01 | 0x02 | 0x04 | 0x20 | 0x80 gives 0xA7, which is 167.
        /// </summary>
        ALL = VERSION
            | CULTURE
            | PUBLIC_KEY_TOKEN
            | PROCESSORARCHITECTURE
            | RETARGETABLE
    }

    enum CreateAssemblyNameObjectFlags
    {
        CANOF_DEFAULT = 0,
        //parse the name dispaly into the assembly name structure
        CANOF_PARSE_DISPLAY_NAME = 1
    }

    /// <summary>
    /// For a ComImport interface the declared method order defines the vtable slots, so both
    /// Reserved methods hold their positions, and no method may be moved, added or removed in
    /// between.
    /// </summary>
    [ComImport,
    Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IAssemblyCache
    {
        /// <summary>
        /// PreserveSig hands the HRESULT back as an int instead of turning a failure code into an
        /// exception, so each caller must check the returned value itself.
        /// </summary>
        [PreserveSig]
        int UninstallAssembly(
            int flags,
            [MarshalAs(UnmanagedType.LPWStr)] string assemblyName,
            InstallReference refData,
            out AssemblyCacheUninstallDisposition disposition);

        [PreserveSig]
        int QueryAssemblyInfo(
            int flags,
            [MarshalAs(UnmanagedType.LPWStr)] string assemblyName,
            ref AssemblyInfo assemblyInfo);
        [PreserveSig]
        int Reserved(
            int flags,
            IntPtr pvReserved,
            out Object ppAsmItem,
            [MarshalAs(UnmanagedType.LPWStr)] string assemblyName);

        [PreserveSig]
        int Reserved(out Object ppAsmScavenger);

        [PreserveSig]
        int InstallAssembly(
            int flags,
            [MarshalAs(UnmanagedType.LPWStr)] string assemblyFilePath,
            InstallReference refData);
    }

    [ComImport,
    Guid("21b8916c-f28e-11d2-a473-00c04f8ef448"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IAssemblyEnum
    {
        [PreserveSig()]
        int GetNextAssembly(
            IntPtr pvReserved,
            out IAssemblyName ppName,
            int flags);

        [PreserveSig()]
        int Reset();

        [PreserveSig()]
        int Clone(out IAssemblyEnum ppEnum);
    }
}
