/*
 * Describes one path node by web service, site, web, list and folder names, plus a folder flag.
 */
using System.Collections.Generic;

namespace Ralmeno.Replicator
{
    internal class TreeNode
    {
        public bool IsFolder = false;
        public string WebService = null;
        public string Site = null;
        public string Web = null;
        public string List = null;
        public string Folder = null;
    }
}
