using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralmeno.Common;

public class EmRuntime__
{
	[DllImport("kernel32", EntryPoint="GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);
	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X86();
	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X64();
	[DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();
	private static uint flag = 0U;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		try
		{
			EmRuntime__.SYSTEM_INFO cpuinfo = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref cpuinfo);
			EmRuntime__.flag = cpuinfo.dwOemId;
		}
		catch
		{
			EmRuntime__.flag = 0U;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// A flag of 0, including a failed GetSystemInfo call, selects the x86 library; 6 selects
		// IA64 and 9 selects x64. Each native library loads only on its method's first call, so
		// only the matching DLL must exist.
		if (EmRuntime__.flag == 0U)
		{
			return EmRuntime__.__emruntime_gxxx_X86();
		}
		if (EmRuntime__.flag == 6U)
		{
			return EmRuntime__.__emruntime_gxxx_IA64();
		}
		if (EmRuntime__.flag == 9U)
		{
			return EmRuntime__.__emruntime_gxxx_X64();
		}
		// Any other architecture returns 0 without loading a native library.
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}

	/// <summary>
	/// Field order must match the native layout because GetSystemInfo fills it by reference.
	/// </summary>
	private struct SYSTEM_INFO
	{
		public uint dwOemId;
		public uint dwPageSize;
		public uint lpMinimumApplicationAddress;
		public uint lpMaximumApplicationAddress;
		public uint dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public uint dwProcessorLevel;
		public uint dwProcessorRevision;
	}
}

namespace DocAveAgentInfo
{
	internal class AveGetAgentInfo
	{
		private static EvtaBex mLog;
	}

	public class SQLServerInstance
	{
		public string instance;
		public string edition;
		public string version;
		public string location;
		public string path;
		public bool isCluster;
		public string cluster;
	}

	public class SQLServerInstanceCollection
	{
		public SortedList instances;
	}
}
