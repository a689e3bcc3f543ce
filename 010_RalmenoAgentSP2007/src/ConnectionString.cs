/*
 * Three public string fields for one named connection entry, set without checks, so any of them
 * may be null.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    internal class ConnectionString
    {
        public string connName;

        public string connString;

        public string providerName;
    }
}
