/*
 * Kinds of content-tree node, from farm and web application down to sites, webs, lists, document
 * lists and folders.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 118449 $")]
    public enum NodeType
    {
        Farm,
        WebApp,
        Site,
        Web,
        List,
        DocList,
        Folder,
        MyProfileList
    }
}
