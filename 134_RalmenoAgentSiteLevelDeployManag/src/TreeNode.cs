/*
 * Internal path record naming a web service, site, web, list and folder, with a folder flag.
 */
namespace Ralmeno.AgentSiteLevelDeployManager
{
    internal class TreeNode
    {
        public bool IsFolder;
        public string WebService;
        public string Site;
        public string Web;
        public string List;
        public string Folder;
    }
}
