/*
 * Plain public fields naming a site, web, list and folder, plus a web service, a source folder and
 * a folder flag.
 */
using System.Collections.Generic;


namespace Ralmeno.AgentSP2007
{
    public class TreeNode
    {
        public string Site;
        public string Web;
        public string List;
        public string Folder;

        public string WebService;
        public string SrcFolder;
        public bool IsFolder; 
    }
}
