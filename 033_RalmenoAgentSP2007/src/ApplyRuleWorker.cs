/*
 * Declares ApplyAuditRuleOption, a three-way choice between overwriting, keeping and appending,
 * and the fields of ApplyRuleWorker. The string keys such as "trickleDown", "guid" and
 * "siteDeletion" sit beside an XmlElement root. The other fields hold the chosen site list and
 * URL, the target SharePoint site, web, list and folder with their ids, a SQL connection, command
 * and query text, and the config and report objects.
 */
using System;
using Ralmeno.AgentFramework.Common;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Xml;
using System.Reflection;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// With no explicit values the members are numbered 0, 1 and 2 in declaration order, so
    /// reordering them changes any stored or compared integer.
    /// </summary>
    internal enum ApplyAuditRuleOption
    {
        OverWrite,
        NotOverWrite,
        Append
    }

    internal class ApplyRuleWorker
    {
        private XmlElement mRootXml;
        private List<string> mChosenSiteList;

        private bool mIsSiteDeletion = false;
        private const string TRICKLE_DOWN = "trickleDown";
        private const string ACTIONS = "actions";
        private const string TYPE = "type";
        private const string GUID_STR = "guid";
        private const string NAME = "name";
        private const string CHECK_NUM = "checkNumber";
        private const string ENABLE_AUDIT = "enableAuditor";
        private const string DISCOVERY_NUM = "discoverCheckNumber";
        private const string SITE_DELETION = "siteDeletion";
        private string mType;
        private string mDisplayName;
        private string mGuidStr;
        private Guid mGuid;
        private int mRealAuditType;
        private int mAuditType;
        private int mTempType;
        private string mCheckNum;
        private string mChosenSiteUrl;
        private bool mIsOverWrite;
        private string mTrickleDown;
        private string mEnableAudit;
        private string mDiscoveryCheckNumber;
        /// <summary>
        /// 1 &lt;&lt; 14 is 16384 and 1 &lt;&lt; 15 is 32768, the two bits just above the low 14
        /// bits that AuditorApplyReportReport keeps with its mask of 16383.
        /// </summary>
        public const int SITE_DELETION_NUM = 1 << 14;
        public const int TRICK_DOWN_NUM = 1 << 15;
        SPContentDatabase mContentDB;


        SqlConnection mConn;
        SqlCommand mCmd;
        string mQuery;
        
        private SPSite mSite;
        private SPWeb mWeb;
        private SPList mList;
        private SPListItem mFolder;
        private Guid mSiteId;
        private Guid mWebId;
        private Guid mListId;

        ComArchBackupConfig mConfig;
        ComArchBackupReport mReport;
        AuditorApplyReportReport mAUReport;

        private String mWebAppUrl;
        private int mOldAuditOptions;
        private bool mApplyRuleSite;
        private bool mApplyRuleSubSite;
        private bool mApplyRuleList;
        /// <summary>
        /// In a static field initializer GetCurrentMethod returns the type initializer, so
        /// DeclaringType is ApplyRuleWorker and one logger field serves every instance.
        /// </summary>
        public static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        private string mWebRelatedUrl;
        private string mSiteRelatedUrl;
        private string mRelatedUrl;


    }
}
