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
	}
}
