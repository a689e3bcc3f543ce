/*
 * Rewrites URLs inside HTML content, or a single image web part URL, so that links to areas of a
 * source site collection point to webs of a destination SharePoint site collection. The mappings
 * come from an XML file. LoadMappingXML must run first: it fills the area-to-web dictionaries and
 * the per-web image library folders, records the destination site collection URL, and fills the
 * listing-to-article map through LoadPortalListingMap. Replace then collects link and image URLs
 * and resolves each one into mUrlMap through ReplaceRelativeURL, ReplaceUrlByMap and the image
 * library helpers. It adjusts host and default.aspx forms and substitutes the results into the
 * text. Status and error text goes to the delegates set by Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SharePoint;
using System.IO;
using System.Web;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics;
namespace RalmeNo.RelpaceUrl2007
{
    class ReplaceUrlForArea
    {
        #region Global variable
        private bool mReplaceHostHeader = false;
        private WriteReportDelegate mWriteReport;
        private WriteErrorReportDelegate mWriteErrorReport;
        /// <summary>
        /// Keys are area URLs exactly as written in the mapping file, plus the source site
        /// collection URL; values are destination web URLs. Used for paths that contained a
        /// C-number segment.
        /// </summary>
        private Dictionary<string, string> mPairsFromConfig = new Dictionary<string, string>();
        /// <summary>
        /// Holds the same values, keyed by the area URL after PrefixUrl has removed every C-number
        /// segment such as 'C3/'. Used for paths without such a segment and for host-only absolute
        /// URLs.
        /// </summary>
        private Dictionary<string, string> mPairsFromConfigWithoutPrefix = new Dictionary<string, string>();
        /// <summary>
        /// Maps a destination web URL to the root folder URL of that web's 'Image Library' list.
        /// For the root web, the path-encoded form of its URL is also a key. LoadMappingXML does
        /// not clear it, so entries persist across loads.
        /// </summary>
        private Dictionary<string, string> mImageLibraryMappingOfWeb = new Dictionary<string, string>();
        /// <summary>
        /// Maps each collected URL to its replacement; an empty value means the URL is left
        /// unchanged. Rebuilt on every Replace call.
        /// </summary>
        public Dictionary<string, string> mUrlMap = new Dictionary<string, string>();
        /// <summary>
        /// Maps a portal listing URL fragment, starting at '/txtlstvw.aspx?LstID=', to an article
        /// page URL. Filled by LoadPortalListingMap.
        /// </summary>
        public Dictionary<string, string> mPortalListingUrlDic = new Dictionary<string, string>();
        /// <summary>
        /// Holds the collected URLs in first-seen order without duplicates. Every pass of Replace
        /// iterates this list rather than the dictionary.
        /// </summary>
        public List<string> mUrlList = new List<string>();
        private string mUrlMappingXML = string.Empty;
        private string mSourceSiteCollectionUrl = string.Empty;
        private string mDestSiteCollectionUrl = string.Empty;
        /// <summary>
        /// Writes to the log 'Ralmeno' with source 'ReplaceUrl' on the local machine. It is static,
        /// so all instances share it. Used only by the outer catch of LoadPortalListingMap.
        /// </summary>
        private static EventLog mLog = new EventLog("Ralmeno", ".", "ReplaceUrl");
        /// <summary>
        /// Captures the href or src value of an a or img tag into the URL group. The first
        /// alternative takes a double-quoted value; the second takes an unquoted value that runs to
        /// the next whitespace.
        /// </summary>
        private string patternAll = "(<(a|img)[^>]+(href|src)=\"(?<URL>[^\"]+)\")|(<(a|img)[^>]+(href|src)=(?<URL>[^\\s]+))";
        #endregion

        #region Public functions

        /// <summary>
        /// Must run before LoadMappingXML and Replace, which call these delegates without checking
        /// for null.
        /// </summary>
        public void Init(WriteReportDelegate writeReport, WriteErrorReportDelegate writeErrorReport)
        {
            this.mWriteReport = writeReport;
            this.mWriteErrorReport = writeErrorReport;
        }
        /// <summary>
        /// Reads the portal listing map from the last child element of the mapping file's root;
        /// each child gives one portalListingUrl to articlePageUrl pair. A missing file does
        /// nothing. A duplicate key or a non-element child throws inside the per-node try, is
        /// reported, and still advances the count.
        /// </summary>
        private void LoadPortalListingMap(string mappingFile, ref int count, BackgroundWorker bw)
        {
            try
            {
                if (System.IO.File.Exists(mappingFile))
                {

                    XmlDocument xmlMapDoc = new XmlDocument();
                    xmlMapDoc.XmlResolver = null;
                    try
                    {
                        xmlMapDoc.Load(mappingFile);

                        XmlElement mappingNode = (XmlElement)xmlMapDoc.DocumentElement.LastChild;
                        XmlElement portalMapNode;
                        foreach (XmlNode xn in mappingNode.ChildNodes)
                        {
                            try
                            {
                                portalMapNode = (XmlElement)xn;
                                mPortalListingUrlDic.Add(portalMapNode.GetAttribute("portalListingUrl"), portalMapNode.GetAttribute("articlePageUrl"));
                            }
                            catch (Exception exp)
                            {
                                mWriteErrorReport(exp.Message);
                            }
                            finally
                            {
                                count++;
                                // The percent argument is always 0; only the running count in the
                                // status text changes.
                                bw.ReportProgress(0, "Current Mapping(" + count + ")");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        mWriteErrorReport(ex.Message);
                    }
                    finally
                    {
                        this.mWriteReport("PortalListingURLMappingpairs:" + mPortalListingUrlDic.Count);
                        xmlMapDoc.RemoveAll();
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors outside the inner handlers also go to the Windows event log: the message
                // as a warning, and the stack trace as a separate entry.
                this.mWriteErrorReport(exp.ToString());
                mLog.WriteEntry("Exception:" + exp.Message, System.Diagnostics.EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exp.StackTrace);
            }
        }
        /// <summary>
        /// Returns 0 on success. It returns -1 when the file is empty, when the destination site
        /// cannot be opened, when the first element under the root is not Areas, or when any other
        /// exception reaches the catch. The count goes up once for the site collection pair and
        /// once per area node, then continues in LoadPortalListingMap. The file is saved back with
        /// an imageLibraryUrl attribute on each area whose web has a matching library.
        /// </summary>
        public int LoadMappingXML(string mappingFile, string destSiteUrl, bool getImageLibraryUrl, BackgroundWorker bw, ref int count)
        {

            try
            {
                // Only the two pair dictionaries are reset here; the image library and portal
                // listing maps keep their earlier entries.
                mPairsFromConfig.Clear();
                mPairsFromConfigWithoutPrefix.Clear();

                System.IO.StreamReader sr = new System.IO.StreamReader(mappingFile);
                string xmlMapString = sr.ReadToEnd();
                sr.Close();

                if (string.IsNullOrEmpty(xmlMapString))
                {
                    return -1;
                }
                XmlDocument xmlMapDoc = new XmlDocument();
                xmlMapDoc.XmlResolver = null;
                string tempWeb = string.Empty;
                string tempImageLibraryURL = string.Empty; 

                SPSite topSite = null;
                SPWeb rootWeb = null;
                SPList imageLibraryList = null;

                try
                {
                    // Load the site collection of destination environment
                    topSite = new SPSite(destSiteUrl);
                    // topSite.Url is kept as the prefix that Replace adds to absolute URLs. It is
                    // also the key used to find the root web's image library folder.
                    mDestSiteCollectionUrl = topSite.Url;
                }
                catch (Exception exp)
                {
                    this.mWriteErrorReport(exp.Message);
                    return -1;
                }
 
                try
                {
                    xmlMapDoc.LoadXml(xmlMapString);
                    // The Areas element must be the first child of the document root. Its siteUrl
                    // attribute is the source site collection URL, and its children are the area
                    // entries.
                    XmlElement mapNode = (XmlElement)xmlMapDoc.DocumentElement.FirstChild;
                    if (!String.Equals(mapNode.Name, "Areas", StringComparison.OrdinalIgnoreCase))
                    {
                        // Root node name should be Areas
                        return -1;
                    }
                    mSourceSiteCollectionUrl = mapNode.GetAttribute("siteUrl");
                    try
                    {
                        rootWeb = topSite.RootWeb;
                        // Indexing Lists by title throws when no list has that title. The catch
                        // reports it, and loading continues without a root-web image library
                        // entry.
                        imageLibraryList = rootWeb.Lists["Image Library"];
                        // A list is recorded only if its root folder URL ends, ignoring case, with
                        // 'image library' or 'image library1'.
                        if (imageLibraryList.RootFolder.Url.ToLower().EndsWith("image library") || imageLibraryList.RootFolder.Url.ToLower().EndsWith("image library1"))
                        {
                            tempImageLibraryURL = imageLibraryList.RootFolder.Url;
                            if (!string.IsNullOrEmpty(tempImageLibraryURL))
                            {
                                string webUrl = rootWeb.Url;
                                mImageLibraryMappingOfWeb.Add(webUrl, tempImageLibraryURL);
                                // When the path-encoded form differs, for example when the web URL
                                // contains a space, it is stored too, so that Replace can match
                                // encoded occurrences.
                                if (!string.Equals(webUrl, HttpUtility.UrlPathEncode(rootWeb.Url)))
                                {
                                    mImageLibraryMappingOfWeb.Add(HttpUtility.UrlPathEncode(webUrl), tempImageLibraryURL);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.mWriteErrorReport(ex.Message);
                    }
                    finally
                    {
                        if (rootWeb != null)
                            rootWeb.Dispose();
                    }
                    // The source-to-destination site collection pair goes in first. Both
                    // dictionaries were just cleared, so this Add cannot collide.
                    mPairsFromConfigWithoutPrefix.Add(mSourceSiteCollectionUrl, mDestSiteCollectionUrl);
                    mPairsFromConfig.Add(mSourceSiteCollectionUrl, mDestSiteCollectionUrl);
                    count++;
                    bw.ReportProgress(0, "Current Mapping(" + count + ")");
                    foreach (XmlNode xn in mapNode.ChildNodes)
                    {
                        try
                        {
                            XmlElement xe = (XmlElement)xn;
                            tempWeb = xe.GetAttribute("webUrl").Trim();
                            tempImageLibraryURL = string.Empty;
                            
                            #region Get image library
                            try
                            {
                                // Set to null before OpenWeb so that, if opening fails, the
                                // dispose below does not act on the root web that was already
                                // disposed.
                                rootWeb = null;
                                rootWeb = topSite.OpenWeb(tempWeb);
                                imageLibraryList = rootWeb.Lists["Image Library"];
                                if (imageLibraryList.RootFolder.Url.ToLower().EndsWith("image library") || imageLibraryList.RootFolder.Url.ToLower().EndsWith("image library1"))
                                {
                                    tempImageLibraryURL = imageLibraryList.RootFolder.Url;
                                    // Writes the folder URL into the XML node; the document is
                                    // saved over the mapping file after the loop.
                                    xe.SetAttribute("imageLibraryUrl", tempImageLibraryURL);
                                }
                            }
                            catch (Exception ex)
                            {
                                this.mWriteErrorReport(ex.Message + "Web URL:" + tempWeb);
                            }

                            #endregion
                            #region Load Mapping

                            if (rootWeb != null)
                                rootWeb.Dispose();

                            string areaOrigURL = xe.GetAttribute("areaUrl");
                            // For an area URL such as 'C3/news', the unprefixed key is 'news'.
                            string areaPrefixURL = PrefixUrl(areaOrigURL);

                            // When an area URL appears more than once, the first entry wins in
                            // both dictionaries.
                            if (!mPairsFromConfig.ContainsKey(areaOrigURL))
                                mPairsFromConfig.Add(areaOrigURL, xe.GetAttribute("webUrl").Trim());
                            if (!mPairsFromConfigWithoutPrefix.ContainsKey(areaPrefixURL))
                                mPairsFromConfigWithoutPrefix.Add(areaPrefixURL, xe.GetAttribute("webUrl").Trim());
                            // Add throws if this web already has an entry; the per-node catch
                            // reports it, and counting continues.
                            if (!string.IsNullOrEmpty(tempImageLibraryURL))
                                this.mImageLibraryMappingOfWeb.Add(xe.GetAttribute("webUrl").Trim(), tempImageLibraryURL);

                            #endregion 
                        }
                        catch (Exception ex)
                        {
                            this.mWriteErrorReport(ex.Message);
                        }
                        finally
                        {
                            count++;
                            bw.ReportProgress(0, "Current Mapping(" + count + ")");
                        }
                    }
                    // Saving after the loop keeps the imageLibraryUrl attributes added above.
                    xmlMapDoc.Save(mappingFile);
                }
                catch (Exception ex)
                {
                    this.mWriteErrorReport(ex.Message);
                    return -1;
                }
                finally
                {
                    this.mWriteReport("AreaURLMappingpairs:" + mPairsFromConfig.Count + "(" + mPairsFromConfigWithoutPrefix.Count + ")");
                    xmlMapDoc.RemoveAll();
                }

                if (topSite != null)
                    topSite.Dispose();

                // Reads the same file again, now with the saved attributes, to build the portal
                // listing map. Its outcome does not change the return value.
                LoadPortalListingMap(mappingFile, ref count, bw);
                return 0;
            }
            catch (Exception exp)
            {
                this.mWriteErrorReport(exp.Message);
                return -1;
            }
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Removes one leading slash from tempUrl, then looks it up in tempPairs in this order:
        /// exact text, lower case, URL-decoded form, decoded lower case. On a hit, it replaces the
        /// slash-less tempUrl inside originalUrl with the mapped web URL, path-encoded when the
        /// match came from decoding. It then strips C-number segments and stores the result as
        /// originalUrl's replacement; on a miss, mUrlMap is untouched. Example: tempUrl '/C3/news',
        /// key 'C3/news' mapped to 'sites/news', and originalUrl '/C3/news/a.aspx' give
        /// '/sites/news/a.aspx'.
        /// </summary>
        private void ReplaceUrlByMap(Dictionary<string,string> tempPairs, string tempUrl, string originalUrl)
        {
            string newUrl = string.Empty;
            tempUrl = tempUrl.Length >= 1 && tempUrl.StartsWith("/") ? tempUrl.Substring(1) : tempUrl;
            string originalTempUrl = tempUrl;
            string originalPairUrl = string.Empty;
            bool urlIsEncoded = false;
            if (tempPairs.ContainsKey(tempUrl))
            {
                originalPairUrl = tempUrl;
            }
            else if (tempPairs.ContainsKey(tempUrl.ToLower()))
            {
                originalPairUrl = tempUrl.ToLower();
            }
            else if (tempPairs.ContainsKey(HttpUtility.UrlDecode(tempUrl)))
            {
                originalPairUrl = HttpUtility.UrlDecode(tempUrl);
                urlIsEncoded = true;
            }
            else if (tempPairs.ContainsKey(HttpUtility.UrlDecode(tempUrl).ToLower()))
            {
                originalPairUrl = HttpUtility.UrlDecode(tempUrl).ToLower();
                urlIsEncoded = true;
            }
            if (!string.IsNullOrEmpty(originalPairUrl))
            {

                if (urlIsEncoded)
                {
                    newUrl = originalUrl.Replace(originalTempUrl, HttpUtility.UrlPathEncode(tempPairs[originalPairUrl]));
                }
                else
                {
                    newUrl = originalUrl.Replace(originalTempUrl, tempPairs[originalPairUrl]);
                }
                mUrlMap[originalUrl] = PrefixUrl(newUrl);
            }
        }

        /// <summary>
        /// Returns 0 with the rewritten text in newContent. If an exception escapes, it returns -1
        /// and newContent equals oldContent. LoadMappingXML must have run so that the dictionaries
        /// and the destination URL are set. With isImageWebpart, the whole content is treated as
        /// one URL instead of being scanned for tags.
        /// </summary>
        public int Replace(string oldContent, out string newContent, bool isImageWebpart)
        {
            try
            {
                // Loading url map BEGIN ...
                mUrlList.Clear();
                mUrlMap.Clear();
                if (isImageWebpart)
                {
                    mUrlList.Add(oldContent);
                    mUrlMap.Add(oldContent, string.Empty);
                }
                else
                {
                    MatchCollection matches = Regex.Matches(oldContent, patternAll, RegexOptions.IgnoreCase);
                    string temp = string.Empty;
                    foreach (Match m in matches)
                    {
                        GroupCollection groups = m.Groups;
                        temp = groups["URL"].ToString();
                        temp = temp.TrimStart(' ');
                        temp = temp.TrimEnd(' ');
                        // Duplicates are skipped so that each URL is resolved and substituted
                        // once.
                        if (!mUrlMap.ContainsKey(temp))
                        {
                            mUrlList.Add(temp);
                            mUrlMap.Add(temp, string.Empty);
                        }
                    }
                }
                string newContent1 = oldContent;
                int index = -1;
                string tempUrl = string.Empty;
                foreach (string url in mUrlList)
                {
                    #region Process portal article URL
                    try
                    {
                        // Portal listing links are resolved only from the portal listing map,
                        // keyed by the text from '/txtlstvw.aspx?LstID=' onward. Without a match
                        // they stay unchanged, and they never go through the area maps.
                        if (url.Contains("/txtlstvw.aspx?LstID="))
                        {
                            index = url.IndexOf("/txtlstvw.aspx?LstID=");
                            tempUrl = url.Substring(index);
                            if (mPortalListingUrlDic.ContainsKey(tempUrl))
                            {
                                mUrlMap[url] = mPortalListingUrlDic[tempUrl];
                            }
                            continue;
                        }
                        else
                        {
                            if (url.StartsWith("http://") || url.StartsWith("https://"))
                            {
                                index = url.IndexOf("//");
                                tempUrl = url.Substring(index + 2);
                                tempUrl = tempUrl.TrimEnd('/');

                                index = tempUrl.IndexOf("/");
                                if (index > 0)
                                {
                                    tempUrl = tempUrl.Substring(index);
                                    ReplaceRelativeURL(tempUrl, url);
                                }
                                else
                                    ReplaceUrlByMap(mPairsFromConfigWithoutPrefix, url.TrimEnd('/'), url);
                            }
                            else
                            {
                                ReplaceRelativeURL(url, url);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // A failure for one URL is reported through the normal report callback,
                        // and the next URL is processed.
                        this.mWriteReport(exp.Message);
                    }
                    #endregion
                }
                #region Replace host header for absolute URL
                foreach (string url in mUrlList)
                {
                    if (!string.IsNullOrEmpty(mUrlMap[url]))
                    {

                        #region Add site URL for absolute URL
                        if (url.StartsWith("http://") || url.StartsWith("https://"))
                        {
                            if (!mUrlMap[url].StartsWith(this.mDestSiteCollectionUrl) && !HttpUtility.UrlDecode(mUrlMap[url]).StartsWith(this.mDestSiteCollectionUrl))
                            {
                                string siteRelativeURL = ProcessSiteUrl(mUrlMap[url]);
                                if (!mDestSiteCollectionUrl.EndsWith("/"))
                                    mUrlMap[url] = mDestSiteCollectionUrl + siteRelativeURL;
                                else
                                    mUrlMap[url] = mDestSiteCollectionUrl + siteRelativeURL.Substring(1);
                            }
                        }
                        #endregion
                    }
                }
                #endregion 
                newContent1 = oldContent;
                #region Replace old url for new url ...
                string newUrl = string.Empty;
                foreach (string url in mUrlList)
                {
                    try
                    {
                        // Third pass: when the source URL contains '/default.aspx' but does not
                        // end in '/pages/default.aspx', a replacement of the same kind is cut at
                        // '/default.aspx' and gets '/pages/default.aspx', dropping anything after
                        // it. For example, '/sites/news/default.aspx?x=1' becomes
                        // '/sites/news/pages/default.aspx'.
                        index = url.ToLower().IndexOf("/default.aspx");
                        if (index >= 0 && (!url.ToLower().EndsWith("/pages/default.aspx")))
                        {
                            newUrl = mUrlMap[url];
                            index = newUrl.ToLower().IndexOf("/default.aspx");
                            if (index >= 0 && (!newUrl.ToLower().EndsWith("/pages/default.aspx")))
                            {
                                mUrlMap[url] = newUrl.Substring(0, index) + "/pages/default.aspx";
                            }
                        }
                        if (!string.IsNullOrEmpty(mUrlMap[url]))
                        {
                            // Replacement is plain text over the whole content, not per tag: every
                            // occurrence of the URL is rewritten, including ones inside longer
                            // URLs or outside attributes.
                            newContent1 = newContent1.Replace(url, mUrlMap[url]);
                        }
                    }
                    catch (Exception exp)
                    {
                        this.mWriteErrorReport(exp.Message);
                    }
                }
                #endregion
                #region Replace default Image Library url with webpart Image Library url
                // Last pass: for each web with a recorded image library, paths under that web that
                // point to 'Image Library1' are sent to the recorded folder. Four spellings are
                // handled: plain, %20 in the library name, a path-encoded web prefix, and the
                // whole path encoded. The second loop does the same for 'Image Library'.
                foreach (string imageLibrarySitePrefix in mImageLibraryMappingOfWeb.Keys)
                {
                    newContent1 = newContent1.Replace(imageLibrarySitePrefix + "/Image Library1/", imageLibrarySitePrefix + "/" + mImageLibraryMappingOfWeb[imageLibrarySitePrefix] + "/");
                    newContent1 = newContent1.Replace(imageLibrarySitePrefix + "/Image%20Library1/", imageLibrarySitePrefix + "/" + HttpUtility.UrlPathEncode(mImageLibraryMappingOfWeb[imageLibrarySitePrefix] + "/"));
                    newContent1 = newContent1.Replace(HttpUtility.UrlPathEncode(imageLibrarySitePrefix) + "/Image Library1/", imageLibrarySitePrefix + "/" + mImageLibraryMappingOfWeb[imageLibrarySitePrefix] + "/");
                    newContent1 = newContent1.Replace(HttpUtility.UrlPathEncode(imageLibrarySitePrefix + "/Image Library1/"), HttpUtility.UrlPathEncode(imageLibrarySitePrefix + "/" + mImageLibraryMappingOfWeb[imageLibrarySitePrefix] + "/"));
                }
                foreach (string imageLibrarySitePrefix in mImageLibraryMappingOfWeb.Keys)
                {
                    newContent1 = newContent1.Replace(imageLibrarySitePrefix + "/Image Library/", imageLibrarySitePrefix + "/" + mImageLibraryMappingOfWeb[imageLibrarySitePrefix] + "/");
                    newContent1 = newContent1.Replace(imageLibrarySitePrefix + "/Image%20Library/", imageLibrarySitePrefix + "/" + HttpUtility.UrlPathEncode(mImageLibraryMappingOfWeb[imageLibrarySitePrefix] + "/"));
                    newContent1 = newContent1.Replace(HttpUtility.UrlPathEncode(imageLibrarySitePrefix) + "/Image Library/", imageLibrarySitePrefix + "/" + mImageLibraryMappingOfWeb[imageLibrarySitePrefix] + "/");
                    newContent1 = newContent1.Replace(HttpUtility.UrlPathEncode(imageLibrarySitePrefix + "/Image Library/"), HttpUtility.UrlPathEncode(imageLibrarySitePrefix + "/" + mImageLibraryMappingOfWeb[imageLibrarySitePrefix] + "/"));
                }
                #endregion

                newContent = newContent1;
                return 0;
            }
            catch (Exception exp)
            {
                newContent = oldContent;
                this.mWriteErrorReport("Replace content " + oldContent + " exception.Reason:" + exp.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Handles a path that contains C-number segments. ProcessCURL gives the total length of
        /// those segments, and that number is used as a position: the next '/' after it ends the
        /// area part. For '/C3/news/a.aspx' the length is 3 and the next '/' after index 4 is at 8,
        /// so the area is '/C3/news'. That area is looked up among the prefixed pairs after the
        /// image library check. Other paths go to ReplaceRelativeURLWithOutC.
        /// </summary>
        private void ReplaceRelativeURL(string relativeUrl, string originalUrl)
        {
            try
            {
                // C/1234/xx/xx  C53456/xx/xx C/1234/Doc/xx/xx/xx
                int positionOfSpecialC = 0;
                positionOfSpecialC = ProcessCURL(relativeUrl);
                if (positionOfSpecialC > 0)
                {
                    int index = relativeUrl.IndexOf("/", positionOfSpecialC + 1);
                    if (index > positionOfSpecialC + 1)
                    {
                        relativeUrl = relativeUrl.Substring(0, index);
                    }
                    ProcessRootWebImageLibraryURL(PrefixUrl(relativeUrl), originalUrl);
                    ReplaceUrlByMap(mPairsFromConfig, relativeUrl, originalUrl);
                }
                else
                {
                    ReplaceRelativeURLWithOutC(relativeUrl, originalUrl);
                }
            }
            catch (Exception exp)
            {
                this.mWriteErrorReport(exp.Message);
            }
        }

        /// <summary>
        /// Takes the first path segment as the area, so '/news/a.aspx' gives '/news'. That area is
        /// looked up among the unprefixed pairs after the image library check. With no second
        /// slash, the area is empty and is looked up as an empty key.
        /// </summary>
        private void ReplaceRelativeURLWithOutC(string relativeUrl, string originalUrl)
        {
            try
            {
                // /WebUrl/xx/xx or /xx/xx/xx
                string areaUrl = string.Empty;
                int indexOfSecondSlash = relativeUrl.IndexOf("/", 1);
                if (indexOfSecondSlash >= 0)
                {
                    areaUrl = relativeUrl.Substring(0, indexOfSecondSlash);
                }
                ProcessRootWebImageLibraryURL(areaUrl, originalUrl);
                ReplaceUrlByMap(this.mPairsFromConfigWithoutPrefix, areaUrl, originalUrl);
            }
            catch (Exception exp)
            {
                this.mWriteErrorReport(exp.Message);
            }
        }

        /// <summary>
        /// Handles an area segment that is the root web's image library, in plain or %20 spelling,
        /// with or without '1'. The replacement becomes the destination site collection URL plus
        /// the source path, with that segment swapped for the folder recorded under the destination
        /// site collection URL. If that entry is missing, the lookup throws and is reported.
        /// ReplaceUrlByMap runs afterwards and overwrites this only if the segment is also a
        /// mapping key.
        /// </summary>
        private void ProcessRootWebImageLibraryURL(string webUrl, string originalUrl)
        {

            try
            {
                // process root web image library URL
                string newUrl = string.Empty;
                if (webUrl == "/Image Library" || webUrl == "/Image Library1")
                {
                    newUrl = ProcessSiteUrl(originalUrl).Replace(webUrl, mImageLibraryMappingOfWeb[mDestSiteCollectionUrl]);
                    mUrlMap[originalUrl] = this.mDestSiteCollectionUrl + "/" + newUrl;
                }
                if (webUrl == "/Image%20Library" || webUrl == "/Image%20Library1")
                {
                    newUrl = ProcessSiteUrl(originalUrl).Replace(webUrl, HttpUtility.UrlPathEncode(mImageLibraryMappingOfWeb[mDestSiteCollectionUrl]));
                    mUrlMap[originalUrl] = this.mDestSiteCollectionUrl + "/" + newUrl;
                }
            }
            catch (Exception exp)
            {
                this.mWriteErrorReport(exp.Message);
            }
        }

        private string ProcessSiteUrl(string originalUrl)
        {
            try
            {
                string siteRelativeUrl = originalUrl;
                int index = 0;
                if (originalUrl.StartsWith("http://") || originalUrl.StartsWith("https://")) // process web application
                {
                    index = originalUrl.IndexOf("//");
                    siteRelativeUrl = originalUrl.Substring(index + 2);
                    index = siteRelativeUrl.IndexOf("/");
                    if (index > 0)
                    {
                        siteRelativeUrl = siteRelativeUrl.Substring(index);
                    }
                }
                if (siteRelativeUrl.StartsWith("/"))
                {
                    return siteRelativeUrl;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                this.mWriteErrorReport(exp.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the total number of characters removed when every segment from 'C0/' to 'C19/'
        /// is stripped, ignoring case. This is a length, not an index, and 0 means there is no such
        /// segment. For example, '/C3/x/C12/y' gives 3 + 4 = 7.
        /// </summary>
        private int ProcessCURL(string tempURL)
        {
            string strPattern = @"((c|C)([0-9]|1[0-9]?)/)"; ;
            string newContent = Regex.Replace(tempURL, strPattern, "", RegexOptions.IgnoreCase);
            return tempURL.Length - newContent.Length;
        }

        /// <summary>
        /// Removes every such C-number segment, so 'C3/news' becomes 'news'. This prefix-free form
        /// is the key format of mPairsFromConfigWithoutPrefix.
        /// </summary>
        private string PrefixUrl(string original)
        {
            string sPattern = @"((c|C)([0-9]|1[0-9]?)/)";
            return Regex.Replace(original, sPattern, "", RegexOptions.IgnoreCase);
        }
        #endregion
    }
    internal delegate void PercentProgressDelegate(int percentProgress, string status);
    /// <summary>
    /// Status and error callbacks that are passed to Init.
    /// </summary>
    internal delegate void WriteReportDelegate(string report);
    internal delegate void WriteErrorReportDelegate(string errorReport);

}
