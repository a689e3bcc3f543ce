/*
 * A named content-tree node with its id, its NodeType kind and its child nodes; Items stays null
 * until it is assigned.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 118449 $")]
    public class SPNodeItem
    {
        public String Name;
        public Guid Id;
        public NodeType Type;
        public List<SPNodeItem> Items;
    }
}
