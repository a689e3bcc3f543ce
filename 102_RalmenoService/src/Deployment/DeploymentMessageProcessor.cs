/*
 * Answers every Deployment request with an error naming this class and the request type, ignoring
 * the request XML and the network.
 */
namespace Ralmeno.Service.Deployment
{
	using Microsoft.Win32;
	using System.Data.SqlClient;

	using Ralmeno.Common;
	using System.Security.Cryptography.X509Certificates;
	internal partial class DeploymentMessageProcessor : ISP2010AgentProcessor
	{
		static EvtaBex mLog = new EvtaBex("Deployment", "DeploymentAgent");
		private int mRequestType = 0;
		private AveNetwork mNetwork = null;
		private bool mIsCloseNetwork = true;

		public string Process(int reqType, string reqXml, AveNetwork network)
		{
			return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
		}

		/// <summary>
		/// SP2010AgentDLLMainEntry.Process shuts the connection after sending when a processor
		/// reports true; here the flag starts true.
		/// </summary>
		public bool IsCloseNetwork { get { return mIsCloseNetwork; } }
	}
}
