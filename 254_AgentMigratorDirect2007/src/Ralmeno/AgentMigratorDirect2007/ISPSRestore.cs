using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;


namespace Ralmeno.AgentMigratorDirect2007{
	/// <summary>
	/// The methods that need to be exposed by Sharepoint to use SPSQLViewer() need to be here [and then only use these methods].
	/// This will make sure that we can swap in and out different implementations of these
	/// methods to work with different versions of Sharepoint (WSS, SPS)
	/// </summary>
	public interface ISPSRestore
	{
		/// <summary>
		/// VirtualServerIsPortal has the same signature as in ISPSBrowser, so a class implementing
		/// both interfaces can satisfy both with one method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void Initialize(Guid vsId);
		[MethodImpl(MethodImplOptions.NoInlining)]
		int SetAreaById(Guid aId);
		/// <summary>
		/// aId is passed by ref, so the caller must assign it first and the implementation may
		/// overwrite it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		int SetAreaByPath(string aPath, ref Guid aId);
		[MethodImpl(MethodImplOptions.NoInlining)]
		Guid CreateArea(string aPath, string webname, string aTemplate);
		[MethodImpl(MethodImplOptions.NoInlining)]
		Guid FindAreaListing(string title);
		[MethodImpl(MethodImplOptions.NoInlining)]
		Guid CreateAreaListing(string title, string description, int itemtype, string theUrl);
		[MethodImpl(MethodImplOptions.NoInlining)]
		int AddUser(Guid aId, string Login, string Email, string Title, string Notes);
		[MethodImpl(MethodImplOptions.NoInlining)]
		bool VirtualServerIsPortal(Guid vsId);
		[MethodImpl(MethodImplOptions.NoInlining)]
		void RemoveAveArea();


	}
}
