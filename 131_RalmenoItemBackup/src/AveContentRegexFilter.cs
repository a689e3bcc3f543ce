namespace Ralmeno.Item.Backup
{
    using System.Collections.Generic;
    using Ralmeno.Common;
    using Ralmeno.Wrapper.Backup;

    /// <summary>
    /// AveContentRegexFilter
    /// </summary>
    internal class AveContentRegexFilter : IAveContentFilter
    {   /// <summary>
        /// mFarm
        /// </summary>
        private string mFarm;

        /// <summary>
        /// mIncludeFilters
        /// </summary>
        private Dictionary<NodeType, List<AveRegexFilterDto>> mIncludeFilters;

        /// <summary>
        /// mExcludeFilters
        /// </summary>
        private Dictionary<NodeType, List<AveRegexFilterDto>> mExcludeFilters;
    }
}
