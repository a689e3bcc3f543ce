using System;
using System.Collections.Generic;
using System.Net.Sockets;

using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Workflow;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    public class DesignWorker
    {
        //LOG
        private static EvtaBex mLog = new EvtaBex();

        private List<Guid> allLists = null; //cache list id
        private Dictionary<Guid, List<Guid>> allWebs = null;//cache web id
        /// <summary>
        /// Nested by level: site id maps to web id, which maps to that web's list ids.
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, List<Guid>>> allSites = null;//cache site id
        private Guid curSiteId = Guid.Empty;//current site id
        private Guid curWebId = Guid.Empty;//current web id
        private int deleteCount = 0;//delete record count
        /// <summary>
        /// the max record count of cache.
        /// </summary>
        private int MaxCacheDesignCount = 0;
        private EntityChecker Checker;//the query object
        private XmlDocument xDoc = null;

        /// <summary>
        /// The deleted count
        /// </summary>
        public int DeletedCount
        {
            // Read-only from outside; deleteCount is private, so only this class can change the
            // count.
            get { return deleteCount; }
        }
    }
}
