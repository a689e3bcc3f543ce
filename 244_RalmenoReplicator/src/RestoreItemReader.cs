/*
 * Holds an XmlDocument, null until set, and the last level, starting at 0.
 */
using System.Xml;
using Ralmeno.Common;
using Ralmeno.Replicator;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 112930 $")]
    public class RestoreItemReader
    {
        private XmlDocument xdoc = null;
        private int lastLevel = 0;
    }
}
