/*
 * Small job kinds: normal web 0, special site 1, special app 2, subweb 3.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;

    [AveVersion("$Revision: 103701 $")]
    public enum SmallJobType
    {
        NormalWeb = 0,
        SpecialApp = 2,
        SpecialSite = 1,
        SubWeb = 3
    }
}
