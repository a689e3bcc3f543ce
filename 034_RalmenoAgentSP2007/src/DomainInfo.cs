/*
 * Value type with three strings; each copy is independent, and the fields default to null.
 */
namespace Ralmeno.AgentSP2007
{
    struct DomainInfo
    {
        public string domainName;
        public string machineName;
        public string userDomain;
    }
}
