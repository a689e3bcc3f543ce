using System;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A message between the farm's control and member agents: where it goes (the job process at
    /// TargetHost:TargetPort, through the control agent at ProxyHost:ProxyPort) and the session it
    /// belongs to. The messages of each job kind derive from it and travel as Serializer's XML.
    /// </summary>
    [Serializable]
    public class RemoteMessage
    {
        public Guid SessionId;
        public string TargetHost;
        public int TargetPort;
        public string ProxyHost;
        public int ProxyPort;

        /// <summary>
        /// Hands the message to the control agent as an XmlObjectMessage of the job, which
        /// forwards it to the job process.
        /// </summary>
        public void Send(string jobId)
        {
            AveNetwork network = AveNetwork.Connect(ProxyHost, ProxyPort);
            try
            {
                network.SendMessage("<Request agentType=\"" + AveSPFarm2007Constance.ControlAgentType
                    + "\" type=\"0\"><XmlObjectMessage jobId=\"" + AveConverter.textToXml(jobId)
                    + "\" metaData=\"" + AveConverter.textToXml(Serializer.Serialize(this)) + "\" /></Request>");
            }
            finally
            {
                network.Shutdown();
            }
        }
    }
}
