using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentMigratorDirect2007{

	/// <summary>
	/// Methods That Sharepoint should / could expose to access its content
	/// Ideally, for the API exposed by MOSS, call *only* these methods and don't talk to SharePoint directly.
	/// </summary>
	public interface ISPSBrowser
	{
		/// <summary>
		/// The caller supplies datalist, and results go into that list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		bool VirtualServerIsPortal(Guid vsId);
		[MethodImpl(MethodImplOptions.NoInlining)]
		int GetSPAreaItems(Guid vsId, SPSQLItem si, ArrayList datalist);
		[MethodImpl(MethodImplOptions.NoInlining)]
		int GetSPAreas(Guid vsId, ArrayList datalist);
	}
}
