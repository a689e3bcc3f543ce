/*
 * Pairs a ConnectionString with ProviderParameter settings and exposes both through read-only
 * properties.
 */
using System.Security.Cryptography;

namespace Ralmeno.AgentSP2007
{
    internal class ProviderInfo
    {
        private ConnectionString connString;
        private ProviderParameter providerParas;
        public ConnectionString ConnString
        {
            get { return connString; }
        }
        public ProviderParameter ProviderParas
        {
            get { return providerParas; }
        }
    }
}
