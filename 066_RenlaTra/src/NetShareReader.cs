/*
 * Holds the credentials and remote path for a network share, and declares the mpr.dll calls that
 * add and cancel a share connection. WNetAddConnection2W takes the resource as an array, so a
 * one-element array passes a pointer to its single structure.
 */
using System;
using System.Runtime.InteropServices;
using RenlaTra;

namespace RenlaTra
{
    internal sealed partial class NetShareReader : IDisposable
    {
        private string mUserName, mPassword, mDomain, mRemotePath;
        private int mErrorCode;

        [DllImport("mpr.dll")]
        public static extern int WNetAddConnection2W([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct)] NETRESOURCEW[] lpNetResource, [MarshalAs(UnmanagedType.LPWStr)] string lpPassword, [MarshalAs(UnmanagedType.LPWStr)] string UserName, int dwFlags);
        [DllImport("mpr.dll")]
        public static extern int WNetCancelConnection2(string lpName, int dwFlags, bool fForce);

        /// <summary>
        /// Returns the stored error code, which stays 0 until it is assigned.
        /// </summary>
        public int ErrorCode
        {
            get { return mErrorCode; }
        }
    }
}
