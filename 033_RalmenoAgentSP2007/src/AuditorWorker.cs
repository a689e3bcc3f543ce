/*
 * Declares the state of AuditorWorker: config and report, the content XML text, a load-balance
 * database object, XML key names such as "checkNumber" and "enableAuditor", and the audit site
 * URLs with the chosen site URL.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.AgentSP2007;
using Ralmeno.AgentFramework.Common;
using System.Data.SqlClient;
using System.Reflection;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 123190 $")]
    public class AuditorWorker
    {
        private EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        ComArchBackupConfig mConfig;
        ComArchBackupReport mReport;

        private string ContentXml;
        AuditorLoadBalanceDB AuditorDB;

        private const string NAME = "name";
        private const string CHECK_NUM = "checkNumber";
        private const string TYPE = "type";
        private const string ENABLE_AUDIT = "enableAuditor";
        /// <summary>
        /// Not initialized here, so it is null until assigned.
        /// </summary>
        private List<String> mAuditSiteUrls;
        private String mChosenSiteUrl;

    }
}
