/*
 * Carries everything one search needs: the free-text phrase and keyword strings, languages, result
 * and SharePoint type, site URL, property conditions, view properties, and the XML search and
 * scope elements. It also holds per-application query texts, URL filters, service application
 * names with their statuses, a FullTextSqlQuery, and proxies for SharePoint and FAST search.
 */
using System.Collections.Generic;
using System.Collections;
using System.Xml;

using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Microsoft.Office.Server.Search.Administration;
using Microsoft.Office.Server.Search.Query;
using Microsoft.Office.Policy;
using Ralmeno.Common;
using Ralmeno.Config;
using Ralmeno.Util;
using Microsoft.SharePoint.AveUtility;

namespace Ralmeno.AgentSP2010
{
    public class AveSearchQuery
    {
        private static EvtaBex mLog;

        public string mKeyPhrase;

        public string mAndKeyWord;

        public string mOrKeyWord;

        public string mNoneKeyWord;

        public List<string> mLanguage;

        public string mResultType;

        public string mSiteUrl;

        public List<QueryPropertyInfo> mProperties;

        /// <summary>
        /// For View function
        /// </summary>
        public List<string> mSelectProperty;

        /// <summary>
        /// For Search function
        /// </summary>
        public XmlElement mSearchInfo;

        /// <summary>
        /// treeInfo contains search scope
        /// </summary>
        public XmlElement mTreeInfo;

        public List<URLFilter> mFilterUrls;

        public List<string> mSSAName;
        private List<SSPStatus> mTotalSSPStatus;
        #region mQueryList
        /// <summary>
        /// Sorted by sharepoint type.
        /// </summary>
        public List<QueryText> mQueryList;
        #endregion
        public string mSSPSiteUrl;
        public string mSSPName;

        public FullTextSqlQuery mQuery;

        private string mRootDir;

        /// <summary>
        /// These three are non-generic Hashtables, so keys and values come back as object and must
        /// be cast when read.
        /// </summary>
        public Hashtable mCommonProperties;
        public Hashtable mPropertyTypes;
        public Hashtable mPropertyOperators;

        public bool hasFastSearchProvider;
        public SearchServiceApplicationProxy fastSearchProvider;
        public SearchServiceApplicationProxy sharepointSearchProvider;

        public int mSharepointType;

        /// <summary>
        /// Maps string to string for FAST language handling; keys must be unique, since Dictionary
        /// rejects a duplicate key on Add.
        /// </summary>
        private Dictionary<string, string> mLanguageMappingForFAST;

        private enum PreFixType { And, OR, NOT, Phrase };
    }
}
