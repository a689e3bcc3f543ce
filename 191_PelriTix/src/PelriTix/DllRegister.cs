/*
 * Registers and unregisters a native DLL by loading it, looking up its exported DllRegisterServer
 * or DllUnregisterServer entry point by name, and calling it through a delegate. The constructor
 * fixes the full path once. A name without a .dll ending is resolved under the bin folder of the
 * ServiceEnvironment root, with a suffix chosen from GetSystemInfo; a name ending in .dll is used
 * as given. RegisterDll and UnRegisterDll each load the library, call the export, keep its return
 * value for GetErrorCode and free the library again.
 */
using System;
using System.Runtime.InteropServices;
using Ralmeno.Common;

namespace PelriTix
{
    public class DllRegister
    {
        //获取操作系统的数据结构
        private struct SYSTEM_INFO
        {
            //oem 类型
            public uint dwOemId;
            //页大小
            public uint dwPageSize;

            /// <summary>
            /// Field order must stay as it is, because the struct uses default sequential layout
            /// and GetSystemInfo fills it in this order; the code reads only dwOemId.
            /// </summary>
            public IntPtr lpMinimumApplicationAddress;

            public IntPtr lpMaximumApplicationAddress;

            public uint dwActiveProcessorMask;

            public uint dwNumberOfProcessors;

            public uint dwProcessorType;

            public uint dwAllocationGranularity;

            public uint dwProcessorLevel;

            public uint dwProcessorRevision;
        }
        /// <summary>
        /// 获取操作系统的信息
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
        static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

        /// <summary>
        /// 加载动态链接库
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);

        /// <summary>
        /// 获取到仿函数，传入仿函数的名称
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);


        /// <summary>
        /// 释放资源
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr FreeLibrary(IntPtr hModule);


        /// <summary>
        /// 成功返回S_OK,如果失败返回HRESULT value that indicates the failure
        /// </summary>
        private delegate IntPtr DllRegisterServer();

        /// <summary>
        /// 成功返回S_OK,如果失败返回HRESULT value that indicates the failure
        /// </summary>
        private delegate IntPtr DllUnregisterServer();


        /// <summary>
        /// Static, so every instance shares it; it holds the value from the most recent constructor
        /// that resolved a name without .dll.
        /// </summary>
        private static uint mFlag;

        private string mDllFullName = string.Empty;

        /// <summary>
        /// Holds the raw return value of the last register or unregister call, and the constructor
        /// resets it to zero.
        /// </summary>
        private IntPtr mErrorCode = IntPtr.Zero;

        public DllRegister(string dllName)
        {
            ServiceEnvironment se = new ServiceEnvironment();
            se.initialize();
            mErrorCode = IntPtr.Zero;

            // The check ignores case, so "Foo.DLL" is used as the path as it stands, while "Foo"
            // becomes root\bin\Foo_x64.dll when dwOemId is 9.
            if (!dllName.EndsWith(".dll",StringComparison.CurrentCultureIgnoreCase))
            {
                SYSTEM_INFO i = new SYSTEM_INFO();
                GetSystemInfo(ref i);
                mFlag = i.dwOemId;
                if (mFlag == 0)
                {
                    mDllFullName = se.mRootDir+@"\bin\" + dllName + "_x86.dll";
                }
                else if (mFlag == 6)                
                {
                    mDllFullName = se.mRootDir + @"\bin\" + dllName + "_IA64.dll";
                }
                else if (mFlag == 9)
                {
                    mDllFullName = se.mRootDir + @"\bin\" + dllName + "_x64.dll";
                }
                else
                {
                    // Any dwOemId other than 0, 6 or 9 stops construction, so a bare name never
                    // leaves an instance with an empty path.
                    throw new APException(string.Format("Do not support this system, mFlag = {0}", mFlag));
                }
            }
            else
            {
                mDllFullName = dllName;
            }
        }

        /// <summary>
        /// Returns null when the export is absent; calling that null delegate then throws, and the
        /// caller's catch block wraps the exception.
        /// </summary>
        private Delegate GetAddress(IntPtr dllModule, string functionName, Type type)
        {
            IntPtr address = GetProcAddress(dllModule, functionName);
            if (address == IntPtr.Zero)
                return null;

            return  Marshal.GetDelegateForFunctionPointer(address, type);
        }



        public bool RegisterDll()
        {
            if (System.IO.File.Exists(mDllFullName))
            {
                IntPtr hModule = IntPtr.Zero;
                try
                {                    
                    hModule = LoadLibrary(mDllFullName);
                    DllRegisterServer registerServer = GetAddress(hModule, "DllRegisterServer", typeof(DllRegisterServer)) as DllRegisterServer;
                    mErrorCode = registerServer();

                    // The two constants are the same 32-bit value, 0x8002801C read unsigned
                    // (2147647516) and signed (2147647516 - 4294967296 = -2147319780), so either
                    // widening of the result matches; that value counts as success, as zero does.
                    if (mErrorCode == IntPtr.Zero ||
                        mErrorCode.ToInt64() == 0x8002801C ||
                        mErrorCode.ToInt64() == -2147319780)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    // Any failure during loading, lookup or the call surfaces as an APException
                    // that names the full path.
                    throw new APException(exp, string.Format("Register {0} failed", mDllFullName));
                }
                finally
                {
                    // Runs after success, a false result and an exception alike, so the library is
                    // freed after each call.
                    FreeLibrary(hModule);
                }
            }
            // A missing file returns false without loading anything and leaves the stored error
            // code unchanged.
            return false;
        }

        public bool UnRegisterDll()
        {
            if (System.IO.File.Exists(mDllFullName))
            {
                IntPtr hModule = IntPtr.Zero;
                try
                {                    
                    hModule = LoadLibrary(mDllFullName);
                    DllUnregisterServer unRegisterServer = GetAddress(hModule, "DllUnregisterServer", typeof(DllUnregisterServer)) as DllUnregisterServer;
                    mErrorCode = unRegisterServer();

                    // Uses the same acceptance rule as RegisterDll.
                    if (mErrorCode == IntPtr.Zero ||
                        mErrorCode.ToInt64() == 0x8002801C ||
                        mErrorCode.ToInt64() == -2147319780)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    throw new APException(exp, string.Format("Unregister {0} failed", mDllFullName));
                }
                finally
                {
                    FreeLibrary(hModule);
                }
            }
            return false;
        }

        public IntPtr GetErrorCode()
        {
            return mErrorCode;
        }

        public string GetDllName()
        {
            // Takes the text after the last backslash, so C:\app\bin\Foo_x86.dll gives
            // Foo_x86.dll; with no backslash, LastIndexOf returns -1 and the whole path is
            // returned.
            return mDllFullName.Substring(mDllFullName.LastIndexOf(@"\") + 1);
        }
    }
}
