/*
 * Describes one backup item: database, agents, server, paths, backup level, method, plan and job
 * ids, and sizes in bytes. For file restore it adds a media host and port. For security restore it
 * adds site quotas, admin groups, SSO audit and ticket values, a master key and parent SSP
 * credentials.
 */
using System.Data.SqlClient;
using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    [AveVersion("$Revision: 115496 $")]
    public class PRBackupInfo
    {
        public string database;
        public string agent;
        public string controlAgent;
        public string server;
        public string fullPath;
        public BackupLevels backupLevel;
        public string method;
        public string planId;
        public string jobId;
        public long databaseSize; //单位：byte
        public long backupfileSize;//压缩存储大小。
        public string guid;
        public string filePath;
        public long id;

        //PR 文件恢复需要
        public string mediaHost;
        public string mediaDataPort;

        //Security RESTORE 恢复
        public string parentWebApp;
        /// <summary>
        /// siteLimit and siteWarning are strings here, whereas ContentDBInfo and ConfigDBInfo hold
        /// them as int, so moving values between them needs a conversion.
        /// </summary>
        public string siteLimit;
        public string siteWarning;
        public string adminGroup;
        public string applicationManagerGroup;
        public string purgeAuditDays;
        public string ticketTimeoutMin;
        public string masterKey;
        public string parentSSPAdminId;
        public string parentSSPPassword;
        public string logicDriveId;
        public string standbyAgent;//待备份目标server的agent。
        public string loginsXml;
        public string objectData;
        
    }
}
