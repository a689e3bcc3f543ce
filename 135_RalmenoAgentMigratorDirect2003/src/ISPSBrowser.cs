/*
 * Declares browsing calls for a virtual server: tell whether it is a portal, and fill a caller's
 * list with areas or with one area's items.
 */
using System;
using System.Collections;

namespace Ralmeno.AgentMigratorDirect2003
{
	public interface ISPSBrowser
	{
        bool VirtualServerIsPortal(System.Guid vsId);
        int GetSPAreaItems(System.Guid vsId, SPSQLItem si, System.Collections.ArrayList datalist);
        int GetSPAreas(System.Guid vsId, System.Collections.ArrayList datalist);
    }
}
