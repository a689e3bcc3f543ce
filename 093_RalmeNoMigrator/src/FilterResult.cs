using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    //When an filter rule filters an item, the result should be defined.
    [AveVersionAttribute("$Revision: 103701 $")]
    public enum FilterResult
    {
        /// <summary>
        /// A rule can defer to the next rule instead of deciding either way.
        /// </summary>
        BeFiltered = 0,
        DependOnNextFilter = 1,
        NotBeFiltered = 2
    }
}
