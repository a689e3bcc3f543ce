/*
 * Locates a node by web service, site, web, list and folder strings; the parts that are not set
 * stay null.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    class TreeNode
    {
        public bool IsFolder = false;
        public string WebService;
        public string Site = null;
        public string Web = null;
        public string List= null;
        public string Folder = null;
    }
}
