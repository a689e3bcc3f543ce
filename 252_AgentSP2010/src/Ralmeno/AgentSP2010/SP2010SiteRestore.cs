/*
 * Declares SourcePathInfo, which pairs a source site path with a sub path. It also declares the
 * static state of SP2010SiteRestoreMain: job option, working directory, log level, the XML
 * document with its header and error elements, crypto, database status, out-of-place settings,
 * owner login and a restore lock. Being static, these fields are shared process-wide.
 */
using System.Collections;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using Ralmeno.Common;
using Ralmeno.UtilityLib;

namespace Ralmeno.AgentSP2010
{
	public class SourcePathInfo
	{
		public string mSourceSitePath;
		public string mSubPath;
	}

	[AveVersion("$Revision: 116353 $")]
	internal class SP2010SiteRestoreMain
	{
		private static EvtaBex mLog = null;
		/// <summary>
		/// Parameters determines Job type and option
		/// </summary>
		public static int mJobOption;
		/// <summary>
		/// Working Directory
		/// </summary>
		public static string mWorkingDir;
		/// <summary>
		/// LogLevel
		/// </summary>
		public static int mlogLevel;

		private static XmlDocument mDoc = null;
		private static XmlElement fileHeaderXml;
		private static XmlElement errorXml;

		public static AveCrypto cryptopass;
		public static Hashtable mDBStatus = null;
		
		private static bool mIsOutOfPlace;
		private static string mSourcePath;

		/// <summary>
		/// Binds the ANSI entry point, so the root path is marshalled as an ANSI string. Sizes come
		/// back as 64-bit byte counts.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExA")]
		public static extern int GetDiskFreeSpaceEx(
		 string lpRootPathName,
		 out long lpFreeBytesAvailable,
		 out long lpTotalNumberOfBytes,
		 out long lpTotalNumberOfFreeBytes
   );

		/// <summary>
		/// Login name of ower
		/// </summary>
		private static string ownerLogin;

		private static RestoreLock restoreLock;
	}
}
