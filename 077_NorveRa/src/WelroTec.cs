using Microsoft.SharePoint;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Data.SqlClient;

/// <summary>
/// Picks a native library by processor architecture and forwards to its __emruntime_gxxx export.
/// </summary>
public class EmRuntime__
{
	private static uint flag;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		// The flag starts at 0 and falls back to 0 if GetSystemInfo fails, so a failed query
		// selects the X86 library.
		EmRuntime__.flag = 0u;
		try
		{
			EmRuntime__.SYSTEM_INFO g = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref g);
			EmRuntime__.flag = g.dwOemId;
		}
		catch
		{
			EmRuntime__.flag = 0u;
		}
	}

	[DllImport("kernel32", EntryPoint="GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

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
	/// A flag of 0 calls the X86 library, 6 calls IA64 and 9 calls X64. Any other value returns 0
	/// without calling native code.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		if (EmRuntime__.flag == 0u)
		{
			return EmRuntime__.__emruntime_gxxx_X86();
		}
		if (EmRuntime__.flag == 6u)
		{
			return EmRuntime__.__emruntime_gxxx_IA64();
		}
		if (EmRuntime__.flag == 9u)
		{
			return EmRuntime__.__emruntime_gxxx_X64();
		}
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}

	/// <summary>
	/// Passed by ref to GetSystemInfo, so the field order must follow the native structure. dwOemId
	/// must stay first because it is the only field read.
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

namespace NorveRa
{
	public class Invoker
	{
		private static Hashtable m_TypeMap;

		private static List<Assembly> m_TypeSearchAssemblies;
	}

	public class LogClass
	{
		private static string mLogPath;
	}
}
