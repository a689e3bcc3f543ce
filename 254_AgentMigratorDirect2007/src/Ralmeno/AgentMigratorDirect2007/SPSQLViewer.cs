/*
 * Per-instance state for reading SharePoint content over SQL: server and user settings, an error
 * text, a connection and command, and site, web and list ids that pick the current scope. The log,
 * comparer and PAB are static and shared by all instances.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using SP2007=Microsoft.SharePoint;

namespace Ralmeno.AgentMigratorDirect2007{
	public class SPSQLViewer
	{
		public static EvtaBex mLog;
		public string dbserver;
		public string dbuser;
		public string mError;

		SqlConnection mConnection;
		SqlCommand mCommand;
		Guid	mSiteId;
		Guid	mWebId;
		Guid	mListId;
		string  mListFolder;

		private ArrayList mParentList;

		private static SPSQLItemNameComparer mNameCompare;
		private static ProtalAveBrowser PAB;
		public  ArrayList mTempCountFile;
		/// <summary>
		/// A long, so running totals can pass the int range.
		/// </summary>
		public  long mAllRestoreContentSize=0;

	}
}
