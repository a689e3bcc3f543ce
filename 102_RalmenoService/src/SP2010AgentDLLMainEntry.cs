namespace Ralmeno.Service
{
	using System.Web;
	using System.Net.Sockets;
	using Ralmeno.Common;

	public class SP2010AgentDLLMainEntry
	{
		static EvtaBex mLog = new EvtaBex("Entry", "SP2010AgentDLL");

		/// <summary>
		/// Starts true and stays true unless some path sets it to false.
		/// </summary>
		private bool mIsCloseSocket = true;

		/// <summary>
		/// Hands an SP2010 request to the processor of its agentType2010. The processors of this
		/// build have lost their bodies and the agentType2010 table is lost, so the request is
		/// answered with that error and the connection closed.
		/// </summary>
		public static void Process(string reqXml, AveNetwork network)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(reqXml);
			string agentType = doc.DocumentElement.GetAttribute("agentType2010");
			string type = doc.DocumentElement.GetAttribute("type");
			mLog.Error("No SP2010 processor for agentType2010 " + agentType);
			try
			{
				network.SendMessage("<Response type=\"" + SecurityElementEscape(type) + "\"><Error message=\"No SP2010 processor for agentType2010 " + SecurityElementEscape(agentType) + "\" /></Response>");
			}
			finally
			{
				network.Shutdown();
			}
		}

		private static string SecurityElementEscape(string value)
		{
			return System.Security.SecurityElement.Escape(value);
		}
	}
}
