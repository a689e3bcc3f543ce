/*
 * Rewrites URLs in strings using find/replaceWith pairs loaded from an XML mapping file into
 * mPairsFromConfig. ReplaceContentUrl either rewrites one URL or scans HTML for the double-quoted
 * href and src values of a and img tags. In HTML mode, each URL that matches a mapping is first
 * replaced throughout the text by a fresh GUID, with its rewritten form recorded under that GUID,
 * and the GUIDs are swapped for the rewritten URLs only at the end. That way, one URL's new text
 * cannot be matched again by another pair. Each URL is rewritten by the longest matching find key,
 * and path-encoded and decoded forms of the key are also tried. Results and match state live in
 * fields, so an instance works on one string at a time, and Init must supply the error delegate
 * first.
 */
using System;
using System.IO;
using System.Web;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using RalmeNo.RelpaceUrl2007.Properties;

namespace RalmeNo.RelpaceUrl2007
{
    class ReplaceUrl
    {
        private static EventLog mLog = new EventLog("Ralmeno", ".", "ReplaceUrl");
        /// <summary>
        /// When true, URLs and keys are lowercased before matching. The rewritten URL then comes
        /// out lowercased except for the replacement text; for example, "/Sites/A/Doc.aspx" with
        /// pair "/sites/a" to "/sites/B" gives "/sites/B/doc.aspx".
        /// </summary>
        bool mIsIgnore;
        public Hashtable mPairsFromConfig = new Hashtable();        //Store all <urlPair> from .xml file
        /// <summary>
        /// Keys are the distinct URLs found in the current HTML; values are their GUID
        /// placeholders.
        /// </summary>
        private Hashtable mOldUrl = new Hashtable();                //Store Old Url Guid.
        /// <summary>
        /// Maps each placeholder GUID to its rewritten URL; entries are only ever added, and fresh
        /// GUIDs keep the keys unique.
        /// </summary>
        private Hashtable mNewUrl = new Hashtable();                //Store New Url Guid.
        /// <summary>
        /// Working copy of the text being rewritten; ReplaceContentUrl returns whatever it holds
        /// when the steps finish.
        /// </summary>
        private string mMediaUrl = string.Empty;
        /// <summary>
        /// Captures the double-quoted href or src value of an a or img tag into the URL group; for
        /// example, &lt;img alt="x" src="/a/b.png"&gt; captures /a/b.png. Single-quoted and
        /// unquoted values do not match.
        /// </summary>
        private string patternAll = @"<(a|img)[^>]+(href|src)=""(?<URL>[^""]+)""";
        /// <summary>
        /// The matched text as it appears in the URL, which may be the lowercased, path-encoded or
        /// decoded form of a key.
        /// </summary>
        private string mLongestMatchUrl = string.Empty;
        /// <summary>
        /// The original config key behind mLongestMatchUrl, used to look up the replacement.
        /// </summary>
        private string mInitialLongestMatchUrl = string.Empty;
        
        WriteReportDelegate mWriteReport;
        WriteErrorReportDelegate mWriteErrorReport;

        public ReplaceUrl() { }

