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
		/// <summary>
		/// Starts true, so IsCloseNetwork reports true unless a request path sets this to false.
		/// </summary>
		private bool mIsCloseNetwork = true;
		public bool IsCloseNetwork { get { return mIsCloseNetwork; } }
	}
}
