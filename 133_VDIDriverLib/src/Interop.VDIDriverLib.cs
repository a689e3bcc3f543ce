/*
 * Declares the managed side of a COM library: coclass wrappers whose extern methods the runtime
 * forwards to native objects, the interfaces they expose, and the plumbing for the
 * _ISubFileDataSourceEvents source interface. Creating a coclass activates the native object by
 * the Guid on the class, and calls then go through its imported interfaces. The event provider
 * takes a runtime-callable wrapper cast to IConnectionPointContainer, and Init later finds the
 * events connection point and creates the sink-helper list. Sink helpers carry an integer cookie
 * that starts at zero.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VDIDriverLib
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISubFileDataSourceEvents_SinkHelper : _ISubFileDataSourceEvents
    {
        /// <summary>
        /// Public so code holding a helper can read or store the value; the constructor sets it to
        /// 0.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Internal, so only code in this assembly can create helpers.
        /// </summary>
        internal _ISubFileDataSourceEvents_SinkHelper()
        {
          this.m_dwCookie = 0;
        }
    }

    internal sealed class _ISubFileDataSourceEvents_EventProvider : _ISubFileDataSourceEvents_Event, IDisposable
    {
        /// <summary>
        /// Set only by the constructor; Init calls through it, so the constructor's cast must have
        /// succeeded first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Stays null until Init runs, because the constructor does not create it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point by interface id; a failing FindConnectionPoint HRESULT
        /// surfaces as an exception, leaving m_ConnectionPoint and the sink list unset.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The Guid(byte[]) constructor requires exactly 16 bytes and throws ArgumentException
            // for any other length.
            var tmpGuid = new Guid( new byte[] {0x6B, 0x6D, 0x8A, 0x76,0x1A, 0xAE, 0x9C, 0x4B, 0x83, 0x18, 0xE2, 0xC4, 0x1F, 0xD3, 0x87, 0x4E} );

            // The id goes by ref because ComTypes.IConnectionPoint lookup declares the parameter
            // that way.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Throws InvalidCastException when the object does not implement
        /// IConnectionPointContainer; no connection point is looked up here.
        /// </summary>
        public _ISubFileDataSourceEvents_EventProvider(Object RCWfromCaller)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWfromCaller;
        }

        /// <summary>
        /// Only calls GC.SuppressFinalize; the connection point and sink list are left as they are.
        /// </summary>
        public void Dispose()
      {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The Guid is the CLSID the runtime uses to create the native object when this class is
    /// instantiated.
    /// </summary>
    [Guid("74D7A68D-5E2D-4C41-AA26-3153A50BE01B")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CompRegClass : IComponentRegistrar, CompReg
    {
        /// <summary>
        /// Extern with InternalCall has no managed body; the runtime routes the call to the COM
        /// object, and each DispId matches the same member in IComponentRegistrar.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Attach([In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RegisterAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void UnregisterAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void GetComponents(out Array pbstrCLSIDs, out Array pbstrDescriptions);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RegisterComponent([In, MarshalAs(UnmanagedType.BStr)] string bstrCLSID);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnregisterComponent([In, MarshalAs(UnmanagedType.BStr)] string bstrCLSID);
    }

    /// <summary>
    /// Dual interface: callers may bind through the vtable or through IDispatch by DispId, so
    /// declaration order and DispIds must both match the native definition.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("A817E7A2-43FA-11D0-9E44-00AA00B6770A")]
    [ComImport]
    public interface IComponentRegistrar
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Attach([In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterAll();
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnregisterAll();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetComponents(out Array pbstrCLSIDs, out Array pbstrDescriptions);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterComponent([In, MarshalAs(UnmanagedType.BStr)] string bstrCLSID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void UnregisterComponent([In, MarshalAs(UnmanagedType.BStr)] string bstrCLSID);
    }

    /// <summary>
    /// IUnknown-based, so calls bind only by vtable slot; members must keep this declaration order
    /// to reach the right native methods.
    /// </summary>
    [Guid("12331DF3-DB68-4226-929C-DB9594CFC4B6")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface ISubFileDataSource
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize(
            [In, MarshalAs(UnmanagedType.BStr)] string serverName,
            [In] int logLevel,
            [In] int deviceCount,
            [MarshalAs(UnmanagedType.BStr)] out string virdecName,
            [In, MarshalAs(UnmanagedType.BStr)] string LogSourceName,
            [In, MarshalAs(UnmanagedType.BStr)] string virdecNamePrefix);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPhysicalFileInfo();
        /// <summary>
        /// The array goes by ref in both directions so the callee can fill or replace it;
        /// nBytesRead reports a separate count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadFileData([In] [Out] ref Array arrBufferOut, out int nBytesRead,  [In] bool doBackup);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Terminate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPhysicalFileInfoEx(int configTimeout);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadFileDataEx([In] [Out] ref Array arrBufferOut, out int nBytesRead, [In] bool doBackup);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SingalAbort();
    }

    /// <summary>
    /// The ComSourceInterfaces string lists source interface names separated by NUL and ends with a
    /// double NUL.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B239346A-DD91-48C1-BF67-7981DC7E0384")]
    [ComSourceInterfaces("VDIDriverLib._ISubFileDataSourceEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SubFileDataSourceClass : ISubFileDataSource, SubFileDataSource, _ISubFileDataSourceEvents_Event
    {
        /// <summary>
        /// Signatures must match ISubFileDataSource exactly, including the BStr marshaling, for the
        /// class to implement that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.BStr)] string serverName, [In] int logLevel, [In] int deviceCount, [MarshalAs(UnmanagedType.BStr)] out string virdecName, [In, MarshalAs(UnmanagedType.BStr)] string LogSourceName, [In, MarshalAs(UnmanagedType.BStr)] string virdecNamePrefix);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPhysicalFileInfo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadFileData([In, Out] ref Array arrBufferOut, out int nBytesRead, [In] bool doBackup);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPhysicalFileInfoEx(int configTimeout);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadFileDataEx([In, Out] ref Array arrBufferOut, out int nBytesRead, [In] bool doBackup);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SingalAbort();
    }
}
