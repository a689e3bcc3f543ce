/*
 * A value type bundling an agent's Domain, UserName, PWD, host name and port, copied in full
 * whenever it is assigned.
 */
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    public struct AgentInfo
    {
        public string Domain;
        public string UserName;
        public string PWD;
        public string HostFullName;
        public int AgentPort;
    }
}
