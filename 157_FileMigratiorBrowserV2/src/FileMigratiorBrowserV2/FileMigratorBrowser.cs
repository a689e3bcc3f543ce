using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using Microsoft.Win32;
using Ralmeno.Common;

using System.Xml.Serialization;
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
