/*
 * Carries the search service's settings as plain public fields on a FarmPersistedObject: contact
 * e-mail, connection and acknowledgement timeouts, SSL and proxy options, and crawl rule hit rates
 * with rule sites.
 */
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.Office.Server.Search.Administration;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Encapsulates the settings of the search service
    /// </summary>
    public class SearchServiceWrapper : FarmPersistedObject{

        public string ContactEmail;
        public int ConnectionTimeout;
        public int AcknowledgementTimeout;
        public bool IgnoreSSLWarnings;
        public string[] ProxyBypassAddresses;
        public bool ProxyBypassLocal;
        public string ProxyServer;
        public ProxyType ProxyType;
        public int[] RuleHitRates;
        public string[] RuleSites;

    }
}
