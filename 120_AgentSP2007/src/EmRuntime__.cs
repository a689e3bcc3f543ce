/*
 * Picks a native library that matches the processor architecture and forwards one call to it. The
 * static constructor calls GetSystemInfo once and caches the architecture code in flag.
 * __emruntime_gxxx then branches on that cached value and calls the export of the same name from
 * the x86, x64 or IA64 DLL.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

public class EmRuntime__
{
        /// <summary>
        /// Holds dwOemId from GetSystemInfo. Its low word is the Windows processor architecture
        /// code, and 0 also covers a failed query.
        /// </summary>
        private static uint flag;

        [DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
        private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

        [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
        private static extern int __emruntime_gxxx_X86();

        [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
        private static extern int __emruntime_gxxx_X64();

        [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
        private static extern int __emruntime_gxxx_IA64();

        [MethodImpl(MethodImplOptions.NoInlining)]
        static EmRuntime__()
        {
            EmRuntime__.flag = 0U;
            // If the P/Invoke throws, for example because kernel32 cannot be loaded, flag stays 0
            // and the x86 library is chosen later.
            try
            {
                EmRuntime__.SYSTEM_INFO system_INFO = default(EmRuntime__.SYSTEM_INFO);
                EmRuntime__.GetSystemInfo(ref system_INFO);
                EmRuntime__.flag = system_INFO.dwOemId;
            }
            catch
            {
                EmRuntime__.flag = 0U;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int __emruntime_gxxx()
        {
            bool flag = EmRuntime__.flag != 0U;
            int result;
            // 0 is the x86 (Intel) architecture code, and it is also the fallback after a failed
            // query.
            if (!flag)
            {
                result = EmRuntime__.__emruntime_gxxx_X86();
            }
            else
            {
                flag = (EmRuntime__.flag != 6U);
                // 6 is the IA64 architecture code.
                if (!flag)
                {
                    result = EmRuntime__.__emruntime_gxxx_IA64();
                }
                else
                {
                    flag = (EmRuntime__.flag != 9U);
                    // 9 is the AMD64 architecture code.
                    if (!flag)
                    {
                        result = EmRuntime__.__emruntime_gxxx_X64();
                    }
                    else
                    {
                        // Any other architecture code returns 0 without loading a native library.
                        result = 0;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Default sequential layout mirrors the Win32 SYSTEM_INFO. The UIntPtr fields keep pointer
        /// width, so the struct size matches in both 32-bit and 64-bit processes.
        /// </summary>
        private struct SYSTEM_INFO
        {
            public uint dwOemId;
            public uint dwPageSize;
            public UIntPtr lpMinimumApplicationAddress;
            public UIntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public uint dwProcessorLevel;
            public uint dwProcessorRevision;
        }
}
