/*
 * Holds the inputs for a WSS search: a key phrase with AND, OR and NONE keywords, languages,
 * SharePoint and result types, the site URL, property conditions, selected properties, search and
 * tree XML, WSS URL filters and built query texts.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using System.Xml;
using Microsoft.Office.Server.Search.Administration;
using Microsoft.Office.Server.Search.Administration.Query;
using Microsoft.Office.Server.Search.Query;

namespace Ralmeno.AgentSP2007
{
    public class AveWssSearchQuery
    {
        private static EvtaBex mLog = EvtaBex.DefaultLogger;

        public string mKeyPhrase;
        public string mAndKeyWord;
        public string mOrKeyWord;
        public string mNoneKeyWord;
        public List<string> mLanguage;
        public int mSharepointType;
        public string mResultType;
        public string mSiteUrl;

        public List<QueryPropertyInfo> mProperties;
        public List<string> mSelectProperty;

        public XmlElement mSearchInfo;
        public XmlElement mTreeInfo;

        /// <summary>
        /// Filters are WSSFilter entries, and each of those can nest further URLFilter lists.
        /// </summary>
        public List<WSSFilter> mURLFilter;
        public List<QueryText> mQueryList;
        public String mSSPSiteUrl;
        private string mRootDir;
        /// <summary>
        /// Non-generic Hashtables: lookups return object, and a missing key gives null.
        /// </summary>
        public System.Collections.Hashtable mCommonProperties;
        public System.Collections.Hashtable mPropertyTypes;
        public System.Collections.Hashtable mPropertyOperators;
    }
}
