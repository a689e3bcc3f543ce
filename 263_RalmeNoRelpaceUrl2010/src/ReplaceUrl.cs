/*
 * Holds URL replacement state: a public Hashtable of pairs, tables of old and new URLs, a pattern
 * string, an ignore flag and a longest-match URL with its initial value.
 */
using System.Collections;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace RalmeNo.RelpaceUrl2010
{
	class ReplaceUrl
	{
        public Hashtable mPairsFromConfig;

        Hashtable mOldUrl;
        Hashtable mNewUrl;
        string mMediaUrl = string.Empty;

        string patternAll;
        private bool mIsIgnore;
        private string mLongestMatchUrl;
        private string mInitialLongestMatchUrl;

        private static System.Diagnostics.EventLog mLog;
        private WriteReportDelegate mWriteReport;
        private WriteErrorReportDelegate mWriteErrorReport;
    }
}
