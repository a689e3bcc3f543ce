/*
 * Holds mapping state in Hashtables covering items, permissions, folders, content types, content
 * names and changes, plus two name translation tables. It also keeps an XmlDocument, a config
 * path, a logger and the global configuration.
 */
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using Ralmeno.Common;
using Microsoft.SharePoint;


namespace RalmeNo.PFMigrator2010
{
    public class PropertyMapper
    {
        private XmlDocument doc;
        /// <summary>
        /// These maps start null, so any lookup before assignment throws a NullReferenceException.
        /// </summary>
        private Hashtable mItemMapping = null;
        private Hashtable mPermissionMap = null;
        private Hashtable mFolderMap = null;
        public Hashtable mContentTypeMap = null;
        public Hashtable mContentName = null;
        public Hashtable mContentChange = null;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string m_strConfigPath = "";
        protected EvtaBex mLog;
        private Hashtable m_hContentToE;
        private Hashtable m_hContentEoT;

        private Hashtable mNameToExchangeName;
        private Hashtable mNameToSharePointName;
        private GlobalConfiguration mGlobalConfig;
        public bool mIsCalendarWithNOEndDate;
        private List<string> mItemName;
    }
}
