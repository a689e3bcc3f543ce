/*
 * Holds mapping state read through an XmlDocument: hashtables for item, name, content type,
 * permission and folder mappings, the config path, a global configuration, and a flag for
 * calendars with no end date. The hashtables are untyped, so reads from them need a cast.
 */
using Ralmeno.Common;


using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Security;
using System.Security.Cryptography.X509Certificates;

namespace RalmeNo.Migrator
{
    public class PropertyMapper
    {
        XmlDocument doc;
        private Hashtable mItemMapping;
        private Hashtable mNameToExchangeName;
        private Hashtable mNameToSharePointName;
        public Hashtable mContentTypeMap;
        public Hashtable mContentName;
        public Hashtable mContentChange;
        private Hashtable mPermissionMap;
        private Hashtable mFolderMap;
        public string m_strConfigPath;
        protected EvtaBex mLog;
        private Hashtable m_hContentToE;
        private Hashtable m_hContentEoT;
        private GlobalConfiguration mGlobalConfig;
        public bool mIsCalendarWithNOEndDate;

        private List<string> mItemName;
}
}
