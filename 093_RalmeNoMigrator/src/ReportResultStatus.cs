/*
 * Lists report outcomes; FilteredOut is 5, so no status has the value 4.
 */
namespace RalmeNo.Migrator
{
    public enum ReportResultStatus
    {
        Successful = 0,
        Failed = 1,
        Warning = 2,
        Skipped = 3,
        FilteredOut = 5,
    }
}
