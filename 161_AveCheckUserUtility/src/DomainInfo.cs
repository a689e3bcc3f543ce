/*
 * Value type of three strings, used as the key of LDAPLookup's searcher dictionary.
 */
namespace AveCheckUserUtility
{
    internal struct DomainInfo
    {
        public string domainName;
        public string machineName;
        public string userDomain;
    }
}
