/*
 * Numbers node types in bands of hundreds: site 100, web 200, lists 300s, folders 400s, documents
 * and items 500s.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.NA2007.Backup
{
    [AveVersion("$Revision: 103708 $")]
    internal enum AveNodeType
    {
        Unknown = 0,
        Site = 100,
        Web = 200,
        DocList = 300,
        List = 301,
        Folder = 400,
        SystemFolder = 410,
        Item = 510,
        Document = 500,
        Attachment = 501
    }
}