        /// <summary>
        /// Must run before the other methods, which report errors through mWriteErrorReport.
        /// </summary>
        public void Init(WriteReportDelegate writeReport, WriteErrorReportDelegate writeErrorReport, bool isIgnore)
        {
            mWriteReport = writeReport;
            mWriteErrorReport = writeErrorReport;

            mIsIgnore = isIgnore;
        }
        //Load urlPair Mapping config file.Base on url,load the relativeUrl if isRelative is true;
        public int LoadMappingXML(string mappingFile, bool isRelative, BackgroundWorker bw, ref int count)
        {
            // Returns 0 on success, and -1 for an empty file, a root element other than
            // MappingPairs, or XML that fails to parse. Each child of the root is one pair, and
            // the first pair wins for a duplicate find. Progress is reported for each child node.
            mPairsFromConfig.Clear();
            // The read is outside the try, so a missing or unreadable file throws out of this
            // method.
            StreamReader sr = new StreamReader(mappingFile);
            string inXml = sr.ReadToEnd();
            sr.Close();
            if (string.IsNullOrEmpty(inXml))
            {
                return -1;
            }
            XmlDocument xd = new XmlDocument();
            // Without a resolver, the document does not fetch external DTDs or entities.
            xd.XmlResolver = null;
            try
            {
                xd.LoadXml(inXml);
                XmlElement mappingPairElem = xd.DocumentElement;
                if (!string.Equals(mappingPairElem.Name, "MappingPairs", StringComparison.OrdinalIgnoreCase))
                {
                    return -1;
                }
                foreach (XmlNode pairNode in mappingPairElem.ChildNodes)
                {
                    try
                    {
                        // Child nodes that are not elements, such as comments, fail this cast; the
                        // failure is reported and the loop moves on.
                        XmlElement eRenameElem = (XmlElement)pairNode;
                        if (isRelative)
                        {
                            // In relative mode, both find and replaceWith are reduced to
                            // server-relative paths by GetRelativeUrl.
                            if (!mPairsFromConfig.ContainsKey(GetRelativeUrl(eRenameElem.GetAttribute("find"))))
                            {
                                mPairsFromConfig.Add(GetRelativeUrl(eRenameElem.GetAttribute("find")), GetRelativeUrl(eRenameElem.GetAttribute("replaceWith").Trim()));
                            }
                        }
                        else
                        {
                            if (!mPairsFromConfig.ContainsKey(eRenameElem.GetAttribute("find")))
                            {
                                mPairsFromConfig.Add(eRenameElem.GetAttribute("find"), eRenameElem.GetAttribute("replaceWith").Trim());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        mWriteErrorReport(ex.ToString());
                    }
                    finally
                    {
                        count++;
                        bw.ReportProgress(0, "Current Mapping(" + count + ")");
                    }
                }
                return 0;
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
                return -1;
            }
            finally
            {
                // In the finally block, count is overwritten with the number of distinct pairs,
                // even when -1 is returned.
                count = mPairsFromConfig.Count;
                xd.RemoveAll();
            }
        }

        private string GetRelativeUrl(string url)
        {
            int index = 0;
            try
            {
                if (url.ToLower().StartsWith("http://") || url.ToLower().StartsWith("https://"))
                {
                    index = url.IndexOf("/", 8);
                    if (index > 0)
                    {
                        url = url.Substring(index);
                    }
                    else
                    {
                        url = "";
                    }
                }
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());

                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
            return url;
        }

        //Match each url found in stringToSearch with urls from the config based urlPair file(xml) and then replace the longest part that found in the xml file.
        public int ReplaceContentUrl(string oldString, out string newContent, bool isOneUrl)
        {
            //Initilaize longest match url.
            mLongestMatchUrl = string.Empty;
            mInitialLongestMatchUrl = string.Empty;
            // newContent is always set. With no pairs loaded it is the input; on an exception it
            // is also the input and -1 is returned. In single-URL mode, a URL with no matching key
            // comes back unchanged.
            mMediaUrl = oldString;
            try
            {
                if (mPairsFromConfig.Count != 0)
                {
                    if (isOneUrl)
                    {
                        if (!string.IsNullOrEmpty(oldString))
                        {
                            ReplaceOneUrl(oldString, null, true);
                        }
                    }
                    else
                    {
                        // The order matters: collect distinct URLs, swap matched URLs for
                        // placeholders and record their rewritten forms, then put the rewritten
                        // URLs in place of the placeholders.
                        GetOldUrlMapping(oldString);
                        GetNewUrlMapping();
                        GetNewUrl();
                    }

                    newContent = mMediaUrl;

                }
                else
                {
                    newContent = oldString;
                }

                return 0;
            }
            catch (Exception exception)
            {
                newContent = oldString;
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);

                return -1;
            }
        }

        //Get Old Url Mapping
        private void GetOldUrlMapping(string OldString)
        {
            try
            {
                // Only leading and trailing spaces are trimmed. A URL that appears several times
                // gets a single GUID.
                mOldUrl.Clear();
                MatchCollection mc = Regex.Matches(OldString, patternAll, RegexOptions.IgnoreCase);
                string url1 = string.Empty;
                GroupCollection g1;
                foreach (Match m1 in mc)
                {
                    g1 = m1.Groups;
                    url1 = g1["URL"].ToString();
                    url1 = url1.TrimStart(' ');
                    url1 = url1.TrimEnd(' ');
                    if (!mOldUrl.ContainsKey(url1))
                    {
                        mOldUrl.Add(url1, Guid.NewGuid().ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }

        //Get New Url Mapping
        private void GetNewUrlMapping()
        {
            // Hashtable order is arbitrary, so the keys are copied into a list that can be sorted.
            List<string> keys = new List<string>();
            foreach (DictionaryEntry de in mOldUrl)
            {
                keys.Add(de.Key.ToString());
            }
            // Longer URLs first, so a shorter URL that is a prefix of another cannot overwrite it.
            keys.Sort(delegate(string a, string b) { return b.Length.CompareTo(a.Length); });
            foreach (string key in keys)
            {
                // Only URLs that match a key are replaced by their GUID; the others stay as they
                // are in mMediaUrl.
                ReplaceOneUrl(key, mOldUrl[key].ToString(), false);
            }
        }

        //Get longest match url, then replace it.
        private void ReplaceOneUrl(string url, string id, bool isOneUrl)
        {
            try
            {
                //Initilaize longestMatchUrl
                mLongestMatchUrl = string.Empty;
                // Match state is reset on each call so one URL's result cannot carry over to the
                // next.
                mInitialLongestMatchUrl = string.Empty;
                GetLongestMatchUrl(url);
                if (!string.IsNullOrEmpty(mLongestMatchUrl))
                {
                    if (isOneUrl)
                    {
                        if (mIsIgnore)
                        {
                            mMediaUrl = url.ToLower().Replace(mLongestMatchUrl, mPairsFromConfig[mInitialLongestMatchUrl].ToString());
                        }
                        else 
                        {
                            mMediaUrl = url.Replace(mLongestMatchUrl, mPairsFromConfig[mInitialLongestMatchUrl].ToString());
                        }
                    }
                    else
                    {
                        // String.Replace swaps every occurrence of this URL text in the whole
                        // content, including text outside tags.
                        mMediaUrl = mMediaUrl.Replace(url, id);
                        if (mIsIgnore)
                        {
                            url = url.ToLower().Replace(mLongestMatchUrl, mPairsFromConfig[mInitialLongestMatchUrl].ToString());
                        }
                        else
                        {
                            url = url.Replace(mLongestMatchUrl, mPairsFromConfig[mInitialLongestMatchUrl].ToString());
                        }
                        mNewUrl.Add(id, url);
                    }
                }
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }

        //Get the longest match url.
        private void GetLongestMatchUrl(string url)
        {
            // Checks every key. For each one, it tries the key itself, then its UrlPathEncode
            // form, then its UrlDecode form, and stops at the first that occurs in the URL. The
            // longest matched text overall wins. For example, key "/sites/my docs" against
            // "/sites/my%20docs/a.aspx" matches in its encoded form "/sites/my%20docs". Ties keep
            // the key seen first in the Hashtable's arbitrary order.
            string tempLongestMatchUrl = string.Empty;
            string parameterUrl = string.Empty;
            //Determine whether the url is need to replace or not base on mPairsFromConfig.
            bool flagMatch = false;
            try
            {
                parameterUrl = url;
                if (mIsIgnore)
                {
                    parameterUrl = parameterUrl.ToLower();
                }

                foreach (DictionaryEntry de in mPairsFromConfig)
                {
                    flagMatch = false;

                    tempLongestMatchUrl = de.Key.ToString();
                    if (mIsIgnore)
                    {
                        tempLongestMatchUrl = tempLongestMatchUrl.ToLower();
                    }

                    if (parameterUrl.IndexOf(tempLongestMatchUrl) >= 0)
                    {
                        if (string.IsNullOrEmpty(mLongestMatchUrl))
                        {
                            mLongestMatchUrl = tempLongestMatchUrl;

                            flagMatch = true;
                        }
                        else if (mLongestMatchUrl.Length < tempLongestMatchUrl.Length)
                        {
                            mLongestMatchUrl = tempLongestMatchUrl;

                            flagMatch = true;
                        }
                    }
                    else if (parameterUrl.IndexOf(HttpUtility.UrlPathEncode(tempLongestMatchUrl)) >= 0)
                    {
                        if (string.IsNullOrEmpty(mLongestMatchUrl))
                        {
                            mLongestMatchUrl = HttpUtility.UrlPathEncode(tempLongestMatchUrl);

                            flagMatch = true;
                        }
                        else if (mLongestMatchUrl.Length < HttpUtility.UrlPathEncode(tempLongestMatchUrl).Length)
                        {
                            mLongestMatchUrl = HttpUtility.UrlPathEncode(tempLongestMatchUrl);

                            flagMatch = true;
                        }
                    }
                    else if (parameterUrl.IndexOf(HttpUtility.UrlDecode(tempLongestMatchUrl)) >= 0)
                    {
                        if (string.IsNullOrEmpty(mLongestMatchUrl))
                        {
                            mLongestMatchUrl = HttpUtility.UrlDecode(tempLongestMatchUrl);

                            flagMatch = true;
                        }
                        else if (mLongestMatchUrl.Length < HttpUtility.UrlDecode(tempLongestMatchUrl).Length)
                        {
                            mLongestMatchUrl = HttpUtility.UrlDecode(tempLongestMatchUrl);

                            flagMatch = true;
                        }
                    }

                    // flagMatch is true only when this key became the new longest, so
                    // mInitialLongestMatchUrl always belongs to mLongestMatchUrl.
                    if (flagMatch)
                    {
                        mInitialLongestMatchUrl = de.Key.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }

        //Get New Url
        private void GetNewUrl()
        {
            try
            {
                // Each GUID is replaced with its rewritten URL wherever it appears in mMediaUrl.
                foreach (DictionaryEntry dn in mNewUrl)
                {
                    mMediaUrl = mMediaUrl.Replace(dn.Key.ToString(), dn.Value.ToString());
                }
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }
    }
}
