using System.Collections.Generic;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Levels number from agent (0) down to list (4), so a larger value is a deeper level.
    /// </summary>
    public enum ContentItemLevel
    {
        Agent = 0,
        WebApplication = 1,
        /// <summary>
        /// Corresponding to SPSite3.0.
        /// </summary>
        Site = 2,
        /// <summary>
        /// Corresponding to SPWeb3.0.
        /// </summary>
        Web = 3,
        /// <summary>
        /// Corresponding to SPList3.0.
        /// </summary>
        List = 4,
    }
}
