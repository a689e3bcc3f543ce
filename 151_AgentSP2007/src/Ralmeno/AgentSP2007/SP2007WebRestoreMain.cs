/*
 * Declares the shared state of a web restore job: logging, the XML document with its header and
 * error elements, a crypto helper, size counters, database status, source location strings and a
 * restore lock. It also declares a native call for disk free space. Every member is static, so all
 * code in the process shares one set of values.
 */
using System.Xml;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Web;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Core.Utility;
using Ralmeno.AgentSP2007.Utility;
using System.Security.AccessControl;
using Microsoft.SharePoint.Workflow;
using Ralmeno.SearchIndex;
using Ralmeno.AgentSP2007.Utility.CheckPoint;
using Microsoft.SharePoint.Navigation;
namespace Ralmeno.AgentSP2007
{
	/// <summary>
	/// Summary description for SP2007WebRestoreMain.
	/// </summary>
	[AveVersionAttribute("$Revision: 114863 $")]
	class SP2007WebRestoreMain
	{
		#region decalre
		private static EvtaBex mLog;
		public static int mJobOption = 0;
		public static string mWorkingDir = null;
		public static int mlogLevel = 1;
		private static XmlDocument mDoc;
		private static XmlElement fileHeaderXml;
		private static XmlElement errorXml;
		public static AveCrypto cryptopass = new AveCrypto(false);          //for BUG 6150	
		public static int siteDataMb = 0;
		public static int unCountDataMb = 0;
		public static string ownerLogin = null;
		private static bool mNoFileCompression = true;
		public static Hashtable mDBStatus = null;
		private static bool mIsOutOfPlace;
		private static string mSourceWebApp;
		private static string mSourcePath;
		private static string mSourceSiteUrl;
		private static string mTempString;
		private static string TempmSourcePath;
		private static string mDesLanguage;
		private static string mTempWebAppUrl;
		private static RestoreLock restoreLock;
        /// <summary>
        /// Binds the ANSI export, so the root path is marshalled as an ANSI string. A nonzero
        /// result means success, and the three out values are byte counts, the first limited to
        /// what the calling user may use.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExA")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static extern int GetDiskFreeSpaceEx(string lpRootPathName,
            out long lpFreeBytesAvailable,
            out long lpTotalNumberOfBytes,
            out long lpTotalNumberOfFreeBytes);
       #endregion
	}
}
