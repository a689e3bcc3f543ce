/*
 * Enumerates three check states: 0 unselected, 1 selected and 255 unknown.
 */
using Ralmeno.Common;

namespace Ralmeno.NA2007.Backup
{
    internal enum AveNodeAndFileCheckNumber
    {
        UnSelected = 0,
        Selected = 1,
        UnKnown = 255
    }
}
