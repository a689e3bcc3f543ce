namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// The job the main window's background worker runs: browsing the content databases, enabling or
    /// disabling RBS on the checked ones, installing or uninstalling the package.
    /// </summary>
    public enum BackWorkerType
    {
        Browse,
        Enable,
        Disable,
        Install,
        Uninstall
    }
}
