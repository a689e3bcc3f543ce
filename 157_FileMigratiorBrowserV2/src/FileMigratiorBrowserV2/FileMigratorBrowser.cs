using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using FileMigrator.UI;
using Microsoft.Win32;
using Ralmeno.Framework;
using Ralmeno.Common;
using Ralmeno.Common.Cryptography;

using System.Xml.Serialization;
using Ralmeno.Common.Enum;
using Ralmeno.CMSDKv2;
using Microsoft.SharePoint;

namespace FileMigratiorBrowserV2
{
    [AveVersion("$Revision: 109900 $")]
    class FileMigratorBrowser
    {

        /// <summary>
        /// The logger is static and shared by all browsers. The client, session and result fields
        /// below belong to each instance.
        /// </summary>
        private static EvtaBex mLog;
        private XmlDocument mDoc;
        private AveMQClient mClient;
        private string mSessionID;
        private string mMessage;
        private string strInnerXml;
        private string errMsg;
        private XmlElement mResult;
    }
}
