using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Ralmeno.Service
{
    ///<summary>
    /// The accounts the manager gave the agent, by id, kept in data\Agent.dat (the replicator web
    /// service account in data\AgentWebService.dat). Passwords are kept as the callers pass them.
    ///</summary>
    public class AgentAccounts
    {
        private Dictionary<string, AgentAccountInfo> mAccounts = new Dictionary<string, AgentAccountInfo>();
        private static AgentAccounts mInstance = new AgentAccounts();

        public static AgentAccounts GetInstance()
        {
            return mInstance;
        }

        public static AgentAccounts GetWSFile()
        {
            return Load(MainServ.env.GetDataFolderPath + "\\AgentWebService.dat");
        }

        internal static AgentAccounts Load(string path)
        {
            AgentAccounts accounts = new AgentAccounts();
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Account"))
            {
                accounts.AddAccount(e.GetAttribute("id"), e.GetAttribute("domain"), e.GetAttribute("user"), e.GetAttribute("password"));
            }
            return accounts;
        }

        public void AddAccount(string id, string domain, string user, string password)
        {
            lock (mAccounts)
            {
                mAccounts[id] = new AgentAccountInfo(id, domain, user, password);
            }
        }

        public void DeleteAccount(string id)
        {
            lock (mAccounts)
            {
                mAccounts.Remove(id);
            }
        }

        public AgentAccountInfo GetAccount(string id)
        {
            lock (mAccounts)
            {
                AgentAccountInfo info;
                return mAccounts.TryGetValue(id, out info) ? info : null;
            }
        }

        public void UpdateFile(AgentAccounts accounts)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Accounts/>");
            lock (accounts.mAccounts)
            {
                foreach (AgentAccountInfo info in accounts.mAccounts.Values)
                {
                    XmlElement e = doc.CreateElement("Account");
                    e.SetAttribute("id", info.mId);
                    e.SetAttribute("domain", info.mDomain);
                    e.SetAttribute("user", info.mUser);
                    e.SetAttribute("password", info.mPassword);
                    doc.DocumentElement.AppendChild(e);
                }
            }
            doc.Save(MainServ.env.GetDataFolderPath + "\\Agent.dat");
        }
    }
}
