/*
 * Fetches a user's account record from the service named in the environment settings. The static
 * constructor creates the logger and reads the environment once. After that, each GetUserInfo call
 * opens its own connection, sends a type-237 request and builds an AgentAccountInfo from the
 * reply. It returns null on any failure.
 */
using System;
using System.Xml;

using Ralmeno.Common;

namespace WebPartCommon
{
    public static class AveGetUser
    {
        static EvtaBex mLog;
        public static WebPartCommon.ServiceEnvironment env;
        static AveGetUser()
        {
            mLog = new EvtaBex(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, "WebPartCommon");
            env = new ServiceEnvironment();
            env.initialize();
        }
        public static AgentAccountInfo GetUserInfo(string id)
        {
            AveNetwork cconn = null;
            try
            {
                // The id is XML-escaped, so quotes, ampersands or angle brackets in it cannot
                // break the request element.
                string sendmsg = "<Request type=\"237\" ><UserInfoId ID=\"" + System.Security.SecurityElement.Escape(id) + "\"/></Request>";
                cconn = AveNetwork.Connect(env.mMyName, env.mMyPort);
                cconn.SendMessage(sendmsg);
                string mss = cconn.ReceiveMessage();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(mss);
                // Only the first UserInformation element is read. A reply without one, or one
                // missing any of the four attributes, throws and ends in the null return below.
                XmlNode node = doc.GetElementsByTagName("UserInformation")[0];
                AgentAccountInfo info = new AgentAccountInfo(node.Attributes["id"].Value, node.Attributes["domain"].Value, node.Attributes["userName"].Value, node.Attributes["password"].Value);
                return info;
            }
            catch (Exception e)
            {
                mLog.Warn("GetUserInfo() error:" + e.ToString());
                return null;
            }
            finally
            {
                // The connection is shut down on both the success and the failure path. It is
                // still null if Connect itself threw.
                if (cconn != null)
                    cconn.Shutdown();
            }
        }
    }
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
