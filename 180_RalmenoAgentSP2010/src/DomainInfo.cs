/*
 * Groups a domain name, machine name and user domain; as a struct it is copied on assignment.
 */
namespace Ralmeno.AgentSP2010
{
    struct DomainInfo
    {
        public string domainName;
        public string machineName;
        public string userDomain;
    }
}
