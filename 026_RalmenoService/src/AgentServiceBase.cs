using System.Xml;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
   static uint flag = 0x00;

   [StructLayout(LayoutKind.Sequential)]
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

   [DllImport("kernel32")]
   [MethodImpl(MethodImplOptions.NoInlining)]
   static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

   [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
   [MethodImpl(MethodImplOptions.NoInlining)]
   static extern int __emruntime_gxxx_X86 ();

   [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
   [MethodImpl(MethodImplOptions.NoInlining)]
   static extern int __emruntime_gxxx_X64 ();

   [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
   [MethodImpl(MethodImplOptions.NoInlining)]
   static extern int __emruntime_gxxx_IA64 ();

   [MethodImpl(MethodImplOptions.NoInlining)]
   static EmRuntime__()
   {
     try
     {
       SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
       GetSystemInfo(ref cpuinfo);
       // dwOemId's low word holds the processor architecture: 0 is x86, 6 is Itanium and 9 is x64,
       // the values matched in __emruntime_gxxx.
       flag = cpuinfo.dwOemId;
     }
     catch
     {
       // If the query fails, the flag falls back to 0, which selects the x86 library.
       flag = 0x00;
     }
    }
    
   [MethodImpl(MethodImplOptions.NoInlining)]
   public static int __emruntime_gxxx ()
   {
     // An imported DLL is loaded only when its function is first called, so only the library for
     // this processor needs to be present.
     if (flag == 0x00)
       return __emruntime_gxxx_X86 ();
     else if (flag == 0x06)
       return  __emruntime_gxxx_IA64 ();
     else if (flag == 0x09)
       return __emruntime_gxxx_X64 ();
     // An unrecognized architecture returns 0 without calling any native library.
     return  0x00;
   }
}
namespace Ralmeno.Service
{
    using Ralmeno.Common;

    public interface IRequestService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        int ProcessMessage(XmlNode message, RequestProcess request);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetErrorMessage();
    }

    [AveVersion("$Revision: 90938 $")]
    public class RequestProcess
    {
        private static EvtaBex mLog = null;

        public AveNetwork mNetwork;
        public string mResponseType;
        public long mAgentType;

        public string MyFullName;
        public string Language;
        public string LanguageMessage;

        static int aliveCount = 0;
    }

    [AveVersion("$Revision: 90938 $")]
    public abstract partial class AgentServiceBase : IRequestService
    {
        private static EvtaBex mLog = null;
        #region attributes
        protected Impersonator mSecurity;
        protected string mError;
        #endregion

    }
}
