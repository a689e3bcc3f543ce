/*
 * Holds a list of ContentItem nodes, an XML document, and the current SharePoint web application,
 * site, web and list, with a static logger.
 */
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    internal class DumpLoadProperitiesManager
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        List<ContentItem> mTree;

        XmlDocument mDocument;
        SPWebApplication mSharePointWebApplication;
        SPSite mSharePointSite;
        SPWeb mSharePointWeb;
        SPList mSharePointList;
    }
}
