/*
 * Calls the parameterless native export __emruntime_gxxx from one of three libraries, chosen by
 * processor architecture, and returns its int result. The static constructor runs once, before the
 * first call. It reads the first field of the Win32 SYSTEM_INFO structure into flag, and every
 * call then branches on that cached value. P/Invoke binds an extern only when it is first called,
 * so only the chosen library has to be present.
 */
using System;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;



	  public class EmRuntime__
	 {
	  private  struct SYSTEM_INFO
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
		
		[DllImport("kernel32", EntryPoint = "GetSystemInfo")]
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
		
		
		[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static extern int __emruntime_gxxx_X86();
		
		[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static extern int __emruntime_gxxx_X64();

		
		[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static extern int __emruntime_gxxx_IA64();

        private static uint flag;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		static EmRuntime__()
        {
            flag = 0;

            try
            {
                SYSTEM_INFO cpuinfo = new SYSTEM_INFO();

                GetSystemInfo(ref cpuinfo);

                // dwOemId overlays wProcessorArchitecture in its low 16 bits, and the upper half
                // is normally zero. Here 0 means x86, 6 means IA-64 and 9 means x64. A 32-bit
                // process under WOW64 sees 0, and any other value makes __emruntime_gxxx return 0.
                flag = cpuinfo.dwOemId;
            }
            catch
            {
                // Any failure leaves 0, which routes calls to the x86 library.
                flag = 0;
            }
            
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static int __emruntime_gxxx()
		{
            if (flag == 0)
            {
                return __emruntime_gxxx_X86();
            }
            else if (flag == 6)
            {
                return __emruntime_gxxx_IA64();
            }
            else if (flag == 9)
            {
                return __emruntime_gxxx_X64();
            }
            else
                return 0;
        }	 
 }
