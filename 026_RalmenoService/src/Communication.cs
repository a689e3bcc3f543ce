using System;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.Service
{
    ///<summary>
    /// Registers the agent with the manager: its name, address, port, agent types and farm, and
    /// the accounts it was installed with. The manager's answer carries an Error element on refusal.
    ///</summary>
    public class Communication
    {
        static EvtaBex mLog = EvtaBex.GetInstance(typeof(Communication));

        public static bool RegisterServer(TcpListener server, ServiceEnvironment env, string agentDomain, string agentUser, string agentPwd, string wbDomain, string wbUser, string wbPwd)
        {
            return Register(env, RegisterParameters.mFarmName, " agentDomain=\"" + Escape(agentDomain) + "\" agentUser=\"" + Escape(agentUser) + "\" agentPassword=\"" + Escape(agentPwd)
                + "\" wsDomain=\"" + Escape(wbDomain) + "\" wsUser=\"" + Escape(wbUser) + "\" wsPassword=\"" + Escape(wbPwd) + "\"");
        }

        public static bool RegisterServer(TcpListener server, ServiceEnvironment env, string farmName)
        {
            return Register(env, farmName, string.Empty);
        }

        public static bool RegisterServer(ServiceEnvironment env, string farmName)
        {
            return Register(env, farmName, string.Empty);
        }

        private static string Escape(string value)
        {
            return SecurityElement.Escape(value ?? string.Empty);
        }

        private static bool Register(ServiceEnvironment env, string farmName, string accounts)
        {
            AveNetwork conn = null;
            try
            {
                conn = AveNetwork.Connect(env.mServerName, env.mPort);
                conn.SendMessage("<Request type=\"1\"><RegisterAgent agentName=\"" + Escape(env.mMyName) + "\" agentAddress=\"" + Escape(env.mMyFullName)
                    + "\" port=\"" + env.mMyPort + "\" agentType=\"" + env.mSupportAgents + "\" farmName=\"" + Escape(farmName) + "\"" + accounts + " /></Request>");
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(conn.ReceiveMessage());
                return doc.GetElementsByTagName("Error").Count == 0;
            }
            catch (Exception e)
            {
                mLog.Error("RegisterServer error:" + e.Message);
                return false;
            }
            finally
            {
                if (conn != null)
                    conn.Shutdown();
            }
        }
    }
}
