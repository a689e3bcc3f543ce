/*
 * Groups what is known about one stub file: its destination site and URL, stub text, level,
 * version, two ids, a table name and a header.
 */
using Microsoft.SharePoint;
using System;
using System.Runtime.InteropServices;

namespace Ralmeno.AgentSP2007
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct StubFileInfo
	{
		public SPSite destinationSite;

		public string siteUrl;

		public string stubInfo;

		public byte level;

		public int version;

		public Guid mId;

		public Guid mSiteId;

		public string tableName;

		public string Header;
	}
}
