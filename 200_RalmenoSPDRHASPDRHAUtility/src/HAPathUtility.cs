/*
 * Carries logon user names and passwords for two computers, a and b. Computer a also has a domain
 * field, and computer b a host address; the class also holds a root directory.
 */
using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    [AveVersion("$Revision: 103700 $")]
    public class HAPathUtility
    {
        public string mComputer_a_user;
        public string mComputer_a_pwd;

        public string mCompute_a_domain;//用在发送任务时，在主机登录

        public string mComputer_b_user;
        public string mComputer_b_pwd;
        /// <summary>
        /// IP
        /// </summary>
        public string mComputer_b_host;
        public string mRootDir;
    }
}
