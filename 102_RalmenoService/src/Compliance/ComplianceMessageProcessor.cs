/*
 * Answers Compliance requests, which the entry point routes here for agentType2010 value
 * 536870912, with an error answer; IsCloseNetwork returns mIsCloseNetwork, which starts true.
 */
namespace Ralmeno.Service.Compliance
{
	using Ralmeno.Common;
	using Ralmeno.Service.Item;
	using System.Security.Cryptography.X509Certificates;

	internal partial class ComplianceMessageProcessor : ISP2010AgentProcessor
	{
		static EvtaBex mLog = new EvtaBex("Compliance", "ComplianceAgent");
		private AveNetwork mNetwork = null;
		private bool mIsCloseNetwork = true;
		private bool mIsDefault = false;
		private string mDomain;
		private string mUsername;
		private string mPassword;
		private string mError = "";
		private AveMessage mResponseBrowserMessage = null;

		/// <summary>
		/// reqXml and network are ignored; for reqType 6 the answer is &lt;Response
		/// type="6"&gt;&lt;Error message="ComplianceMessageProcessor holds no code for request type
		/// 6" /&gt;&lt;/Response&gt;.
		/// </summary>
		public string Process(int reqType, string reqXml, AveNetwork network)
		{
			return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
		}

		public bool IsCloseNetwork { get { return mIsCloseNetwork; } }
	}
}
