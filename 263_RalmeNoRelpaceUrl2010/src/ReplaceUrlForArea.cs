/*
 * Holds mapping state for area replacements: string dictionaries for configured pairs with and
 * without a prefix, an image library mapping and listing URLs, source and destination site
 * collection URLs, a host header flag, and a public URL map and list.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace RalmeNo.RelpaceUrl2010
{
    class ReplaceUrlForArea
    {
        private static System.Diagnostics.EventLog mLog;

        private Dictionary<string, string> mPairsFromConfig;
        private Dictionary<string, string> mPairsFromConfigWithoutPrefix;
        private Dictionary<string, string> mImageLibraryMappingOfWeb;

        public Dictionary<string, string> mPortalListingUrlDic;

        private WriteReportDelegate mWriteReport;
        private WriteErrorReportDelegate mWriteErrorReport;
        private string mUrlMappingXML;
        private string mSourceSiteCollectionUrl;
        private string mDestSiteCollectionUrl;
        private bool mReplaceHostHeader;
        private string patternAll;
        private string mSiteRelativeUrl;
        /// <summary>
        /// Plain wrapper over mSiteRelativeUrl with no checks; null is stored as given.
        /// </summary>
        public string siteRelativeUrl
        {
            get { return mSiteRelativeUrl; }
            set { mSiteRelativeUrl = value; }
        }
        public Dictionary<string, string> mUrlMap;
        public List<string> mUrlList;

    }
}
