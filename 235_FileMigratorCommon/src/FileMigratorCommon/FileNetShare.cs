/*
 * Value-type record of a network domain, user, password, root address and a network-drive flag
 * kept as a string.
 */
using Ralmeno.Common;


namespace FileMigratorCommon
{
    [AveVersion("$Revision: 124625 $")]
    public struct FileNetShare
    {
        public string mNetWorkDomain;
        public string mNetWorkPassword;
        public string mNetWorkUser;
        public string mNetWorkAddressRoot;
        public string mIsNetworkDrive;
    }
}
