using System;

namespace Ralmeno.Service
{
    [Serializable]
    public class AgentAccountInfo
    {
        public string mId;
        public string mDomain;
        public string mUser;
        public string mPassword;
        public AgentAccountInfo(string id, string domain, string user, string pass)
        {
            this.mId = id;
            this.mDomain = domain;
            this.mUser = user;
            this.mPassword = pass;
        }
    }
}
