/*
 * Declares the state of AuditorApplyReportReport: an XML change log document and root, a SQL
 * command, reader and query, an application URL, a report file name, previous audit flags, a log
 * keep limit and a site.
 */
using Ralmeno.Common;
using System.Xml;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using System.Reflection;
using Microsoft.SharePoint.Administration;
using System.Security.Principal;
using Microsoft.SharePoint.Administration.AccessControl;
using Microsoft.SharePoint.Security;
using Ralmeno.AgentFramework.Common;
using Microsoft.Win32;
using Ralmeno.EnvironmentInfo;

namespace Ralmeno.AgentSP2007
{
    public class AuditorApplyReportReport
    {
        /// <summary>
        /// (1 &lt;&lt; 14) - 1 is 16383, the low 14 bits. Masking 49157 (32768 + 16384 + 5) with it
        /// leaves 5, clearing the bits ApplyRuleWorker names SITE_DELETION_NUM and TRICK_DOWN_NUM.
        /// </summary>
        const int AUDITFLAGSMASK = (1 << 14) - 1;
        const int LOGMAXKEEPCOUNT = 1024;
        const int INIVECTORCOUNT = 32;
        EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        XmlDocument mChangeLogDoc;
        XmlElement mRoot;
        SqlCommand mCmd;
        SqlDataReader mSDR;
        string mQuery;
        string mAppUrl;
        string mAuditorApplyRuleReportFileName;
        int mOldAuditFlags;
        int mLogMaxKeepCount;
        SPSite mSite;
    }
}
