/*
 * Stores search service settings on a FarmPersistedObject: timeouts, contact and identity strings,
 * a performance level, crawl proxy settings and rule hit-rate data.
 */
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using Microsoft.SharePoint;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Microsoft.SharePoint.Administration;
using BackupRestore.BackupManager.CoreProcess;
using BackupRestore.BackupManager.Export;
using Microsoft.Office.Server.Search.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SearchServiceWrapper : FarmPersistedObject
    {
        public int AcknowledgementTimeout { get; set; }
        public int ConnectionTimeout { get; set; }
        public string ContactEmail { get; set; }
        public bool healthRuleRegistered { get; set; }
        
        public bool IgnoreSSLWarnings { get; set; }

        public string InternetIdentity { get; set; }
        
        public SearchPerformanceLevel perfLevel { get; set; }

        public ProxyType ProxyType { get; set; }
        public bool UseCrawlProxyForFederation { get; set; }
        /// <summary>
        /// useProxyForFederationInitialized and UseCrawlProxyForFederation are independent flags;
        /// setting one does not set the other.
        /// </summary>
        public bool useProxyForFederationInitialized { get; set; }
        public string ProxyServer { get; set; }
        public bool ProxyByPasslocal { get; set; }
        public string[] ProxyByPassAddresses { get; set; }
        /// <summary>
        /// RuleHitRates and RuleSites are separate arrays; nothing here keeps their lengths equal
        /// or their entries paired.
        /// </summary>
        public int[] RuleHitRates { get; set; }
        public string[] RuleSites { get; set; }
    }
}
