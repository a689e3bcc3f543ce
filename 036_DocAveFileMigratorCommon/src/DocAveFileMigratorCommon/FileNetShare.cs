/*
 * Network share credentials and root address, all held as strings. Because this is a struct,
 * assigning it copies every field.
 */
using Ralmeno.Common;

namespace DocAveFileMigratorCommon
{
    [AveVersion("$Revision: 113886 $")]
    public struct FileNetShare
    {
        public string mNetWorkDomain;
        public string mNetWorkPassword;
        public string mNetWorkUser;
        public string mNetWorkAddressRoot;
        public string mIsNetworkDrive;
    }
}
