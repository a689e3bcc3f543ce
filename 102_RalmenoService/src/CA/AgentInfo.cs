/*
 * Holds the connection and login details of one agent as public fields with no logic; callers fill
 * them in after construction.
 */
namespace Ralmeno.Service.CA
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
        /// <summary>
        /// Each value set here already equals the C# default for its field, as do the fields left
        /// out.
        /// </summary>
        public AgentInfo()
		{
			Host = null;
			Port = 0;
			AgentType = 0;
			Default = false;
			Domain =null;
			UserName = null;
			Password = null;
			ExtraInfo = null;
			ServerNameInFarm = null;
		}
    }
}
