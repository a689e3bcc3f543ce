/*
 * Holds the state for loading bring-online details: string builders that collect per-component
 * results, and lists of web application, SSO and SSP entries. It also keeps the server request XML
 * node and a user name and password.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    [AveVersion("$Revision: 103700 $")]
    public class LoadBringOnlineInfo
    {
        private static EvtaBex mLog;

        //加载现场备份的同步细节，使用以下字符串。
        private StringBuilder mContentDBResult;
        private StringBuilder mSSPDBResult;
        private StringBuilder mSSPServerResult;
        private StringBuilder mSSOResult;
        private StringBuilder mSSPAdminContentDBResult;
        private StringBuilder mDBMossInfo;

        /// <summary>
        /// Web application entries, each carrying its own list of child content databases.
        /// </summary>
        private List<WebAppInfo> mWebAppDBCollection;
        private List<SSODBInfo> mSSODBCollection;
        private List<SSPInfo> mSSPSiteDBCollection;
        private XmlNode serverRequest;
        private string mUserName;
        private string mPassword;
    }
}
