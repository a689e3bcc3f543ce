/*
 * Declares three classes that hold only fields: each keeps the static EvtaBex.Instance in mLog,
 * while FileMigratorBrowser and FileMigratorBrowserMain each keep their own AveMQClient reference.
 */
using System;
using System.Xml;
using System.Security.Principal;

using DocAveFileMigratiorBrowserV2;
using Ralmeno.Common;

namespace DocAveFileMigratiorBrowserV2
{
	class FileMigrationBrowserUtility
	{
		private static EvtaBex mLog = EvtaBex.Instance;
	}

	#region FileMigratorBrowser
	/// <summary>
	/// The browser's state pairs an XML document and a result element with the session id, message,
	/// inner XML and error strings.
	/// </summary>
	[AveVersion("$Revision: 109906 $")]
    class FileMigratorBrowser
    {
        private static EvtaBex mLog = EvtaBex.Instance;
        private XmlDocument mDoc;
        private AveMQClient mClient;
        private string mSessionID;
		private string mMessage;
		private string strInnerXml;
		private string errMsg;
		private XmlElement mResult;
    }
	#endregion
    #region Main
    class FileMigratorBrowserMain
    {
        private static EvtaBex mLog = EvtaBex.Instance;
        private AveMQClient mClient;
        /// <summary>
        /// No value is assigned here, so mDeadLine starts at DateTime.MinValue until code sets it.
        /// </summary>
        private DateTime mDeadLine;
    }
    #endregion
}
