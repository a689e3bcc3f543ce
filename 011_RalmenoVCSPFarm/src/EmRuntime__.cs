/*
 * Picks one of three native libraries by processor architecture and forwards a call to its
 * exported __emruntime_gxxx function. The static constructor calls GetSystemInfo from kernel32
 * once and stores dwOemId in SysVar. __emruntime_gxxx then matches that value to the x86, IA64 or
 * x64 import.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
	/// <summary>
	/// Zero selects the x86 library; it is also the value left when GetSystemInfo throws, since the
	/// catch resets it.
	/// </summary>
	static uint SysVar = 0;

	/// <summary>
	/// Sequential layout keeps the fields in declared order, matching the native struct that
	/// GetSystemInfo fills.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	struct SYSTEM_INFO
	{
		public uint dwOemId;
		public uint dwPageSize;
		public System.UIntPtr lpMinimumApplicationAddress;
		public System.UIntPtr lpMaximumApplicationAddress;
		public System.UIntPtr dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public uint dwProcessorLevel;
		public uint dwProcessorRevision;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		try
		{
			SYSTEM_INFO sysInfo = new SYSTEM_INFO();
			GetSystemInfo(ref sysInfo);
			SysVar = (uint)sysInfo.dwOemId;
		}
		catch { SysVar = 0; }
	}


	[DllImport("kernel32")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	static extern int __emruntime_gxxx_IA64();

	/// <summary>
	/// The low word of dwOemId is the processor architecture: on a 64-bit x86 machine it is 9, so
	/// the X64 library is called. Any value other than 0, 6 or 9 returns 0 without a native call.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		if (SysVar == 0) return __emruntime_gxxx_X86();
		if (SysVar == 6) return __emruntime_gxxx_IA64();
		if (SysVar == 9) return __emruntime_gxxx_X64();
		return 0;
	}
}
