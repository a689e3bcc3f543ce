/*
 * Serializable filter settings with a master FilterEnable switch and one enable flag per level
 * from site down to version. Each of those six levels has its own private filter object. Regex
 * options for matching and a static logger shared by all instances sit alongside them.
 */
using System;
using System.Xml.Serialization;
using Ralmeno.Common;
using System.Text.RegularExpressions;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Filter
    /// </summary>
	[AveVersion("$Revision: 112692 $")]
	[Serializable]
    public class FilterRule
    {
        private static EvtaBex mLog;
        public bool FilterEnable;
        
        private RegexOptions mCaseSensitive;
        public bool SiteFilterEnabled;
        public bool WebFilterEnabled;
        public bool ListFilterEnabled;
        public bool FolderFilterEnabled;
        public bool ItemFilterEnabled;
        public bool VersionFilterEnabled;
        
        private SiteFilter SiteFilter;
        private WebFilter WebFilter;
        private ListFilter ListFilter;
        private FolderFilter FolderFilter;
        private ItemFilter ItemFilter;
        private VersionFilter VersionFilter;
    }
}
