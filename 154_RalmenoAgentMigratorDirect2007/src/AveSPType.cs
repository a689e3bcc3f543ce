/*
 * Every member has an explicit value, so reordering members changes nothing; for example,
 * PortalListing is 301 even though it is declared after IssueList at 305.
 */
using System;

namespace Ralmeno.AgentMigratorDirect2007
{
	public enum AveSPType
	{
		SPNull = -1,
		WebApplication = 2, 
		Site = 100, 
		PortalSite=150,   
		Area=160,      
		Web = 200, 
		List = 300,
		IssueList = 305,
		PortalListing= 301,
		Folder = 400,
		SystemFolder = 401,	
		File = 500, 	
		ListItem=510, 	
		Version = 600,	
		Attachment = 610
	}
}
