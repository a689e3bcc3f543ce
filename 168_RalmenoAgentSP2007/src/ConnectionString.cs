/*
 * A plain holder for a named connection string and its provider name.
 */
namespace Ralmeno.AgentSP2007
{
	internal class ConnectionString{
        public string connName;
        public string connString;
        public string providerName;
    }
}
