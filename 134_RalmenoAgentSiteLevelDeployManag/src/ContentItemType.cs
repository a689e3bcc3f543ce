/*
 * Names the kinds of content item: agent, web application, site, web, list, folder, document, list
 * item, the content type and column levels, and None.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    public enum ContentItemType
    {
        Agent,
        WebApplication,
        Site,
        Web,
        List,
        Folder,
        Document,
        ListItem,
        ContentTypeList,
        ContentTypeGroup,
        ContentTypeItem,
        ColumnList,
        ColumnGroup,
        ColumnItem,
        None
    }
}
