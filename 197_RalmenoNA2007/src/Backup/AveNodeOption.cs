/*
 * Enumerates six selection options for a node, numbered 0 through 5, where 0 means nothing is
 * checked.
 */
using Ralmeno.Common;

namespace Ralmeno.NA2007.Backup
{
    [AveVersion("$Revision: 103708 $")]
    internal enum AveNodeOption
    {
        NoChecked = 0,
        IncludeSub = 1,
        ExcludeSub = 2,
        PositiveSelect = 3,
        ExcludeFolderNegativeSelect = 4,
        IncludeFolderNegativeSelect = 5
    }
}
