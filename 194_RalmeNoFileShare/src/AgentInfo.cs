/*
 * Carries one agent's connection details as public fields: host names, port, numeric type, default
 * flags, login credentials, network domain and user, a store path and catalog XML. It has no
 * behavior.
 */
namespace RalmeNo.FileShare
{
    //代理信息的类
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
        public string WorkCatalogXml;
    }
}
