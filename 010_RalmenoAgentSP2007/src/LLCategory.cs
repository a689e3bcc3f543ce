#region using

using System.Data.SqlClient;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Taxonomy;

#endregion

namespace Ralmeno.AgentSP2007
{
	internal class LLCategory
	{
        private static EvtaBex mLog;

        /// <summary>
        /// LinkName all the keywords use,
        /// Avoid create the same term set every time.
        /// </summary>
        public string mLinkName;

        /// <summary>
        /// Unassigned, this is Not_OverWrite, the enum's 0 value.
        /// </summary>
        private RestoreOption mRestoreOption;

        private string mStageLocation;

        private RestoreConfig mConfig;
	}
}
