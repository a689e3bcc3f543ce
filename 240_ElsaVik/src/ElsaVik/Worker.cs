/*
 * Declares a class that only holds private state: a detail-caching switch, output, detail and base
 * paths, the last XML element kept, and three console colors named for info, error and change
 * output.
 */
using System;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Client;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Taxonomy;
using Microsoft.SharePoint.Workflow;
using System.Xml;
using Microsoft.SharePoint.Administration.Claims;
using ReplicatorCommon;

namespace ElsaVik
{
    public class Worker
    {
        private bool cacheDetail;
        private string outputPath;
        private string detailPath;
        private XmlElement mLastXml;

        private ConsoleColor InfoColor;
        private ConsoleColor ErrorColor;
        private ConsoleColor ChangeColor;
        private string BasePath;
    }
}
