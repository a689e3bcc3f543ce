/*
 * SharePoint node record: name, id, NodeType and child nodes in a list that starts null.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public class SPNodeItem
    {
        public string Name;
        public Guid Id;
        public NodeType Type;
        public List<SPNodeItem> Items;
    }
}
