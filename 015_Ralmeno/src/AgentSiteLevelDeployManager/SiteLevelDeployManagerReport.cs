namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// The site-level deploy manager's job report, one a process; the job classes take it with get().
    /// </summary>
    public class SiteLevelDeployManagerReport
    {
        private static SiteLevelDeployManagerReport mInstance;
        /// <summary>
        /// The one report of the process, made on first use.
        /// </summary>
        public static SiteLevelDeployManagerReport get()
        {
            if (mInstance == null)
                mInstance = new SiteLevelDeployManagerReport();
            return mInstance;
        }
    }
}
