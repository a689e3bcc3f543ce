/*
 * Static settings shared across the process: the log, server type, migration mode, the browser
 * interface used to reach SharePoint content, and a language table.
 */
using System.Collections;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using Ralmeno.Common;
using SP2007 = Microsoft.SharePoint;

namespace Ralmeno.AgentMigratorDirect2007
{
	public class SPViewer
	{
		public static EvtaBex mLog;
		public static int SharepointServerType;
		public static bool MigrationMode;
		public static ISPSBrowser mSPSBrowser;

		private static SPSQLItemNameComparer mNameCompare;
		private static ProtalAveBrowser PAB;

		public static Hashtable htLanguage;
		/// <summary>
		/// Starts false; static, so one value serves every caller.
		/// </summary>
		private static bool tryonce_loadsps=false;

	}
}
