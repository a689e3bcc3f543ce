/*
 * Plain data for one agent: host names, port and type, a default marker, logon credentials, its
 * farm server name, and separate network credentials with a store path.
 */
namespace Ralmeno.Sms
{
    public class AgentInfo
    {
        public string Host;

        public string HostFullName;

        public int Port;

        public int AgentType;

        public bool Default;

        public string Domain;

        public string UserName;

        public string Password;

        public string ExtraInfo;

        public string ServerNameInFarm;

        public bool DefLogin;

        public string NetDomain;

        public string NetUser;

        public string NetPassword;

        public string NetStorePath;

        public string UserInfoId;
    }
}
