using System.Collections.Generic;
using System.Collections;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using Ralmeno.Util;

namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// Counterpart of AveSearchQuery that limits scope through WSSFilter entries instead of
    /// URLFilter ones.
    /// </summary>
    public class AveWssSearchQuery
    {
        private static EvtaBex mLog;

        public string mKeyPhrase;

        public string mAndKeyWord;

        public string mOrKeyWord;

        public string mNoneKeyWord;

        public List<string> mLanguage;

        /// <summary>
        /// 0:All 1:Document 2:List
        /// </summary>
        public int mSharepointType;
        /// <summary>
        /// A string here, while DocAveEDiscoveryConfig holds the result type as an int.
        /// </summary>
        public string mResultType;

        /// <summary>
        /// Site url for search scope limit.
        /// </summary>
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

        public List<WSSFilter> mURLFilter;
       
        public List<QueryText> mQueryList;
        
        public string mSSPSiteUrl;

        private string mRootDir;

        /// <summary>
        /// These Hashtables are untyped, so cast values on read; string keys match case-sensitively
        /// by default.
        /// </summary>
        public Hashtable mCommonProperties;
        public Hashtable mPropertyTypes;
        public Hashtable mPropertyOperators;
    }
}
