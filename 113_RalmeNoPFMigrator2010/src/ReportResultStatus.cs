using System;
namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    ///    ReportResult Status
    /// </summary>
    [Serializable]
    public enum ReportResultStatus
    {
        /// <summary>
        /// Successful.
        /// </summary>
        Successful = 0,
        /// <summary>
        /// Failed.
        /// </summary>
        Failed = 1,
        /// <summary>
        /// Warning.
        /// </summary>
        Warning = 2,
        /// <summary>
        /// Skipped.
        /// </summary>
        Skipped = 3,
        /// <summary>
        /// FilteredOut.
        /// </summary>
        FilteredOut = 5,
    }
}
