using Ralmeno.Common;
using System.Collections;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Per song (phone to allow for the use of static classes, static private only just above a few members, so save attempts should not replace the existing
    /// </summary>
    public class GlobalAgentGroupInfos
    {
        /// <summary>
        /// Both fields are static, so every caller in the process reads and replaces the same table
        /// and XML.
        /// </summary>
        private static Hashtable mAgentGroupInfos;      //Users returned by the client call to join AgentGroupManager Group table
        private static string mXml;
    }
}
