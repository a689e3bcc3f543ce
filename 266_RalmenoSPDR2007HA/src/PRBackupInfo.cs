/*
 * A flat record for one database backup from PR. It holds the location, job and plan ids, sizes,
 * media host and port, and the settings carried for content, SSP and SSO databases.
 */
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class PRBackupInfo
    {
        public string database;
        public string agent;
        public string server;
        public string fullPath;
        public string backupLevel;
        public string method;
        public string planId;
        public string jobId;
        /// <summary>
        /// Only the two sizes and id are numeric here. siteLimit, siteWarning, purgeAuditDays and
        /// ticketTimeoutMin are strings in this class but int or uint in ContentDBInfo and
        /// SSODBInfo, so copying them across needs parsing.
        /// </summary>
        public long databaseSize;
        public long backupfileSize;
        public string guid;
        public string filePath;
        public long id;
        public string mediaHost;
        public string mediaDataPort;
        public string parentSSPName;
        public string parentWebApp;
        public string siteLimit;
        public string siteWarning;
        public string adminGroup;
        public string applicationManagerGroup;
        public string purgeAuditDays;
        public string ticketTimeoutMin;
        public string masterKey;
        public string parentSSPAdminId;
        public string parentSSPPassword;
        public string dbType;
        public string logicDriveId;

        /// <summary>
        /// name#v#alias#v#server#v#version#v#edition#v#compatibâ€¦
        /// </summary>
        public string standbyAgent;
        public string loginsXml;
    }
}
