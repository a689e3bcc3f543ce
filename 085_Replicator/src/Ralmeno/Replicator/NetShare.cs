/*
 * Imports the Windows `mpr.dll` functions that connect and disconnect a network share with given
 * credentials and flags. `NETRESOURCE` describes the share to connect.
 */
#region Using directives
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#endregion

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Notes: 做存储路径时候用到，用来连接网络文件夹
    /// </summary>
    public class NetShare
    {
        [DllImport("mpr.dll")]
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static extern uint WNetAddConnection2([In] NETRESOURCE lpNetResource, string lpPassword, string lpUsername, uint dwFlags);

        //把 Mpr.dll 中的 WNetCancelConnection2函数导入到项目中  断开已连接
        [DllImport("Mpr.dll")]
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static extern uint WNetCancelConnection2(string lpName, uint dwFlags, bool fForce);


        /// <summary>
        /// As a class it is passed to native code as a pointer, which matches the native parameter.
        /// The sequential layout keeps its fields in the native struct's order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string localName;
            /// <summary>
            /// The share's UNC path. `localName` optionally names a local device to map it to.
            /// </summary>
            public string remoteName;
            public string comment;
            public string provider;

        }
       

    }
}
