/*
 * Holds string constants that name the web parts and the shared WebPartCommon library, so code
 * needing one of these names can use a single definition. Because they are const, their values are
 * compiled into each caller.
 */
namespace WebPartCommon
{
    public class WebpartsConst
    {
        public const string USERCLUSTER = "UserClusterWebPart";
        public const string OCXFILEMIGRATION = "EndUserFileMigration";
        public const string ArchiveBrowser = "ArchiveBrowser";

        public const string FederatedSearch = "FederatedSearch";
        public const string InSharepointSearch = "InSharepointSearch";

        public const string EndUserItemRestore = "EndUserRestore";
        public const string EndUserArchive = "EndUserArchive";

        public const string EndUserJobMonitor = "EndUserJobMonitor";

        public const string WebPartCommon="WebPartCommon";
    }
}
