/*
 * Abstract base for Content and Design Manager processors: subclasses supply Process and
 * IsCloseNetwork and share the protected log, request type and network fields.
 */
namespace Ralmeno.Service.ContentDesignManager
{
	using Ralmeno.Common;
	using Ralmeno.Service;
	using Ralmeno.Service.DeployManager;

	public abstract class ContentDesignBaseProcessor : ISP2010AgentProcessor
	{
		protected static EvtaBex mLog;
		protected int mRequestType = 0;
		protected AveNetwork mNetwork = null;
		private AveMessage mBrowserResponseMessage = null;
		public abstract string Process(int reqType, string reqXml, AveNetwork network);
		public abstract bool IsCloseNetwork { get; }
	}
}
