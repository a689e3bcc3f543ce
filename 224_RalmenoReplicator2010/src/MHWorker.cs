using System;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Xml;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Item records are cached four levels deep: site id, web id, list id, then item id to its
    /// MHRecord.
    /// </summary>
    public class MHWorker
    {
        //LOG
        private static EvtaBex mLog = new EvtaBex();

        /// <summary>
        /// the max record count of cache.
        /// </summary>
        private int MaxCacheItemCount = 0;
        /// <summary>
        /// Delete record count
        /// </summary>
        private int deleteCount = 0;

        #region define member
        /// <summary>
        /// Cache Item
        /// </summary>
        private Dictionary<Guid, MHRecord> allItems = null;
        /// <summary>
        /// Cache List 
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, MHRecord>> allLists = null;
        /// <summary>
        /// Cache Web 
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, Dictionary<Guid, MHRecord>>> allWebs = null;
        /// <summary>
        /// Cache Site 
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, Dictionary<Guid, Dictionary<Guid, MHRecord>>>> allSites = null;
        /// <summary>
        /// current Site
        /// </summary>
        private Guid curSiteId = Guid.Empty;
        /// <summary>
        /// current Web 
        /// </summary>
        private Guid curWebId = Guid.Empty;
        /// <summary>
        /// current List
        /// </summary>
        private Guid curListId = Guid.Empty;
        /// <summary>
        /// current Item
        /// </summary>
        private Guid curItemId = Guid.Empty;
        /// <summary>
        /// EntityChecker implements IDisposable, so whoever creates it here must dispose it after
        /// use.
        /// </summary>
        private EntityChecker Checker;
        private XmlDocument xDoc = null;
        #endregion

        /// <summary>
        /// the deleted count.
        /// </summary>
        public int DeletedCount
        {
            // Read-only from outside; deleteCount is private, so only this class can change the
            // count.
            get { return deleteCount; }
        }
    }
}
