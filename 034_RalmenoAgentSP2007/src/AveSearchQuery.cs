/*
 * Collects the inputs for a SharePoint full-text search: a key phrase with AND, OR and NONE
 * keywords, languages, result type, property conditions, selected columns, URL filters, search
 * service names and built query texts, together with a FullTextSqlQuery object.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.Office.Server.Search.Administration.Query;
using Microsoft.Office.Server.Search.Query;
using System.Xml;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    public class AveSearchQuery
    {
        private static EvtaBex mLog = EvtaBex.DefaultLogger;

        public String mKeyPhrase;
        public String mAndKeyWord;
        public String mOrKeyWord;
        public String mNoneKeyWord;
        public List<String> mLanguage;
        public String mResultType;
        public String mSiteUrl;
        public List<QueryPropertyInfo> mProperties;
        public List<String> mSelectProperty;

        public XmlElement mSearchInfo;
        public XmlElement mTreeInfo;

        public List<URLFilter> mFilterUrls;
        public List<String> mSSPUrl;
        /// <summary>
        /// Private and null until set, unlike the public lists beside it.
        /// </summary>
        private List<SSPStatus> mTotalSSPStatus = null;
        public List<QueryText> mQueryList;
        public String mSSPSiteUrl;
        public String mSSPName;
        public String mPathFilter;
        public List<String> mRealURLs;
        public List<String> mQueryURLs;
        /// <summary>
        /// Starts null; FullTextSqlQuery is the SQL-syntax query class from
        /// Microsoft.Office.Server.Search.Query.
        /// </summary>
        public FullTextSqlQuery mQuery = null;
        private String mRootDir;
        /// <summary>
        /// Non-generic Hashtables, so values come back as object and need casts, and a missing key
        /// gives null.
        /// </summary>
        public System.Collections.Hashtable mCommonProperties;
        public System.Collections.Hashtable mPropertyTypes;
        public System.Collections.Hashtable mPropertyOperators;
        public int mSharepointType;

        private List<String> exeutedQueryText;

        /// <summary>
        /// Four prefix kinds whose values run from 0 to 3 in the declared order.
        /// </summary>
        private enum PreFixType { And, OR, NOT, Phrase };

        private List<String> resultPath;
        
    }
}
