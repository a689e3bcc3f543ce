/*
 * Declares the state of a SharePoint checker. It holds string-keyed dictionaries of `SPSite` and
 * `SPWeb` objects, a configuration database, an XML document, the current web application's name
 * and id, and a logger.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class ReplicatorSPChecker
    {
        private Dictionary<string, SPSite> mCheckedSite;
        private Dictionary<string, SPWeb> mCheckedWeb;
        private SPDatabase mConfigDatabase;
        private XmlDocument docNode;
        private KeyValuePair<string, Guid> mCurrWebAppInfo;
        static private EvtaBex mLog;
    }
}
