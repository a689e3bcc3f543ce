/*
 * Holds a ContentItemNode list, an XmlDocument and one SharePoint object for each level from web
 * application down to list, plus a static log.
 */
using Ralmeno.Utility.SharePoint;
using Microsoft.SharePoint;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using System.Xml;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersion("$Revision: 107243 $")]
    public class DumpLoadProperitiesManager
    {
        private static EvtaBex mLog;
        private List<ContentItemNode> mTree;
        private XmlDocument mDocument;
        private SPWebApplication mSharePointWebApplication;
        private SPSite mSharePointSite;
        private SPWeb mSharePointWeb;
        private SPList mSharePointList;
    }
}
