/*
 * Picks one of three native libraries by processor architecture and forwards a call to the
 * same-named export in it. The static constructor reads the architecture once from GetSystemInfo.
 * __emruntime_gxxx branches on that value on every call.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

    public class EmRuntime__
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEM_INFO
        {
            /// <summary>
            /// In the Win32 structure this field shares space with wProcessorArchitecture (low 16
            /// bits) and wReserved, so read as a uint it carries the architecture code.
            /// </summary>
            public uint dwOemId;
            public uint dwPageSize;
            public System.IntPtr lpMinimumApplicationAddress;
            public System.IntPtr lpMaximumApplicationAddress;
            public System.UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public uint dwProcessorLevel;
            public uint dwProcessorRevision;
        }

        private static uint flag = 0;

        [DllImport("kernel32", EntryPoint="GetSystemInfo")]
		[MethodImpl(MethodImplOptions.NoInlining)]
        private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

        [DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
		[MethodImpl(MethodImplOptions.NoInlining)]
        private static extern int __emruntime_gxxx_X86();

        [DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
		[MethodImpl(MethodImplOptions.NoInlining)]
        private static extern int __emruntime_gxxx_X64();

        [DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
		[MethodImpl(MethodImplOptions.NoInlining)]
        private static extern int __emruntime_gxxx_IA64();

        /// <summary>
        /// Runs once before the first use of the type; if GetSystemInfo throws, flag falls back to
        /// 0, which selects the x86 library.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static EmRuntime__()
        {
            flag = 0;
            try 
            {
                SYSTEM_INFO info = new SYSTEM_INFO();
                GetSystemInfo(ref info);
                flag = info.dwOemId;
            }
            catch 
            {
                flag = 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int __emruntime_gxxx()
        {
            // 判断操作系统 32/x64/ia64
            // OEM id
            // PROCESSOR_ARCHITECTURE_INTEL = 0; x86
            // PROCESSOR_ARCHITECTURE_IA64 = 6; ia64
            // PROCESSOR_ARCHITECTURE_AMD64 = 9; x64

            if (flag == 0) {
                // P/Invoke binds a DLL only when its function is first called, so only the
                // selected library must be present; a missing one throws DllNotFoundException
                // here.
                return __emruntime_gxxx_X86();
            }

            if (flag == 6) {
                return __emruntime_gxxx_IA64();
            }

            if (flag == 9) {
                return __emruntime_gxxx_X64();
            }

            // Any other architecture code returns 0 without loading a native library.
            return 0;
        }
    }
