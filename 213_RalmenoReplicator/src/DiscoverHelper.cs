/*
 * Static constants for discovery: names of the attachments folder, the system folder and two XML
 * property nodes, two default sizes, and a tree-level scale. That scale numbers the web
 * application 1, site 2, web 3 and list 4, with folders starting at 5.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System.Data.SqlClient;

    [AveVersion("$Revision: 103701 $")]
    public static class DiscoverHelper
    {
        public const string ATTACHMENTS_FOLDER_NAME = "Attachments";
        /// <summary>
        /// 0x7d000 is 512000 in decimal.
        /// </summary>
        public const int DEFAULT_WEB_SIZE = 0x7d000;
        public const int DEFAULT_WEBJOB_SIZE = -1;
        /// <summary>
        /// Equals SYSTEM_TREELEVEL_DIVIDE (5), one above LIST_TREELEVEL.
        /// </summary>
        public const int FOLDER_MIN_TREELEVEL = 5;
        public const int LIST_TREELEVEL = 4;
        public const int SITE_TREELEVEL = 2;
        public const string SMALLJOBINDEX_PROPERTY_NODE_NAME = "SmallJobIndexProperty";
        public const string SPCHANGE_PROPERTY_NODE_NAME = "SPChangeProperty";
        public const string SYSTEM_FOLDER_NAME = "{System Folder}";
        public const int SYSTEM_TREELEVEL_DIVIDE = 5;
        public const int WEB_TREELEVEL = 3;
        public const int WEBAPPLICATION_TREELEVEL = 1;

        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(DiscoverHelper));

    }
}
