using System;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Transaction Report Status enume
    /// </summary>
    public enum ReportResultStatus
    {
        /// <summary>
        /// Successful through Skipped are 0 to 3 and FilteredOut is 5, so no member has the value
        /// 4.
        /// </summary>
        Successful,
        Failed,
        Warning,
        Skipped,
        FilteredOut = 5
    }

    /// <summary>
    /// Report Item Type
    /// </summary>
    public enum ReportItemType
    {
        Item,
        Folder,
        Link
    }
}
