/*
 * Groups a web, a list and a folder so they can be passed around as one object.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.AgentSP2007
{
	public class SPStruct
	{
		public SPWeb web;
		public SPList list;
		public SPFolder folder;
	}
}
