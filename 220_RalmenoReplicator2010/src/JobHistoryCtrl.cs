using Microsoft.SharePoint;
using Microsoft.SharePoint.Client;
using Ralmeno.Common;
using Ralmeno.Replicator2010.Mapping;
using Ralmeno.Replicator2010.MappingUtility.Primary;
using Ralmeno.Replicator2010.MappingUtility.Common;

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
