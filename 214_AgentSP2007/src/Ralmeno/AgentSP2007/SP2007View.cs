/*
 * Holds one view over SharePoint content: a view type character, the web application and web
 * service in use, site, web and list ids, a database id, a folder path and an SQL connection with
 * its command.
 */
using System;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using System.Data.SqlClient;

using Ralmeno.Common;


namespace Ralmeno.AgentSP2007
{
	[AveVersionAttribute("$Revision: 103707 $")]
	public class SP2007View
	{
		private static EvtaBex mLog=null;
		public Char mViewType;

		/// <summary>Virtual Server in use by this view</summary>
		private SPWebApplication mVirtualServer=null;

		private SPWebService mGlobalAdmin=null;

		/// <summary>
		/// mDBId has no initializer, but as a struct field it also starts as Guid.Empty.
		/// </summary>
		private Guid mSiteId=Guid.Empty;
		private Guid mWebId=Guid.Empty;
		private Guid mListId=Guid.Empty;
		private Guid mDBId;
		private string mFolderPath;
		
		private SqlConnection mConn=null;
		private SqlCommand mCmd=null;

	}
}
