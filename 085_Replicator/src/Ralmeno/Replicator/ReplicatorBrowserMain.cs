/*
 * Declares the state of the main browsing class: a static logger, a deadline timestamp and a
 * message-queue client.
 */
#region Using directives
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Security;
using System.IO.Compression;

using Ralmeno.Common;

using System.DirectoryServices;
using System.Xml.XPath;
using System.Xml.Xsl;
#endregion

namespace Ralmeno.Replicator
{
    /// <summary>
	/// 主浏览类
	/// </summary>
	[AveVersion("$Revision: 103701 $")]
    internal class ReplicatorBrowserMain
	{
		private static EvtaBex mLog;

        private DateTime mDeadLine;
        private AveMQClient mClient;

       

    }
}
