using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// Token: 0x02000002 RID: 2
public class EmRuntime__
{
	[DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		// flag starts at 0 so that, if GetSystemInfo throws, later calls go to the X86 library.
		EmRuntime__.flag = 0U;
		try
		{
			EmRuntime__.SYSTEM_INFO systemInfo = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref systemInfo);
			EmRuntime__.flag = systemInfo.dwOemId;
		}
		catch
		{
			EmRuntime__.flag = 0U;
		}
	}

	// Token: 0x06000001 RID: 1 RVA: 0x00002050 File Offset: 0x00000250
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Picks the library by the code read in the static constructor: 0 uses X86, 6 uses IA64
		// and 9 uses X64. A P/Invoke library loads only when its import is first called, so only
		// the matching DLL must be present.
		bool flag = EmRuntime__.flag == 0U;
		int result;
		if (flag)
		{
			result = EmRuntime__.__emruntime_gxxx_X86();
		}
		else
		{
			bool flag2 = EmRuntime__.flag == 6U;
			if (flag2)
			{
				result = EmRuntime__.__emruntime_gxxx_IA64();
			}
			else
			{
				bool flag3 = EmRuntime__.flag == 9U;
				if (flag3)
				{
					result = EmRuntime__.__emruntime_gxxx_X64();
				}
				else
				{
					// Any other code returns 0 and loads no native library.
					result = 0;
				}
			}
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}

	// Token: 0x04000001 RID: 1
	private static uint flag;

	// Token: 0x02000003 RID: 3
	private struct SYSTEM_INFO
	{
		// Token: 0x04000002 RID: 2
		public uint dwOemId;

		// Token: 0x04000003 RID: 3
		public uint dwPageSize;

		// Token: 0x04000004 RID: 4
		public System.UIntPtr lpMinimumApplicationAddress;

		// Token: 0x04000005 RID: 5
		public System.UIntPtr lpMaximumApplicationAddress;

		// Token: 0x04000006 RID: 6
		public System.UIntPtr dwActiveProcessorMask;

		// Token: 0x04000007 RID: 7
		public uint dwNumberOfProcessors;

		// Token: 0x04000008 RID: 8
		public uint dwProcessorType;

		// Token: 0x04000009 RID: 9
		public uint dwAllocationGranularity;

		// Token: 0x0400000A RID: 10
		public uint dwProcessorLevel;

		// Token: 0x0400000B RID: 11
		public uint dwProcessorRevision;
	}
}
