/*
 * Describes one SharePoint 2003 item by its type, id, name, times, size, full URL and the ids of
 * the site, web and list that contain it. All nodes share one name comparer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.Common;
using Microsoft.SP.Utility.ItemInfo;


namespace Ralmeno.AgentSP2003
{
    public class SP2003Node
    {
        #region Field
        public int mType;
        public Guid mId;
        public string mName;
        public DateTime mTime;
        /// <summary>
        /// These three ids default to Guid.Empty, so a parent that was never assigned reads as the
        /// empty Guid.
        /// </summary>
        public Guid mSiteId = Guid.Empty;
        public Guid mWebId = Guid.Empty;
        public Guid mListId = Guid.Empty;
        public string mFullUrl;
        public int mSize;
        public DateTime mModifiedTime;
        public int listType;

        public static IComparer mCompare = new SP2003NodeNameComparer(); 
        #endregion
    }
}
