/*
 * Domain and machine names; LDAPLookup keys its trusted-domain searchers on this struct's field
 * values.
 */
namespace Ralmeno.Sms
{
    internal struct DomainInfo
    {
        public string domainName;

        public string machineName;

        public string userDomain;
    }
}
