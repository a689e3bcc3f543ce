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
		/// Hands an SP2010 request to the processor of its agentType2010, sends its answer and
		/// closes the connection when the processor says so. A value with no processor is
		/// answered with that error and the connection closed.
		/// </summary>
		public static void Process(string reqXml, AveNetwork network)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(reqXml);
			string agentType = doc.DocumentElement.GetAttribute("agentType2010");
			string type = doc.DocumentElement.GetAttribute("type");
			ISP2010AgentProcessor processor = CreateProcessor(long.Parse(agentType));
			if (processor != null)
			{
				string response = processor.Process(int.Parse(type), reqXml, network);
				try
				{
					network.SendMessage(response);
				}
				finally
				{
					if (processor.IsCloseNetwork)
					{
						network.Shutdown();
					}
				}
				return;
			}
			mLog.Error("No SP2010 processor for agentType2010 " + agentType);
			try
			{
				network.SendMessage(ErrorResponse(type, "No SP2010 processor for agentType2010 " + agentType));
			}
			finally
			{
				network.Shutdown();
			}
		}

		/// <summary>
		/// The error answer to a request of the given type.
		/// </summary>
		internal static string ErrorResponse(string type, string message)
		{
			return "<Response type=\"" + SecurityElementEscape(type) + "\"><Error message=\"" + SecurityElementEscape(message) + "\" /></Response>";
		}

		/// <summary>
		/// The processor of an agentType2010 value, after the agent type names of AgentConfiguration
		/// and the module boxes of the agent configuration tool: a module's own bits and its saved
		/// mask. Values whose processor they leave open (the high availability agents, Administrator,
		/// eDiscovery, Real Time Archive) get none.
		/// </summary>
		private static ISP2010AgentProcessor CreateProcessor(long agentType)
		{
			switch (agentType)
			{
				case 512L: return new Item.ItemMessageProcessor();
				case 1024L: case 2048L: return new SitSubsite.SiteSubsiteMessageProcessor();
				case 4096L: return new Arch.ArchMessageProcessor();
				case 8192L: case 17179869184L: case 17179877376L: return new ContentDesignManager.ContentManagerMessageProcessor();
				case 32768L: return new PF.PFMessageProcessor();
				case 65536L: case 8388608L: case 8454144L: return new SPMigration.SPMigrationMessageProcessor();
				case 131072L: return new PR.PRControlMessageProcessor();
				case 262144L: return new PR.PRMemberMessageProcessor();
				case 67108864L: return new FM.FileMigratorMessageProcessor();
				case 268435456L: return new Replicator.ReplicatorMessageProcessor();
				case 536870912L: return new Compliance.ComplianceMessageProcessor();
				case 1073741824L: return new Matrix.MatrixMessageProcessor();
				case 2147483648L: case 4294967296L: return new eRoom.ERoomMessageProcessor();
				case 34359738368L: case 68719476736L: return new Lotus.LotusMessageProcessor();
				case DeployManager.DPManagerConstant.AGENTTYPE: return new DeployManager.DeploymentManagerProcessor();
				case 1099511627776L: return new ReportCenter.ReportCenterMessageProcessor();
				case 4398046511104L: case 8796093022208L: return new Livelink.LivelinkMessageProcessor();
				case 17592186044416L: return new SiteBin.SiteBinProcessor();
				case 35184372088832L: return new Connector.ConnectorContentMessageProcessor();
				case 140737488355328L: return new Connector.ConnectorMediaMessageProcessor();
				case 562949953421312L: case 1125899906842624L: return new EMCDocumentum.EMCMessageProcessor();
			}
			return null;
		}

		private static string SecurityElementEscape(string value)
		{
			return System.Security.SecurityElement.Escape(value);
		}
	}
}
