/*
 * Two restore choices, OverWrite (0) and NotOverWrite (1).
 */
using Ralmeno.Common;
namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// Restore option.
    /// </summary>
    [AveVersionAttribute("$Revision: 115966 $")]
    public enum RestoreOption
    {
        OverWrite,
        NotOverWrite
    }
}
