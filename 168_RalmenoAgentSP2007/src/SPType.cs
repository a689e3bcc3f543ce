/*
 * Upper-case type names for SharePoint object kinds, from WEB and LIST down to VERSION, ROLE,
 * GROUP and USERS.
 */
using System;

namespace Ralmeno.AgentSP2007
{
	public class SPType
	{
		public const string Web = "WEB"; 
		public const string List = "LIST"; 
		public const string ListItem = "LISTITEM"; 
		public const string File = "FILE"; 
		public const string Version = "VERSION";
		public const string Folder = "FOLDER";
		public const string Role = "ROLE";
		public const string Group = "GROUP";
		public const string Users = "USERS";
	}
}
