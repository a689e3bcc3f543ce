using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
	/// <summary>
	/// Summary description for JobHistoryCtrl.
	/// </summary>
	public static class JobHistoryCtrl
	{
		/// <summary>
		/// Static class: its logger and members are used without any instance.
		/// </summary>
		private static EvtaBex mLog;
	}
}
