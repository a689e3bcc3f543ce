/*
 * Keeps state for a single bring-online load. Six StringBuilders each start empty. Lists of web
 * apps, SSO databases and SSPs start empty rather than null. An XmlNode request, a user name and a
 * password are also held. Only the EvtaBex reference is static, so each instance has its own
 * buffers and lists.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class LoadBringOnlineInfo
    {
        #region Variable Name

        private static EvtaBex mLog = EvtaBex.Instance;
        private StringBuilder mContentDBResult = new StringBuilder();
        private StringBuilder mSSPDBResult = new StringBuilder();
        private StringBuilder mSSPServerResult = new StringBuilder();
        private StringBuilder mSSOResult = new StringBuilder();
        private StringBuilder mSSPAdminContentDBResult = new StringBuilder();
        private StringBuilder mDBMossInfo = new StringBuilder();

        private List<WebAppInfo> mWebAppDBCollection = new List<WebAppInfo>();
        private List<SSODBInfo> mSSODBCollection = new List<SSODBInfo>();

        private List<SSPInfo> mSSPSiteDBCollection = new List<SSPInfo>();
        private XmlNode serverRequest;
        private string mUserName;
        private string mPassword;
        #endregion Variable Name

       
    }
}
