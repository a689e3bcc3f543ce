/*
 * Groups the per-level filters into one serializable rule: a FilterEnable flag, one enable flag
 * for each level from site down to version, and one private filter object for each of those
 * levels.
 */
using System;
using Ralmeno.Common;
using System.Text.RegularExpressions;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [Serializable]
    [AveVersion("$Revision: 117523 $")]
    public class FilterRule
    {
        private static EvtaBex mLog;
        public bool FilterEnable;
        RegexOptions mCaseSensitive;

        #region control properties
        public bool SiteFilterEnabled;
        public bool WebFilterEnabled;
        public bool ListFilterEnabled;
        public bool FolderFilterEnabled;
        public bool DocFilterEnabled;
        public bool ItemFilterEnabled;
        public bool VersionFilterEnabled;
        #endregion

        #region filter variables
        /// <summary>
        /// Each private filter field has the same name as its type.
        /// </summary>
        SiteFilter SiteFilter;
        WebFilter WebFilter;
        ListFilter ListFilter;
        FolderFilter FolderFilter;
        ItemFilter ItemFilter;
        DocumentFilter DocumentFilter;
        VersionFilter VersionFilter;
        #endregion
    }
}
