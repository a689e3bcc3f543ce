using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Message Filter Result
    /// </summary>
	[AveVersion("$Revision: 103701 $")]
    public enum FilterResult
    {
        /// <summary>
        /// Message would be filtered out
        /// </summary>
        BeFiltered,
        /// <summary>
        /// Message's filter was process by next filter
        /// </summary>
        DependOnNextFilter,
        /// <summary>
        /// Message would not be filtered out
        /// </summary>
        NotBeFiltered
    }
}
