/*
 * Chooses, once per process, which architecture-specific native library serves __emruntime_gxxx.
 * The static constructor reads the processor architecture from GetSystemInfo into flag, and each
 * call then forwards to the import for the matching DLL, or returns 0 when no branch matches.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
	
	public class EmRuntime__
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static EmRuntime__()
		{
			flag = 0;
			try
			{
				SYSTEM_INFO si = new SYSTEM_INFO();
				EmRuntime__.GetSystemInfo(ref si);
				flag = si.dwOemId;
			}
			catch
			{
				// If the native call throws, flag is 0, the same value as
				// PROCESSOR_ARCHITECTURE_INTEL, so dispatch then goes to the X86 library.
				flag = 0;
			}
		}
		[DllImport("kernel32", EntryPoint = "GetSystemInfo")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
		
		[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static extern Int32 __emruntime_gxxx_X86();
		
		[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static extern Int32 __emruntime_gxxx_X64();
		
		[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static extern Int32 __emruntime_gxxx_IA64();
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int32 __emruntime_gxxx()
		{
			// A DllImport library is only loaded when its import is first called, so only the DLL
			// for the detected architecture needs to be present.
			if (flag == PROCESSOR_ARCHITECTURE_INTEL)
			{
				return __emruntime_gxxx_X86();
			}
			else if (flag == PROCESSOR_ARCHITECTURE_IA64)
			{
				return __emruntime_gxxx_IA64();
			}
			else if (flag == PROCESSOR_ARCHITECTURE_AMD64)
			{
				return __emruntime_gxxx_X64();
			}
			else
			{
				return 0;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EmRuntime__()
		{
		}
		
		/// <summary>
		/// Field order and sequential layout must match the native SYSTEM_INFO so that marshalling
		/// fills dwOemId from the start of the structure.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct SYSTEM_INFO
		{
			public UInt32 dwOemId;
			public UInt32 dwPageSize;
			public IntPtr lpMinimumApplicationAddress;
			public IntPtr lpMaximumApplicationAddress;
			public UIntPtr dwActiveProcessorMask;
			public UInt32 dwNumberOfProcessors;
			public UInt32 dwProcessorType;
			public UInt32 dwAllocationGranularity;
			public UInt32 dwProcessorLevel;
			public UInt32 dwProcessorRevision;
		}
		
		private static UInt32 flag;
		
		static readonly UInt32 PROCESSOR_ARCHITECTURE_INTEL = 0;
		
		static readonly UInt32 PROCESSOR_ARCHITECTURE_IA64 = 6;
		
		static readonly UInt32 PROCESSOR_ARCHITECTURE_AMD64 = 9;
	}
