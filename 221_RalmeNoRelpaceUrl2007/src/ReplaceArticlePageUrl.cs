/*
 * Rewrites URLs in the "Page Content" and "Page Image" fields of article pages in SharePoint
 * "Pages" lists, at web application, site collection, sub-site or single-list scope. Each public
 * entry point first counts article pages with a direct query on the alluserdata table of the
 * site's content database and uses that count to size each page's progress step. It then walks the
 * webs to reach each Pages list and hands it to ReplaceUrlInArticlePage. The rewriting itself is
 * done by a ReplaceUrl or a ReplaceUrlForArea object, depending on which constructor built the
 * instance. The helpers share the current site, web, list and the counters through fields, so they
 * only work in the order the entry points call them.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace RalmeNo.RelpaceUrl2007
{
    class ReplaceArticlePageUrl
    {
        /// <summary>
        /// Static log shared by every instance; each catch writes the message as one entry and the
        /// stack trace as a second entry.
        /// </summary>
        private static EventLog mLog = new EventLog("Ralmeno", ".", "ReplaceUrl");

        /// <summary>
        /// These fields hold the current walk position; entry points and loops set them before
        /// calling helpers, which read them instead of taking parameters.
        /// </summary>
        SPWebApplication mWebApp;
        SPSite mSite;
        SPWeb mWeb;
        SPList mList;
        /// <summary>
        /// Connection and command for the current site's content database; GetDBConnection replaces
        /// both before each count query and leaves the connection open afterwards.
        /// </summary>
        SqlConnection mAPSqlConnection;
        SqlCommand mAPSqlCommand;

        /// <summary>
        /// Running ID printed in the report for each changed page; starts at 1 and is never reset,
        /// so IDs continue across calls on one instance.
        /// </summary>
        int mCurrentPageCount = 1;
        bool mIsReplaceItemsChecked;
        bool mIsReplaceWebpartChecked;

        /// <summary>
        /// Only compared with -1 in PercentProgress; a value above -1 makes the finished value 50,
        /// 60 or 66 instead of 100.
        /// </summary>
        int mReplaceFileType;
        /// <summary>
        /// Percentage that one article page adds to the bar, set by GetProgressLength.
        /// </summary>
        double mProgressLengthAP;
        /// <summary>
        /// Article page total from the count queries; the web application count adds per-site
        /// results, the other scopes overwrite it.
        /// </summary>
        int mAPPageCount;
        /// <summary>
        /// Number of article pages visited so far, across all lists and calls; multiplied by
        /// mProgressLengthAP to get the running percentage.
        /// </summary>
        int mProgressCount;
        string mSubSiteDirName = string.Empty;
        /// <summary>
        /// Only the values 1 to 4 are used, as the divisor of one page's share in
        /// GetProgressLength.
        /// </summary>
        int mCheckType;
        /// <summary>
        /// When true, changed values are computed and reported but never written back to the items.
        /// </summary>
        bool mIsTestRun;
        int mChangedItemCount;
        int mFailedItemCount;
        /// <summary>
        /// Set only by the second constructor; chooses mReplaceUrlForArea over mReplaceUrl in
        /// ReplaceUrlInArticlePage.
        /// </summary>
        bool mForArea;

        ReplaceUrl mReplaceUrl;
        ReplaceUrlForArea mReplaceUrlForArea;
        /// <summary>
        /// Caller-supplied callbacks for the progress bar, the change report and the error report;
        /// every path calls them without a null check.
        /// </summary>
        PercentProgressDelegate mPercentProgress;
        WriteReportDelegate mWriteReport;
        WriteErrorReportDelegate mWriteErrorReport;

        /// <summary>
        /// Builds an instance that rewrites with a ReplaceUrl; mForArea stays false.
        /// </summary>
        public ReplaceArticlePageUrl(PercentProgressDelegate percentProgress, WriteReportDelegate writeReport, WriteErrorReportDelegate writeErrorReport,
            bool isReplaceItemsChecked, bool isReplaceWebpartChecked, int replaceFileType, ReplaceUrl replaceUrl, int checkType, bool isTestRun)
        {
            mPercentProgress = percentProgress;
            mWriteReport = writeReport;
            mWriteErrorReport = writeErrorReport;

            mIsReplaceItemsChecked = isReplaceItemsChecked;
            mIsReplaceWebpartChecked = isReplaceWebpartChecked;
            mReplaceFileType = replaceFileType;
            mReplaceUrl = replaceUrl;
            mCheckType = checkType;
            mIsTestRun = isTestRun;
        }

        /// <summary>
        /// Builds an instance that rewrites with a ReplaceUrlForArea; setting mForArea makes
        /// ReplaceUrlInArticlePage call its Replace method.
        /// </summary>
        public ReplaceArticlePageUrl(PercentProgressDelegate percentProgress, WriteReportDelegate writeReport, WriteErrorReportDelegate writeErrorReport,
            bool isReplaceItemsChecked, bool isReplaceWebpartChecked, int replaceFileType, ReplaceUrlForArea replaceUrlForArea, int checkType, bool isTestRun)
        {
            mPercentProgress = percentProgress;
            mWriteReport = writeReport;
            mWriteErrorReport = writeErrorReport;

            mIsReplaceItemsChecked = isReplaceItemsChecked;
            mIsReplaceWebpartChecked = isReplaceWebpartChecked;
            mReplaceFileType = replaceFileType;
            mReplaceUrlForArea = replaceUrlForArea;
            mCheckType = checkType;
            mIsTestRun = isTestRun;
            mForArea = true;
        }

        /// <summary>
        /// Counts article pages across every site collection first, so one progress step covers the
        /// whole web application. It then processes each site with isWebAppLevel true, so the
        /// per-site recount is skipped. When no article pages exist, the finished value is reported
        /// at once.
        /// </summary>
        public void ProcessWebApplicationArticlePage(SPWebApplication webApp)
        {
            mWebApp = webApp;
            try
            {
                // Per-site counts are added to whatever mAPPageCount already holds.
                GetArticlePageCountInWebApplication();
                if (mAPPageCount != 0)
                {
                    GetProgressLength();
                    foreach (SPSite spSite in webApp.Sites)
                    {
                        try
                        {
                            mWriteReport("Site:" + spSite.Url + "\r\n");
                            // Passing true keeps the web-application-wide count and progress step
                            // instead of recomputing them for this site alone.
                            ProcessSiteArticlePage(spSite,true);
                        }
                        finally
                        {
                            if (spSite != null)
                            {
                                spSite.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    // An empty name tells PercentProgress to report the finished value for the
                    // chosen options instead of a running percentage.
                    PercentProgress(string.Empty);
                }

            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }

        /// <summary>
        /// Handles one site collection. When called directly, it counts only this site and sets the
        /// step, then visits every web in AllWebs and processes the Pages list of each one. The
        /// site is disposed in the finally block, so callers must not use it afterwards.
        /// </summary>
        public void ProcessSiteArticlePage(SPSite site, bool isWebAppLevel)
        {
            mSite = site;
            try
            {
                if (!isWebAppLevel)
                {
                    GetArticlePageCountInSite();
                    GetProgressLength();
                }
                if (mAPPageCount != 0)
                {
                    // Each web from AllWebs is disposed right after its list is processed.
                    foreach (SPWeb childws in site.AllWebs)
                    {
                        try
                        {
                            // mList is cleared first so a web without a Pages list does not reuse
                            // the previous web's list. Lists[...] throws for a missing title, and
                            // the empty catch turns that into a skip.
                            mList = null;
                            mList = childws.Lists["Pages"];
                        }
                        catch { }
                        if (mList != null)
                        {
                            // mWeb must be set before ReplaceUrlInArticlePage, which builds report
                            // and error URLs from it.
                            mWeb = childws;
                            ReplaceUrlInArticlePage();
                        }
                        childws.Dispose();
                    }
                }
                else
                {
                    PercentProgress(string.Empty);
                }
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
            finally
            {
                if (site != null)
                {
                    site.Dispose();
                }
            }
        }

        /// <summary>
        /// Handles one web and the webs below it. The directory name is used as a prefix to count
        /// pages beneath a non-root web, and SelectAllWebs walks the same webs. Both the web and
        /// the site are disposed in the finally block.
        /// </summary>
        public void ProcessSubSiteArticlePage(SPSite site, SPWeb web, string subSiteDirName)
        {
            mSite = site;
            mWeb = web;
            mSubSiteDirName = subSiteDirName;
            try
            {
                GetArticlePageCountInSubSite();
                if (mAPPageCount != 0)
                {
                    GetProgressLength();

                    // For a root web, only its own Pages list is processed; for other webs, every
                    // descendant web is processed too. This matches the two ways
                    // GetArticlePageCountInSubSite counts.
                    SelectAllWebs(web);
                }
                else
                {
                    PercentProgress(string.Empty);
                }
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
            finally
            {
                if (web != null)
                {
                    web.Dispose();
                }
                if (site != null)
                {
                    site.Dispose();
                }
            }
        }

        /// <summary>
        /// Processes a single list, but only if its title is exactly "Pages". Other lists report
        /// the finished value straight away. The site and web passed in are not disposed here.
        /// </summary>
        public void ProcessListArticlePage(SPSite site, SPWeb web, SPList list)
        {
            mSite = site;
            mWeb = web;
            mList = list;
            try
            {
                // string.Equals without a comparison argument is ordinal, so a differently cased
                // title is treated as another list.
                if (!string.Equals(mList.Title, "Pages"))
                {
                    PercentProgress(string.Empty);
                }
                else if (mList != null)
                {
                    GetArticlePageCountInList();
                    if (mAPPageCount != 0)
                    {
                        GetProgressLength();

                        ReplaceUrlInArticlePage();
                    }
                    else
                    {
                        PercentProgress(string.Empty);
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

        /// <summary>
        /// Sums the article page counts of every site collection into mAPPageCount, disposing each
        /// SPSite from the enumeration after its query. An exception ends the loop, so later sites
        /// are not counted.
        /// </summary>
        private void GetArticlePageCountInWebApplication()
        {
            try
            {
                foreach (SPSite site in mWebApp.Sites)
                {
                    try
                    {
                        mSite = site;

                        GetArticlePageCountInSite();
                    }
                    finally
                    {
                        if (site != null)
                        {
                            site.Dispose();
                        }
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

        /// <summary>
        /// Counts rows of content type 'article page' for mSite.ID in the content database. It adds
        /// the result to mAPPageCount so web application totals build up. A new connection is
        /// opened for each call, and on failure the total keeps its earlier value.
        /// </summary>
        private void GetArticlePageCountInSite()
        {
            string selectCmd = string.Empty;
            try
            {
                GetDBConnection();
                mAPSqlCommand.Parameters.Clear();
                selectCmd = "select count(tp_id) from alluserdata where tp_siteid=@siteid and tp_deletetransactionid=0x and tp_contenttype='article page'";
                mAPSqlCommand.Parameters.AddWithValue("@siteid", mSite.ID);
                mAPSqlCommand.CommandText = selectCmd;
                // count() returns a SQL int, so the ExecuteScalar result unboxes directly to int.
                mAPPageCount = mAPPageCount + (int)mAPSqlCommand.ExecuteScalar();
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }

        /// <summary>
        /// Overwrites mAPPageCount with one of two counts. For the root web, it counts rows in its
        /// Pages list by list ID. For other webs, it counts rows whose tp_dirname starts with
        /// mSubSiteDirName, which takes in every web below it. If the root web has no Pages list,
        /// the count keeps its earlier value.
        /// </summary>
        private void GetArticlePageCountInSubSite()
        {
            string selectCmd = string.Empty;
            try
            {
                GetDBConnection();
                mAPSqlCommand.Parameters.Clear();
                if (mWeb.IsRootWeb)
                {
                    try
                    {
                        mList = null;
                        mList = mWeb.Lists["Pages"];
                    }
                    catch { }
                    if (mList != null)
                    {
                        selectCmd = "select count(tp_id) from alluserdata where tp_siteid=@siteid and tp_listid=@listid and tp_deletetransactionid=0x and tp_contenttype='article page'";
                        mAPSqlCommand.Parameters.AddWithValue("@siteid", mSite.ID);
                        mAPSqlCommand.Parameters.AddWithValue("@listid", mList.ID);
                        mAPSqlCommand.CommandText = selectCmd;
                        mAPPageCount = (int)mAPSqlCommand.ExecuteScalar();
                    }
                }
                else
                {
                    // LIKE with a trailing % makes this a prefix match. For example,
                    // "sites/a/news" matches both "sites/a/news/Pages" and
                    // "sites/a/news/sub/Pages", and also any sibling directory whose name begins
                    // with the same text.
                    selectCmd = "select count(tp_id) from alluserdata where tp_siteid=@siteid and tp_dirname like @dirname and tp_deletetransactionid=0x and tp_contenttype='article page'";
                    mAPSqlCommand.Parameters.AddWithValue("@siteid", mSite.ID);
                    mAPSqlCommand.Parameters.AddWithValue("@dirname", mSubSiteDirName + "%");
                    mAPSqlCommand.CommandText = selectCmd;
                    mAPPageCount = (int)mAPSqlCommand.ExecuteScalar();
                }
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }

        /// <summary>
        /// Counts article pages in mList only, matched by site and list ID, and overwrites
        /// mAPPageCount.
        /// </summary>
        private void GetArticlePageCountInList()
        {
            string selectCmd = string.Empty;
            try
            {
                GetDBConnection();
                mAPSqlCommand.Parameters.Clear();
                selectCmd = "select count(tp_id) from alluserdata where tp_siteid=@siteid and tp_listid=@listid and tp_deletetransactionid=0x and tp_contenttype='article page'";
                mAPSqlCommand.Parameters.AddWithValue("@siteid", mSite.ID);
                mAPSqlCommand.Parameters.AddWithValue("@listid", mList.ID);
                mAPSqlCommand.CommandText = selectCmd;
                mAPPageCount = (int)mAPSqlCommand.ExecuteScalar();
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }

        /// <summary>
        /// Recursive depth-first walk. It processes the Pages list of this web, then, for a
        /// non-root web, calls itself on each child web. The web is disposed in the finally block,
        /// so callers get it back disposed. An exception in one web ends the walk of its remaining
        /// children.
        /// </summary>
        private void SelectAllWebs(SPWeb web)
        {
            try
            {
                try
                {
                    // Reset so a web without a Pages list does not reuse the parent's list.
                    mList = null;
                    mList = web.Lists["Pages"];
                }
                catch { }
                if (mList != null)
                {
                    ReplaceUrlInArticlePage();
                }
                if (!web.IsRootWeb)
                {
                    foreach (SPWeb childWeb in web.Webs)
                    {
                        try
                        {
                            SelectAllWebs(childWeb);
                        }
                        finally
                        {
                            if (childWeb != null)
                            {
                                childWeb.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
            finally
            {
                if (web != null)
                {
                    web.Dispose();
                }
            }
        }

        /// <summary>
        /// One page's percentage is (1 / mCheckType) / mAPPageCount * 100. For example, mCheckType
        /// 2 with 40 pages gives 0.5 / 40 * 100 = 1.25 per page. Other mCheckType values leave the
        /// previous value, which is 0 on a new instance. Because the arithmetic is double, a zero
        /// count gives infinity instead of an exception, and callers then only report the finished
        /// value.
        /// </summary>
        private void GetProgressLength()
        {
            if (mCheckType == 1)
            {
                mProgressLengthAP = (1.0) / mAPPageCount * 100;
            }
            if (mCheckType == 2)
            {
                mProgressLengthAP = (1.0 / 2) / mAPPageCount * 100;
            }
            if (mCheckType == 3)
            {
                mProgressLengthAP = (1.0 / 3) / mAPPageCount * 100;
            }
            if (mCheckType == 4)
            {
                mProgressLengthAP = (1.0 / 4) / mAPPageCount * 100;
            }
        }

        /// <summary>
        /// Turns the options and the page counter into a percentage for the caller's bar. An empty
        /// name means finished and reports a fixed end value: 100, 66, 60 or 50, depending on the
        /// two replace flags and whether mReplaceFileType is above -1. Otherwise the result is an
        /// offset plus mProgressCount * mProgressLengthAP, rounded half up. For example, with items
        /// and web parts checked, mReplaceFileType -1, a step of 1.25 and 8 pages done: 66 +
        /// (int)(10 + 0.5) = 76.
        /// </summary>
        private void PercentProgress(string showName)
        {
            int progressCount = 0;
            bool isCount = false;
            // Null is treated the same as empty, so both report the finished value.
            if (string.IsNullOrEmpty(showName))
            {
                isCount = true;
            }
            if (mIsReplaceItemsChecked)
            {
                if (mIsReplaceWebpartChecked)
                {
                    if (mReplaceFileType > -1)
                    {
                        if (isCount)
                        {
                            progressCount = 60;
                        }
                        else
                        {
                            progressCount = 40 + (int)(mProgressCount * mProgressLengthAP + 0.5);
                        }
                    }
                    else
                    {
                        if (isCount)
                        {
                            progressCount = 100;
                        }
                        else
                        {
                            progressCount = 66 + (int)(mProgressCount * mProgressLengthAP + 0.5);
                        }
                    }
                }
                else
                {
                    if (mReplaceFileType > -1)
                    {
                        if (isCount)
                        {
                            progressCount = 66;
                        }
                        else
                        {
                            progressCount = 33 + (int)(mProgressCount * mProgressLengthAP + 0.5);
                        }
                    }
                    else
                    {
                        if (isCount)
                        {
                            progressCount = 100;
                        }
                        else
                        {
                            progressCount = 50 + (int)(mProgressCount * mProgressLengthAP + 0.5);
                        }
                    }
                }
            }
            else
            {
                if (mIsReplaceWebpartChecked)
                {
                    if (mReplaceFileType > -1)
                    {
                        if (isCount)
                        {
                            progressCount = 66;
                        }
                        else
                        {
                            progressCount = 33 + (int)(mProgressCount * mProgressLengthAP + 0.5);
                        }

                    }
                    else
                    {
                        if (isCount)
                        {
                            progressCount = 100;
                        }
                        else
                        {
                            progressCount = 50 + (int)(mProgressCount * mProgressLengthAP + 0.5);
                        }

                    }
                }
                else
                {
                    if (isCount)
                    {
                        if (mReplaceFileType > -1)
                        {
                            progressCount = 50;
                        }
                        else
                        {
                            progressCount = 100;
                        }
                    }
                    else
                    {
                        // With neither replace option checked there is no offset, and the bar is
                        // driven by article pages alone.
                        progressCount = (int)(mProgressCount * mProgressLengthAP + 0.5);
                    }
                }
            }
            mPercentProgress(progressCount, showName);
        }

        /// <summary>
        /// Keeps names of up to 78 characters as they are. A longer name becomes "..." plus its
        /// last 75 characters, so the result is exactly 78; for example, a 100-character URL keeps
        /// characters 25 to 99.
        /// </summary>
        private string ProcessShowName(string showName)
        {
            if (showName.Length > 78)
            {
                showName = "..." + showName.Substring(showName.Length - 75);
            }

            return showName;
        }

        /// <summary>
        /// Opens a fresh connection to mSite's content database and a new command bound to it,
        /// disposing the previous connection first. A failure is reported here, and the query that
        /// follows then fails inside the calling count method's own catch.
        /// </summary>
        private void GetDBConnection()
        {
            string cnnStr = string.Empty;
            try
            {
                cnnStr = mSite.ContentDatabase.DatabaseConnectionString;
                if (mAPSqlConnection != null)
                {
                    mAPSqlConnection.Dispose();
                }
                mAPSqlConnection = new SqlConnection(cnnStr);
                mAPSqlConnection.Open();

                mAPSqlCommand = new SqlCommand();
                mAPSqlCommand.Connection = mAPSqlConnection;
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }

        /// <summary>
        /// Visits every item in mList and treats items with the fixed content type prefix as
        /// article pages. For each one, it advances the progress bar, passes Page Content and Page
        /// Image through the rewriter, saves changed values unless this is a test run, and reports
        /// each changed page once. Any exception ends the loop for the rest of this list and adds
        /// one to mFailedItemCount.
        /// </summary>
        private void ReplaceUrlInArticlePage()
        {
            string oldContentString = string.Empty;
            string newContentString = string.Empty;
            string oldImageString = string.Empty;
            string newImageString = string.Empty;
            bool isProcessed = false;
            SPListItem i = null;
            try
            {
                foreach (SPListItem li in mList.Items)
                {
                    isProcessed = false;
                    i = li;
                    // A prefix test also accepts content types derived from this one, because a
                    // child content type ID extends its parent's ID.
                    if (i["ContentTypeId"].ToString().StartsWith("0x010100C568DB52D9D0A14D9B2FDCC96666E9F2007948130EC3DB064584E219954237AF3900242457EFB8B24247815D688C526CD44D"))
                    {
                        mProgressCount += 1;
                        // The counter is raised before reporting, so the first page already moves
                        // the bar one step.
                        PercentProgress(ProcessShowName(i.File.ServerRelativeUrl));
                        oldContentString = string.Empty;
                        newContentString = string.Empty;
                        try
                        {
                            // A missing field throws, and so does calling ToString on an empty
                            // value; both become an empty string, so the field is skipped.
                            oldContentString = i["Page Content"].ToString();
                        }
                        catch
                        {
                            oldContentString = string.Empty;
                        }

                        if (!string.IsNullOrEmpty(oldContentString))
                        {
                            if (mForArea)
                            {
                                // Passing false treats the value as HTML to scan for links rather
                                // than as a single URL.
                                mReplaceUrlForArea.Replace(oldContentString, out newContentString, false);
                            }
                            else
                            {
                                mReplaceUrl.ReplaceContentUrl(oldContentString, out newContentString, false);
                            }

                            // Writes only when the rewriter produced a different, non-empty
                            // string. The rewriter hands back the input on error, so a failed
                            // rewrite leaves the field as it is.
                            if (oldContentString != newContentString && !string.IsNullOrEmpty(newContentString))
                            {
                                if (!mIsTestRun)
                                {
                                    i["Page Content"] = newContentString;
                                    try
                                    {
                                        // SystemUpdate saves without a new version or changed
                                        // Modified and Editor values. If it throws, the file is
                                        // checked out, saved with Update, checked in and published.
                                        // If Update throws too, the file is still checked in and
                                        // published before the exception is rethrown.
                                        i.SystemUpdate();
                                    }
                                    catch
                                    {
                                        i.File.CheckOut();
                                        i["Page Content"] = newContentString;
                                        try
                                        {
                                            i.Update();
                                            i.File.CheckIn("");
                                            i.File.Publish("");
                                        }
                                        catch
                                        {
                                            i.File.CheckIn("");
                                            i.File.Publish("");
                                            throw;
                                        }
                                    }
                                }
                                // Set even in a test run, so the report lists pages that would
                                // change.
                                isProcessed = true;
                            }
                        }
                        oldImageString = string.Empty;
                        newImageString = string.Empty;
                        try
                        {
                            // Page Image goes through the same read, rewrite and save steps as
                            // Page Content, and is saved separately.
                            oldImageString = i["Page Image"].ToString();
                        }
                        catch
                        {
                            oldImageString = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(oldImageString))
                        {
                            if (mForArea)
                            {
                                mReplaceUrlForArea.Replace(oldImageString, out newImageString, false);
                            }
                            else
                            {
                                mReplaceUrl.ReplaceContentUrl(oldImageString, out newImageString, false); 
                            }

                            if (oldImageString != newImageString && !string.IsNullOrEmpty(newImageString))
                            {
                                if (!mIsTestRun)
                                {
                                    i["Page Image"] = newImageString;
                                    try
                                    {
                                        i.SystemUpdate();
                                    }
                                    catch
                                    {
                                        i.File.CheckOut();
                                        i["Page Image"] = newImageString;
                                        try
                                        {
                                            i.Update();
                                            i.File.CheckIn("");
                                            i.File.Publish("");
                                        }
                                        catch
                                        {
                                            i.File.CheckIn("");
                                            i.File.Publish("");
                                            throw;
                                        }
                                    }
                                }
                                isProcessed = true;
                            }
                        }
                        // A page is reported once even when both fields changed.
                        if (isProcessed)
                        {
                            mWriteReport("ID:" + mCurrentPageCount + "\r\nArticle Page:" + mWeb.Url + "/" + i.File.Url);
                            mCurrentPageCount++;
                            mWriteReport("----------------------------------------------\r\n");
                            mChangedItemCount++;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                mFailedItemCount++;

                // i is the last item read from the list when the exception occurred.
                mWriteErrorReport("(" + mWeb.Url + "/" + i.File.Url + ")" + exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Error);
                mLog.WriteEntry("Exception:" + exception.StackTrace, EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// Article page total from the last count step of this instance.
        /// </summary>
        public int APPageCount()
        {
            return mAPPageCount;
        }

        /// <summary>
        /// Pages whose content or image changed, or would change in a test run, across all calls on
        /// this instance.
        /// </summary>
        public int ChangedItemCount()
        {
            return mChangedItemCount;
        }

        /// <summary>
        /// Raised once for each list whose processing stopped on an exception, not once for each
        /// failed item.
        /// </summary>
        public int FailedItemCount()
        {
            return mFailedItemCount;
        }
    }
}
