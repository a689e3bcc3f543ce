namespace AveReportCenterSolutionInstall
{
    /// <summary>
    /// Settings the install steps share.
    /// </summary>
    public static class AveSolutionHelper
    {
        /// <summary>
        /// Set from /NOSQL: the report database is not created again, the configuration keeps the
        /// one the farm already holds.
        /// </summary>
        public static bool IsUpgrade = false;
    }
}
