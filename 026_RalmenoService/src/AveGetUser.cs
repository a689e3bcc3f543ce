using System;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.Service
{
    ///<summary>
    /// Asks for the accounts the agent runs jobs under: its own port answers UserInfoId from the
    /// accounts it keeps, the manager answers with the accounts it holds for the agent.
    ///</summary>
    public class AveGetUser
    {
        static EvtaBex mLog = EvtaBex.GetInstance(typeof(AveGetUser));

        public static AgentAccounts GetInitializeAccounts()
        {
            AgentAccounts accounts = AgentAccounts.Load(MainServ.env.GetDataFolderPath + "\\Agent.dat");
            MainServ.accounts = accounts;
            return accounts;
        }

        public static AgentAccountInfo GetUserInfo(string id)
        {
            return Ask(MainServ.env.mMyFullName, MainServ.env.mMyPort, id);
        }

        public static AgentAccountInfo GetAgentAccounts(string id)
        {
            return Ask(MainServ.env.mServerName, MainServ.env.mPort, id);
        }

        ///<summary>
        /// Fetches from the manager every account it holds for this agent into accounts.
        ///</summary>
        public static void RequestUser(AgentAccounts accounts)
        {
            AveNetwork conn = null;
            try
            {
                conn = AveNetwork.Connect(MainServ.env.mServerName, MainServ.env.mPort);
                conn.SendMessage("<Request type=\"237\" ><UserInformations agentAddress=\"" + System.Security.SecurityElement.Escape(MainServ.env.mMyFullName) + "\"/></Request>");
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(conn.ReceiveMessage());
                foreach (XmlElement node in doc.GetElementsByTagName("UserInformation"))
                {
                    accounts.AddAccount(node.GetAttribute("id"), node.GetAttribute("domain"), node.GetAttribute("userName"), node.GetAttribute("password"));
                }
            }
            catch (Exception e)
            {
                mLog.Warn("RequestUser() error:" + e.Message);
            }
            finally
            {
                if (conn != null)
                    conn.Shutdown();
            }
        }

        private static AgentAccountInfo Ask(string host, int port, string id)
        {
            AveNetwork conn = null;
            try
            {
                string sendmsg = "<Request type=\"237\" ><UserInfoId ID=\"" + System.Security.SecurityElement.Escape(id) + "\"/></Request>";
                conn = AveNetwork.Connect(host, port);
                conn.SendMessage(sendmsg);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(conn.ReceiveMessage());
                XmlNode node = doc.GetElementsByTagName("UserInformation")[0];
                return new AgentAccountInfo(node.Attributes["id"].Value, node.Attributes["domain"].Value, node.Attributes["userName"].Value, node.Attributes["password"].Value);
            }
            catch (Exception e)
            {
                mLog.Warn("GetUserInfo() error:" + e.Message);
                return null;
            }
            finally
            {
                if (conn != null)
                    conn.Shutdown();
            }
        }
    }
}
