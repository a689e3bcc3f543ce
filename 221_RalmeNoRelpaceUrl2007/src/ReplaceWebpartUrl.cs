/*
 * Rewrites URLs stored in image, content editor and page viewer web parts on .aspx pages of a
 * SharePoint content database. It can work on a web application, a site collection, a web with the
 * webs below it, or a single list. Each public entry point opens a SQL connection to the site's
 * content database, loads the webs in scope into a DataSet and counts candidate pages with count
 * queries. If the count is nonzero, it derives a per-page progress step and reruns the same
 * filters as id queries, handing the open reader through a field to ReplaceWebpartPage.
 * ReplaceWebpartPage opens each page and passes it to ReplaceUrlInWebpart, which asks the replacer
 * given to the constructor for new text. Progress, change reports and errors go out through the
 * three delegates, and the found, changed and failed page counters can be read afterward.
 */
namespace RalmeNo.RelpaceUrl2007
{
	using Microsoft.SharePoint;
	using Microsoft.SharePoint.WebPartPages;
	using Microsoft.SharePoint.Administration;
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Xml;
    using System.Diagnostics;
    using System.Reflection;

    /// <summary>
    /// Holds all state of a run in fields shared by its methods: the connection, command and
    /// reader, the current site, web and list, and the counters. The changed, failed and progress
    /// counters are only ever increased, so they add up across calls on the same instance.
    /// </summary>
    class ReplaceWebpartUrl
    {
        #region Constant
        /// <summary>
        /// Type ID strings used by the Is*WP helpers; a web part's type GUID matches when its
        /// upper-case text appears inside one of them.
        /// </summary>
        private const string WEBPARTTYPEID_CONTENTEDITOR = "(ContentEditorWebPart)03_88E9D7C1-1924-2F15-594E-878C3A1BF1E2:07_E60F6C95-E86C-4717-2C0D-6D8563C9CAF7";
        private const string WEBPARTTYPEID_IMAGE = "(ImageWebPart)03_2D70B18F-5F9B-FE07-DA7E-946C6C2B3B96:07_CE9AA113-48CF-DDEE-0C03-597445E5B7AB";
        private const string WEBPARTTYPEID_PAGEVIEW = "(PageViewWebPart)03_A51F7CEE-77EF-9E88-CCD5-25B040F4CBBF:07_34775302-228E-4263-E421-A175E9EBEB06";
        #endregion

        #region Private Fields
        /// <summary>
        /// Replaced by GetDBConnection for each site and disposed in the entry points' finally
        /// blocks; every query in the class runs through this one connection and the command below,
        /// with parameters cleared before each use.
        /// </summary>
        private SqlConnection mWebpartSqlConnection;
        private SqlCommand mWebpartSqlCommand;
        /// <summary>
        /// Left open by the ReplaceWebpartPageIn* methods, then read and disposed by
        /// ReplaceWebpartPage.
        /// </summary>
        private SqlDataReader mWebpartDataReader;
        private SqlDataAdapter mWebpartDataAdapter;
        private SPWebApplication mWebpartWebApp;
        private SPSite mWebpartSite;
        private SPWeb mWebpartWeb;
        private SPList mWebpartList;
        /// <summary>
        /// Rows filled by GetAllWebs: column 0 is the web id and column 1 its fullurl, used to
        /// build the _catalogs exclusion pattern.
        /// </summary>
        private DataSet mDataSet;
        private ReplaceUrl mReplaceUrl;
        private ReplaceUrlForArea mReplaceUrlForArea;
        /// <summary>
        /// Percentage points one processed page adds, set by GetProgressLength from mCheckType and
        /// mWebpartPageCount.
        /// </summary>
        private double mProgressLengthWebpart;
        private int mWebpartPageCount = 0;
        private int mChangedPageCount = 0;
        private int mFailedWebpartPageCount = 0;
        private bool mIsReplaceItemsChecked;
        private bool mIsReplaceArticlePageChecked;
        /// <summary>
        /// Pages attempted so far, raised once per page, either in ReplaceUrlInWebpart or, if that
        /// was not reached, in ReplaceWebpartPage's catch.
        /// </summary>
        private int mProgressCount = 0;
        private int mCheckType;
        private bool mIsTestRun;
        /// <summary>
        /// Set only by the ReplaceUrlForArea constructor; decides which replacer
        /// ReplaceUrlInWebpart calls.
        /// </summary>
        private bool mForArea = false;
        /// <summary>
        /// Compared with -1 in PercentProgress; any value above -1 moves the percentage offsets.
        /// </summary>
        private int mIsReplaceFileType = -1;
        private PercentProgressDelegate mPercentProgress;
        private WriteErrorReportDelegate mWriteErrorReport;
        private WriteReportDelegate mWriteReport;
        /// <summary>
        /// Printed as the ID line of each changed-page report.
        /// </summary>
        private int mCurrentPageId = 1;
        /// <summary>
        /// Shared by every instance; opened on log "Ralmeno" of the local machine (".") with source
        /// "ReplaceUrl", and written by the outer catch blocks.
        /// </summary>
        private static EventLog mLog = new EventLog("Ralmeno", ".", "ReplaceUrl");
        #endregion

        #region Constructor
        /// <summary>
        /// Sends every URL through ReplaceUrlForArea.Replace; mForArea is set to true here and
        /// nowhere else, so mReplaceUrl is never used by an instance built this way. With isTestRun
        /// true, no web part is saved, but changes are still detected and reported.
        /// </summary>
        public ReplaceWebpartUrl(PercentProgressDelegate percentProgress, WriteReportDelegate writeReport, WriteErrorReportDelegate writeErrorReport, bool isReplaceItemsChecked, bool isReplaceArticlePageChecked, int isReplaceFileType, ReplaceUrlForArea replaceUrlForArea, int checkType, bool isTestRun)
        {
            mPercentProgress = percentProgress;
            mWriteReport = writeReport;
            mWriteErrorReport = writeErrorReport;
            mIsReplaceItemsChecked = isReplaceItemsChecked;
            mIsReplaceArticlePageChecked = isReplaceArticlePageChecked;
            mIsReplaceFileType = isReplaceFileType;
            mReplaceUrlForArea = replaceUrlForArea;
            mCheckType = checkType;
            mIsTestRun = isTestRun;
            mForArea = true;
        }

        /// <summary>
        /// Sends every URL through ReplaceUrl.ReplaceContentUrl; mForArea keeps its default of
        /// false.
        /// </summary>
        public ReplaceWebpartUrl(PercentProgressDelegate percentProgress, WriteReportDelegate writeReport, WriteErrorReportDelegate writeErrorReport, bool isReplaceItemsChecked, bool isReplaceArticlePageChecked, int isReplaceFileType, ReplaceUrl replaceUrl, int checkType, bool isTestRun)
        {
            mPercentProgress = percentProgress;
            mWriteReport = writeReport;
            mWriteErrorReport = writeErrorReport;
            mIsReplaceItemsChecked = isReplaceItemsChecked;
            mIsReplaceArticlePageChecked = isReplaceArticlePageChecked;
            mIsReplaceFileType = isReplaceFileType;
            mReplaceUrl = replaceUrl;
            mCheckType = checkType;
            mIsTestRun = isTestRun;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Guid.ToString gives lower-case 'D' format text, hence ToUpper before searching the
        /// constant; the match must start after the first character.
        /// </summary>
        private static bool IsImageWP(Guid webpartTypeId)
        {
            return WEBPARTTYPEID_IMAGE.IndexOf(webpartTypeId.ToString().ToUpper())>0;
        }

        private static bool IsContentEditorWP(Guid webpartTypeId)
        {
            return WEBPARTTYPEID_CONTENTEDITOR.IndexOf(webpartTypeId.ToString().ToUpper()) > 0;
        }

        private static bool IsPageViewWP(Guid webpartTypeId)
        {
            return WEBPARTTYPEID_PAGEVIEW.IndexOf(webpartTypeId.ToString().ToUpper()) > 0;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Counts pages in every site collection of webApp, then, if any were found, walks the
        /// sites again to replace. Both passes reopen a connection per site, so the command and
        /// connection disposed in finally belong to the last site visited. Exceptions are reported
        /// and logged, not rethrown.
        /// </summary>
        public void ProcessWebpartUrlInWebApplication(SPWebApplication webApp)
        {
            try
            {
                mWebpartWebApp = webApp;

                // Must run before GetProgressLength, which divides by the total this produces.
                GetWebpartPageCountInWebApplication();

                if (mWebpartPageCount != 0)
                {
                    GetProgressLength();
                    ReplaceWebpartPageInWebApplication();
                }
                else
                {
                    // An empty name tells PercentProgress to send this phase's end percentage,
                    // because there is nothing to process.
                    this.PercentProgress(string.Empty);
                }
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
            finally
            {
                // Earlier commands and connections were disposed each time GetDBConnection ran
                // again; only the last pair is left here.
                if (mWebpartSqlCommand != null)
                {
                    mWebpartSqlCommand.Dispose();
                }

                if (mWebpartSqlConnection != null)
                {
                    mWebpartSqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Takes ownership of site and disposes it in finally. The order matters: GetDBConnection
        /// creates the command that GetAllWebs and the count use, and GetAllWebs fills the DataSet
        /// that the count and replace loops iterate.
        /// </summary>
        public void ProcessWebpartUrlInSite(SPSite site)
        {
            try
            {
                mWebpartSite = site;

                GetDBConnection();
                GetAllWebs(true);
                GetWebpartPageCountInSite();

                if (mWebpartPageCount != 0)
                {
                    GetProgressLength();
                    ReplaceWebpartPageInSite();
                }
                else
                {
                    this.PercentProgress(string.Empty);
                }
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
            finally
            {
                if (site != null)
                {
                    site.Dispose();
                }
                if (mWebpartSqlCommand != null)
                {
                    mWebpartSqlCommand.Dispose();
                }

                if (mWebpartSqlConnection != null)
                {
                    mWebpartSqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// For a root web, only that web's own pages are processed and GetAllWebs is skipped. For
        /// any other web, GetAllWebs(false) loads it and every web below it. Both web and site are
        /// disposed when done.
        /// </summary>
        public void ProcessWebpartUrlInSubSite(SPSite site, SPWeb web)
        {
            try
            {
                mWebpartSite = site;
                mWebpartWeb = web;

                GetDBConnection();
                if (!mWebpartWeb.IsRootWeb)
                {
                    GetAllWebs(false);
                }
                GetWebpartPageCountInSubSite();

                if (mWebpartPageCount != 0)
                {
                    GetProgressLength();
                    ReplaceWebpartPageInSubSite();
                }
                else
                {
                    this.PercentProgress(string.Empty);
                }
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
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

                if (mWebpartSqlCommand != null)
                {
                    mWebpartSqlCommand.Dispose();
                }

                if (mWebpartSqlConnection != null)
                {
                    mWebpartSqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Processes library pages of one list; web and site are disposed at the end.
        /// </summary>
        public void ProcessWebpartUrlInList(SPSite site, SPWeb web,SPList list)
        {
            try
            {
                mWebpartSite = site;
                mWebpartWeb = web;
                mWebpartList = list;

                GetDBConnection();
                GetWebpartPageCountInList();

                if (mWebpartPageCount != 0)
                {
                    GetProgressLength();
                    // ReplaceWebpartPageInList only executes the id query and leaves the reader
                    // open. The next call reads it with false, so mWebpartWeb stays the web passed
                    // in and pages are looked up there.
                    ReplaceWebpartPageInList();
                    ReplaceWebpartPage(false);
                }
                else
                {
                    this.PercentProgress(string.Empty);
                }
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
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
                if (mWebpartSqlCommand != null)
                {
                    mWebpartSqlCommand.Dispose();
                }

                if (mWebpartSqlConnection != null)
                {
                    mWebpartSqlConnection.Dispose();
                }
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Replace pass over each site collection, with a fresh connection and web list per site;
        /// each SPSite from the Sites enumeration is disposed after use.
        /// </summary>
        private void ReplaceWebpartPageInWebApplication()
        {
            try
            {
                foreach (SPSite site in mWebpartWebApp.Sites)
                {
                    try
                    {
                        mWebpartSite = site;
                        // Writes a header line to the report before the pages of this site.
                        mWriteReport("Site:" + site.Url + "\r\n");
                        GetDBConnection();
                        GetAllWebs(true);
                        this.ReplaceWebpartPageInSite();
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
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// For each web in mDataSet, runs two id queries and hands each reader to
        /// ReplaceWebpartPage(true). The first selects .aspx pages in document libraries
        /// (tp_basetype=1, type=0, with a doclibrowid) outside the web's _catalogs folder; the
        /// second selects .aspx files in no list. Both filter on deletetransactionid=0x, matching
        /// the count queries in GetWebpartPageCountInSite.
        /// </summary>
        private void ReplaceWebpartPageInSite()
        {
            string strSQLCommand = string.Empty;
            string strDirName = string.Empty;
            try
            {
                foreach (DataTable dataTable in mDataSet.Tables)
                {
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        // Example: fullurl 'sites/hr' gives 'sites/hr/_catalogs/%', and an empty
                        // fullurl gives '_catalogs/%'; the pattern keeps files under the web's
                        // _catalogs folder out of the library query.
                        if (string.IsNullOrEmpty(dataRow[1].ToString()))
                        {
                            strDirName = "_catalogs/%";
                        }
                        else
                        {
                            strDirName = dataRow[1].ToString() + "/_catalogs/%";
                        }

                        // Cleared and re-added for every web because the same command object
                        // carries every query.
                        mWebpartSqlCommand.Parameters.Clear();
                        mWebpartSqlCommand.Parameters.AddWithValue("@siteid", mWebpartSite.ID);
                        mWebpartSqlCommand.Parameters.AddWithValue("@webid", (Guid)dataRow[0]);
                        mWebpartSqlCommand.Parameters.AddWithValue("@dirname", strDirName);
                        // Selects webid as well so ReplaceWebpartPage(true) can open the web from
                        // the first row.
                        strSQLCommand = @"select id,webid 
                                            from alldocs doc 
                                                inner join alllists list on doc.listid=list.tp_id and list.tp_basetype=1 
                                                where doc.siteid=@siteid and doc.webid=@webid and doc.type=0 and doc.doclibrowid is not null and dirname not like @dirname and doc.leafname like '%.aspx' 
                                                and doc.deletetransactionid=0x";

                        mWebpartSqlCommand.CommandText = strSQLCommand;
                        // The reader stays open on the shared connection until ReplaceWebpartPage
                        // disposes it, so each ExecuteReader is followed by that call before the
                        // next query.
                        mWebpartDataReader = mWebpartSqlCommand.ExecuteReader();
                        this.ReplaceWebpartPage(true);

                        // Second query: .aspx files of this web that belong to no list; no
                        // _catalogs filter applies.
                        strSQLCommand = @"select id,webid from alldocs where siteid=@siteid and webid=@webid and listid is null and leafname like '%.aspx' 
                                           and deletetransactionid=0x";

                        mWebpartSqlCommand.CommandText = strSQLCommand;
                        mWebpartDataReader = mWebpartSqlCommand.ExecuteReader();
                        this.ReplaceWebpartPage(true);
                    }
                }               
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// With a root web, queries only that web, using its own id and URL. Otherwise it repeats
        /// the per-web queries of ReplaceWebpartPageInSite over the rows GetAllWebs(false) loaded.
        /// Readers go to ReplaceWebpartPage(false), so pages are looked up through mWebpartWeb as
        /// the caller set it.
        /// </summary>
        private void ReplaceWebpartPageInSubSite()
        {
            string strSQLCommand = string.Empty;
            string strDirName = string.Empty;

            try
            {
                if (mWebpartWeb.IsRootWeb)
                {
                    // Example: ServerRelativeUrl '/sites/hr' gives '/sites/hr/_catalogs/%', and
                    // dropping the first character leaves 'sites/hr/_catalogs/%', the form the
                    // dirname column is compared in.
                    strDirName = mWebpartWeb.ServerRelativeUrl + "/_catalogs/%";
                    strDirName = strDirName.Substring(1);


                    mWebpartSqlCommand.Parameters.Clear();
                    mWebpartSqlCommand.Parameters.AddWithValue("@siteid", mWebpartSite.ID);
                    mWebpartSqlCommand.Parameters.AddWithValue("@dirname", strDirName);
                    mWebpartSqlCommand.Parameters.AddWithValue("@webid", mWebpartWeb.ID);

                    // Selects id only; with false, ReplaceWebpartPage never reads a second column.
                    strSQLCommand = @"select id from alldocs doc 
                                              inner join alllists list on doc.listid=list.tp_id and list.tp_basetype=1 
                                              where doc.siteid=@siteid and doc.webid=@webid and doc.type=0 and doc.doclibrowid is not null and dirname not like @dirname and doc.leafname like '%.aspx' and doc.deletetransactionid=0x";

                    mWebpartSqlCommand.CommandText = strSQLCommand;
                    mWebpartDataReader = mWebpartSqlCommand.ExecuteReader();
                    this.ReplaceWebpartPage(false);

                    strSQLCommand = @"select id,webid from alldocs where siteid=@siteid and webid=@webid and listid is null and leafname like '%.aspx' and deletetransactionid=0x";

                    mWebpartSqlCommand.CommandText = strSQLCommand;
                    mWebpartDataReader = mWebpartSqlCommand.ExecuteReader();
                    this.ReplaceWebpartPage(false);   
                }
                else
                {
                    foreach (DataTable dataTable in mDataSet.Tables)
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            if (string.IsNullOrEmpty(dataRow[1].ToString()))
                            {
                                strDirName = "_catalogs/%";
                            }
                            else
                            {
                                strDirName = dataRow[1].ToString() + "/_catalogs/%";
                            }

                            mWebpartSqlCommand.Parameters.Clear();
                            mWebpartSqlCommand.Parameters.AddWithValue("@siteid", mWebpartSite.ID);
                            mWebpartSqlCommand.Parameters.AddWithValue("@dirname", strDirName);
                            mWebpartSqlCommand.Parameters.AddWithValue("@webid", (Guid)dataRow[0]);

                            strSQLCommand = @"select id from alldocs doc 
                                              inner join alllists list on doc.listid=list.tp_id and list.tp_basetype=1 
                                              where doc.siteid=@siteid and doc.webid=@webid and doc.type=0 and doc.doclibrowid is not null and dirname not like @dirname and doc.leafname like '%.aspx' and doc.deletetransactionid=0x";

                            mWebpartSqlCommand.CommandText = strSQLCommand;
                            mWebpartDataReader = mWebpartSqlCommand.ExecuteReader();
                            this.ReplaceWebpartPage(false);

                            strSQLCommand = @"select id,webid from alldocs where siteid=@siteid and webid=@webid and listid is null and leafname like '%.aspx' and deletetransactionid=0x";

                            mWebpartSqlCommand.CommandText = strSQLCommand;
                            mWebpartDataReader = mWebpartSqlCommand.ExecuteReader();
                            this.ReplaceWebpartPage(false);
                        }
                    } 
                }
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Executes the id query for .aspx library pages of mWebpartList and leaves the reader open
        /// for the caller; it reads no rows itself. Only site and list are filtered, with no webid
        /// or _catalogs condition.
        /// </summary>
        private void ReplaceWebpartPageInList()
        {
            string strSQLCommand = string.Empty;

            try
            {
                mWebpartSqlCommand.Parameters.Clear();
                strSQLCommand = 
                    @"select id from alldocs where siteid=@siteid and leafname like '%.aspx' 
                       and listid=@listid and type=0 and deleteTransactionId=0x and doclibrowid is not null";
                mWebpartSqlCommand.Parameters.AddWithValue("@siteid", mWebpartSite.ID);
                mWebpartSqlCommand.Parameters.AddWithValue("@listid", mWebpartList.ID);
                mWebpartSqlCommand.CommandText = strSQLCommand;
                mWebpartDataReader = mWebpartSqlCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads page ids from mWebpartDataReader and passes each SPFile to ReplaceUrlInWebpart; a
        /// failing page is counted and the loop moves on. True means the reader has a webid column
        /// and mWebpartWeb is opened here from the site's AllWebs; false keeps the web the caller
        /// set.
        /// </summary>
        private void ReplaceWebpartPage(bool isSiteOrWebAppLevel)
        {
            try
            {
                int index = 0;

                while (mWebpartDataReader.Read())
                {
                    int progressBefore = mProgressCount;
                    try
                    {
                        Guid pageId = mWebpartDataReader.GetGuid(0);
                        Guid webId;
                        // Only the first row opens the web: every row of one query shares the
                        // @webid the caller bound, so one lookup serves the whole reader.
                        if (isSiteOrWebAppLevel&&index==0)
                        {
                            index++;
                            webId = mWebpartDataReader.GetGuid(1);
                            mWebpartWeb = mWebpartSite.AllWebs[webId];
                    
                        }
                        
                        // Looks the page up by its unique id in the current web.
                        SPFile page = mWebpartWeb.GetFile(pageId);

                        this.ReplaceUrlInWebpart(page);
                    }
                    catch (Exception ex)
                    {
                        // A page that failed before ReplaceUrlInWebpart counted it is reported and
                        // counted here.
                        if (mProgressCount == progressBefore)
                        {
                            mProgressCount++;
                            mFailedWebpartPageCount++;
                            mWriteErrorReport(ex.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
            finally
            {
                // The reader and, at site level, the web opened here are disposed, so a fresh
                // reader must be executed before every call.
                if (isSiteOrWebAppLevel && mWebpartWeb != null)
                {
                    mWebpartWeb.Dispose();
                }
                if (mWebpartDataReader != null)
                {
                    mWebpartDataReader.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens the page's shared web part manager. For each image, content editor or page viewer
        /// web part, it runs the URL text through the selected replacer and saves the new value
        /// unless this is a test run. Forced checkout and versioning of the parent list are
        /// switched off for the duration and restored in finally. Returns 0 when the loop finishes;
        /// on failure it reports, counts the page as failed and rethrows to ReplaceWebpartPage.
        /// </summary>
        private int ReplaceUrlInWebpart(SPFile page)
        {
            string showName = this.ProcessShowName(page.ServerRelativeUrl);
            // Counted before any work, so ReplaceWebpartPage's catch can see that this page was
            // already counted and does not count it again.
            this.mProgressCount++;
            this.PercentProgress(showName);
            // Bit flags of list settings to restore: 1 forced checkout, 2 versioning, 4 minor
            // versions. Example: a library with forced checkout and major versions only ends with
            // version 3, so finally turns ForceCheckout and EnableVersioning back on.
            int version = 0;
            SPList parentList = null;
            SPLimitedWebPartManager webPartManager = null;
            bool isEdited = false;

            try
            {
                Guid listId = page.ParentFolder.ParentListId;
                // Guid.Empty means the file belongs to no list, so no list settings are touched.
                if (page.ParentFolder.ParentListId != Guid.Empty)
                {
                    parentList = page.ParentFolder.ParentWeb.Lists[page.ParentFolder.ParentListId];

                    if (parentList.ForceCheckout)
                    {
                        version |= 1;
                        parentList.ForceCheckout = false;
                    }
                    if (parentList.EnableVersioning)
                    {
                        version |= 2;
                        // Minor versions are checked only inside the versioning branch, so bit 4
                        // is set only together with bit 2.
                        if (parentList.EnableMinorVersions)
                        {
                            version |= 4;
                            parentList.EnableMinorVersions = false;
                        }
                        parentList.EnableVersioning = false;
                    }

                    if (version > 0)
                    {
                        // A failed Update goes to the normal report and processing continues;
                        // finally still restores the recorded flags.
                        try
                        {
                            parentList.Update();
                        }
                        catch (Exception ex)
                        {
                            mWriteReport(ex.Message);
                        }
                    }
                }

                webPartManager = page.GetLimitedWebPartManager(PersonalizationScope.Shared);

                foreach (Microsoft.SharePoint.WebPartPages.WebPart webPart in webPartManager.WebParts)
                {
                    // WebPartTypeID and the properties below are read by reflection, including
                    // non-public instance members; GetProperty returns null when a property is
                    // missing, and that web part is skipped.
                    BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                    PropertyInfo webpartTypeIdProperty = webPart.GetType().GetProperty("WebPartTypeID", flags);

                    if (webpartTypeIdProperty != null)
                    {
                        try
                        {
                            // Converted to Guid through its string form; a value that does not
                            // parse throws, and the catch below reports it for this web part only.
                            Guid webpartTypeId = new Guid(webpartTypeIdProperty.GetValue(webPart, null).ToString());

                            if (IsImageWP(webpartTypeId))
                            {
                                PropertyInfo imageLinkProperty = webPart.GetType().GetProperty("ImageLink", flags);

                                if (imageLinkProperty != null)
                                {
                                    string imageLink = imageLinkProperty.GetValue(webPart, null).ToString();

                                    string newImageLink = string.Empty;
                                    int result = -1;
                                    if (this.mForArea)
                                    {
                                        // The third argument is true for single-link properties
                                        // (image and page viewer) and false for content editor
                                        // XML. A result of 0 or more counts as success; a negative
                                        // result leaves the web part untouched.
                                        result = mReplaceUrlForArea.Replace(imageLink, out newImageLink, true);
                                    }
                                    else
                                    {
                                        result = mReplaceUrl.ReplaceContentUrl(imageLink, out newImageLink, true);
                                    }
                                    if (result >= 0)
                                    {
                                        // In a test run nothing is saved, but the comparison below
                                        // still marks the page, so the report lists pages that
                                        // would change.
                                        if (!this.mIsTestRun)
                                        {
                                            imageLinkProperty.SetValue(webPart, newImageLink, null);
                                            webPartManager.SaveChanges(webPart);
                                        }
                                        // Ordinal and case-insensitive: a change in letter case
                                        // only is saved, but the page is not counted as edited.
                                        if (!String.Equals(imageLink, newImageLink, StringComparison.OrdinalIgnoreCase))
                                        {
                                            isEdited = true;
                                        }
                                    }
                                }
                            }
                            else if (IsContentEditorWP(webpartTypeId))
                            {
                                PropertyInfo contentProperty = webPart.GetType().GetProperty("Content", flags);

                                if (contentProperty != null)
                                {
                                    // Content holds an XmlElement; its OuterXml is what the
                                    // replacer rewrites, and the result must parse back as XML.
                                    object objContent = contentProperty.GetValue(webPart, null);

                                    if (objContent != null)
                                    {
                                        XmlElement content = (XmlElement)objContent;

                                        string newContentLink = string.Empty;

                                        int result = -1;
                                        if (this.mForArea)
                                        {
                                            result = mReplaceUrlForArea.Replace(content.OuterXml, out newContentLink, false);
                                        }
                                        else
                                        {
                                            result = mReplaceUrl.ReplaceContentUrl(content.OuterXml, out newContentLink, false);
                                        }

                                        if (result >= 0)
                                        {
                                            // A read-only Content property is skipped even when
                                            // the text changed, and the page is not marked edited
                                            // for it.
                                            if (contentProperty.CanWrite)
                                            {
                                                XmlDocument document = new XmlDocument();
                                                try
                                                {
                                                    if (!this.mIsTestRun)
                                                    {
                                                        // If the new text is not well-formed XML, LoadXml
                                                        // throws, the error is reported and this web part is
                                                        // neither saved nor marked edited. In a test run
                                                        // LoadXml is not called, so such text is not
                                                        // detected.
                                                        document.LoadXml(newContentLink);
                                                        XmlElement element = document.DocumentElement;
                                                        contentProperty.SetValue(webPart, element, null);
                                                        webPartManager.SaveChanges(webPart);
                                                    }

                                                    if (!String.Equals(content.OuterXml, newContentLink, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        isEdited = true;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    mWriteErrorReport(ex.ToString());
                                                }
                                                finally
                                                {
                                                    // Clears the temporary document whether or not
                                                    // loading succeeded.
                                                    document.RemoveAll();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (IsPageViewWP(webpartTypeId))
                            {
                                PropertyInfo contentLinkProperty = webPart.GetType().GetProperty("ContentLink", flags);

                                if (contentLinkProperty != null)
                                {
                                    string contentLink = contentLinkProperty.GetValue(webPart, null).ToString();

                                    string newContentLink = string.Empty;
                                    int result = -1;
                                    if (this.mForArea)
                                    {
                                        result = mReplaceUrlForArea.Replace(contentLink, out newContentLink, true);
                                    }
                                    else
                                    {
                                        result = mReplaceUrl.ReplaceContentUrl(contentLink, out newContentLink, true);
                                    }
                                    if (result >= 0)
                                    {
                                        if (!this.mIsTestRun)
                                        {
                                            contentLinkProperty.SetValue(webPart, newContentLink, null);
                                            webPartManager.SaveChanges(webPart);
                                        }
                                        if (!String.Equals(contentLink, newContentLink, StringComparison.OrdinalIgnoreCase))
                                        {
                                            isEdited = true;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An error in one web part is reported, and the loop goes on with the
                            // next.
                            mWriteErrorReport(ex.ToString());                   
                        }
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                // Page-level failures name the web and page URL in the report, count the page as
                // failed and rethrow. mProgressCount was already raised, so the caller does not
                // count the page again.
                mWriteErrorReport("(" + mWebpartWeb.Url + "/" + page.Url + ")" + ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Error);
                mLog.WriteEntry("Exception:" + ex.StackTrace, EventLogEntryType.Error);
                mFailedWebpartPageCount++;
                throw;
            }
            finally
            {
                if (webPartManager != null)
                {
                    // The manager's Web is disposed together with the manager.
                    webPartManager.Web.Dispose();
                    webPartManager.Dispose();
                }

                // Restores every setting recorded in version and saves the list; an exception from
                // this Update is not caught here.
                if (version > 0)
                {
                    if ((version & 1) == 1)
                    {
                        parentList.ForceCheckout = true;
                    }
                    if ((version & 2) == 2)
                    {
                        parentList.EnableVersioning = true;
                    }
                    if ((version & 4) == 4)
                    {
                        parentList.EnableMinorVersions = true;
                    }

                    try
                    {
                        parentList.Update();
                    }
                    finally
                    {
                        version = 0;
                    }
                }
                // Only pages where at least one web part's text changed are reported and counted,
                // in test runs too.
                if (isEdited)
                {
                    mWriteReport("ID:" + mCurrentPageId + "\r\nWeb Part Page:" + mWebpartWeb.Url + "/" + page.Url);
                    mWriteReport("----------------------------------------------\r\n");
                    this.mChangedPageCount++;
                }
            }
        }

        /// <summary>
        /// Counting pass over all site collections; mWebpartPageCount grows across sites because
        /// GetWebpartPageCountInSite adds with +=. Each site gets its own connection and web list
        /// and is disposed after counting.
        /// </summary>
        private void GetWebpartPageCountInWebApplication()
        {
            try
            {
                foreach (SPSite site in mWebpartWebApp.Sites)
                {
                    try
                    {
                        mWebpartSite = site;
                        GetDBConnection();
                        GetAllWebs(true);
                        GetWebpartPageCountInSite();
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
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// For each web in mDataSet, adds the counts of the same two page sets
        /// ReplaceWebpartPageInSite later selects, so the progress step fits the pages actually
        /// visited.
        /// </summary>
        private void GetWebpartPageCountInSite()
        {
            string strSQLCommand = string.Empty;
            string strDirName = string.Empty;

            try
            {
                foreach (DataTable dataTable in mDataSet.Tables)
                {
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        if (string.IsNullOrEmpty(dataRow[1].ToString()))
                        {
                            strDirName = "_catalogs/%";
                        }
                        else
                        {
                            strDirName = dataRow[1].ToString() + "/_catalogs/%";
                        }

                        mWebpartSqlCommand.Parameters.Clear();
                        mWebpartSqlCommand.Parameters.AddWithValue("@siteid", mWebpartSite.ID);
                        mWebpartSqlCommand.Parameters.AddWithValue("@webid", (Guid)dataRow[0]);
                        mWebpartSqlCommand.Parameters.AddWithValue("@dirname", strDirName);

                        strSQLCommand = @"select count(id) 
                                              from alldocs doc
                                                  inner join alllists list on doc.listid=list.tp_id and list.tp_basetype=1
                                                  where doc.siteid=@siteid and doc.webid=@webid and doc.type=0 and doc.doclibrowid is not null and dirname not like @dirname 
                                                   and doc.leafname like '%.aspx' and doc.deletetransactionid=0x";
                        mWebpartSqlCommand.CommandText = strSQLCommand;
                        // count(id) returns an int, and it returns 0, not NULL, when no rows
                        // match, so the cast holds.
                        mWebpartPageCount += (int)mWebpartSqlCommand.ExecuteScalar();
                        
                        strSQLCommand = @"select count(id) from alldocs where siteid=@siteid and webid=@webid and listid is null and leafname like '%.aspx' and deletetransactionid=0x";
                        mWebpartSqlCommand.CommandText = strSQLCommand;
                        mWebpartPageCount += (int)mWebpartSqlCommand.ExecuteScalar();
                    }
                }                
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Follows the same split as ReplaceWebpartPageInSubSite: a root web is counted alone,
        /// other webs add up the counts of every row loaded by GetAllWebs(false).
        /// </summary>
        private void GetWebpartPageCountInSubSite()
        {
            string strSQLCommand = string.Empty;
            string strDirName = string.Empty;

            try
            {
                if (mWebpartWeb.IsRootWeb)
                {
                    strDirName = mWebpartWeb.ServerRelativeUrl + "/_catalogs/%";
                    strDirName = strDirName.Substring(1);


                    mWebpartSqlCommand.Parameters.Clear();
                    mWebpartSqlCommand.Parameters.AddWithValue("@siteid", mWebpartSite.ID);
                    mWebpartSqlCommand.Parameters.AddWithValue("@webid", mWebpartWeb.ID);
                    mWebpartSqlCommand.Parameters.AddWithValue("@dirname", strDirName);

                    strSQLCommand = @"select count(id) from alldocs doc 
                                              inner join alllists list on doc.listid=list.tp_id and list.tp_basetype=1 
                                              where doc.siteid=@siteid and doc.webid=@webid and doc.type=0 and doc.doclibrowid is not null and dirname not like @dirname and doc.leafname like '%.aspx' and doc.deletetransactionid=0x";

                    mWebpartSqlCommand.CommandText = strSQLCommand;
                    // Assigning with = starts the total afresh, discarding anything counted
                    // earlier on this instance.
                    mWebpartPageCount = (int)mWebpartSqlCommand.ExecuteScalar();

                    strSQLCommand = @"select count(id) from alldocs where siteid=@siteid and webid=@webid and listid is null and leafname like '%.aspx' and deletetransactionid=0x";
                    mWebpartSqlCommand.CommandText = strSQLCommand;
                    mWebpartPageCount += (int)mWebpartSqlCommand.ExecuteScalar();                    
                }
                else
                {
                    foreach (DataTable dataTable in mDataSet.Tables)
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            if (string.IsNullOrEmpty(dataRow[1].ToString()))
                            {
                                strDirName = "_catalogs/%";
                            }
                            else
                            {
                                strDirName = dataRow[1].ToString() + "/_catalogs/%";
                            }

                            mWebpartSqlCommand.Parameters.Clear();
                            mWebpartSqlCommand.Parameters.AddWithValue("@siteid", mWebpartSite.ID);
                            mWebpartSqlCommand.Parameters.AddWithValue("@webid", (Guid)dataRow[0]);
                            mWebpartSqlCommand.Parameters.AddWithValue("@dirname", strDirName);

                            strSQLCommand = @"select count(id) from alldocs doc 
                                              inner join alllists list on doc.listid=list.tp_id and list.tp_basetype=1 
                                              where doc.siteid=@siteid and doc.webid=@webid and doc.type=0 and doc.doclibrowid is not null and dirname not like @dirname and doc.leafname like '%.aspx' and doc.deletetransactionid=0x";

                            mWebpartSqlCommand.CommandText = strSQLCommand;
                            mWebpartPageCount += (int)mWebpartSqlCommand.ExecuteScalar();

                            strSQLCommand = @"select count(id) from alldocs where siteid=@siteid and webid=@webid and listid is null and leafname like '%.aspx' and deletetransactionid=0x";
                            mWebpartSqlCommand.CommandText = strSQLCommand;
                            mWebpartPageCount += (int)mWebpartSqlCommand.ExecuteScalar();                            
                        }
                    }  
                }
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Counts the pages ReplaceWebpartPageInList will select and replaces any earlier total.
        /// </summary>
        private void GetWebpartPageCountInList()
        {
            string strSQLCommand = string.Empty;
            
            try
            {
                mWebpartSqlCommand.Parameters.Clear();
                strSQLCommand = @"select count(id) from alldocs where siteid=@siteid and leafname like '%.aspx' 
                                   and listid=@listid and type=0 and deletetransactionid=0x and doclibrowid is not null";

                mWebpartSqlCommand.Parameters.AddWithValue("@siteid", mWebpartSite.ID);
                mWebpartSqlCommand.Parameters.AddWithValue("@listid", mWebpartList.ID);
                mWebpartSqlCommand.CommandText = strSQLCommand;
                mWebpartPageCount = (int)mWebpartSqlCommand.ExecuteScalar();
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Loads (id, fullurl) rows of the webs table into a new mDataSet through the shared
        /// command, so GetDBConnection must have run first. True selects every web in the site
        /// collection; false selects mWebpartWeb and every web whose fullurl lies below it, which
        /// needs mWebpartWeb set first.
        /// </summary>
        public void GetAllWebs(bool isSiteOrWebAppLevel)
        {
            string strSQLCommand = string.Empty;

            try
            {
                mWebpartSqlCommand.Parameters.Clear();
                if (isSiteOrWebAppLevel)
                {
                    strSQLCommand = "select id,fullurl from webs where siteid=@siteid";
                }
                else
                {
                    strSQLCommand = "select id,fullurl from webs where siteid=@siteid and (fullurl=@web or fullurl like @url)";
                    // Drops the leading slash, so "/sites/hr" matches fullurl "sites/hr" and every
                    // fullurl that starts with "sites/hr/".
                    mWebpartSqlCommand.Parameters.AddWithValue("@web", mWebpartWeb.ServerRelativeUrl.Substring(1));
                    mWebpartSqlCommand.Parameters.AddWithValue("@url", mWebpartWeb.ServerRelativeUrl.Substring(1) + "/%");
                }
                mWebpartSqlCommand.Parameters.AddWithValue("@siteid", mWebpartSite.ID);
                mWebpartSqlCommand.CommandText = strSQLCommand;
                mWebpartDataAdapter = new SqlDataAdapter();
                mWebpartDataAdapter.SelectCommand = mWebpartSqlCommand;
                mDataSet = new DataSet();
                // Fill adds the rows as one table; the callers' loops still walk every table in
                // the DataSet.
                mWebpartDataAdapter.Fill(mDataSet);
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message,EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Disposes any previous command and connection, then opens a new connection with the
        /// site's content database connection string and binds a fresh command to it. All queries
        /// that follow depend on this having run for the current mWebpartSite.
        /// </summary>
        private void GetDBConnection()
        {
            string strConn = string.Empty;
            try
            {
                if (mWebpartSqlCommand != null)
                {
                    mWebpartSqlCommand.Dispose();
                }
                if (mWebpartSqlConnection != null)
                {
                    mWebpartSqlConnection.Dispose();
                }
                SPDatabase sd = mWebpartSite.ContentDatabase;
                strConn = sd.DatabaseConnectionString;
                mWebpartSqlConnection = new SqlConnection(strConn);
                mWebpartSqlConnection.Open();
                mWebpartSqlCommand = new SqlCommand();
                mWebpartSqlCommand.Connection = mWebpartSqlConnection;
            }
            catch (Exception ex)
            {
                mWriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Trims display paths to at most 78 characters: a 100-character path becomes '...'
        /// followed by its last 75 characters.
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
        /// Sets the points one page adds: this phase's share of the run divided by the page count.
        /// Check types 1 to 4 give shares of 100, 50, 33.3 and 25 points; example: type 2 with 200
        /// pages gives 0.5 / 200 * 100 = 0.25 points per page. Any other type leaves the step
        /// unchanged, and callers only reach this with a nonzero count.
        /// </summary>
        private void GetProgressLength()
        {
            if (mCheckType == 1)
            {
                mProgressLengthWebpart = (1 / (double)mWebpartPageCount) * 100;
            }
            else if (mCheckType == 2)
            {
                mProgressLengthWebpart = (0.5 / (double)mWebpartPageCount) * 100;
            }
            else if (mCheckType == 3)
            {
                mProgressLengthWebpart = (1.0 / 3 / (double)mWebpartPageCount) * 100;
            }
            else if (mCheckType == 4)
            {
                mProgressLengthWebpart = (0.25 / (double)mWebpartPageCount) * 100;
            }
        }

        /// <summary>
        /// Turns mProgressCount into an overall percentage: a fixed offset chosen by the three
        /// option flags plus the count times the per-page step, rounded by adding 0.5 before
        /// truncating. An empty showName sends the phase's end value instead. Example: offset 33,
        /// step 0.25 and 42 pages done gives 33 + (int)(10.5 + 0.5) = 44.
        /// </summary>
        private void PercentProgress(string showName)
        {
            int nowPercent = 0;
            bool isDo = false;
            if (string.IsNullOrEmpty(showName))
            {
                isDo = true;
            }
            if (mIsReplaceItemsChecked)
            {
                if (mIsReplaceArticlePageChecked)
                {
                    if (mIsReplaceFileType > -1)
                    {
                        if (isDo)
                        {
                            // With the items and article options set and a file type above -1,
                            // this phase runs from 20 and ends at 40.
                            nowPercent = 40;
                        }
                        else
                        {
                            nowPercent = 20 + (int)(mProgressCount * this.mProgressLengthWebpart + 0.5);
                        }
                    }
                    else
                    {
                        if (isDo)
                        {
                            // With items and article options set but no file type, this phase runs
                            // from 33 and ends at 66.
                            nowPercent = 66;
                        }
                        else
                        {
                            nowPercent = 33 + (int)(mProgressCount * this.mProgressLengthWebpart + 0.5);
                        }
                    }
                }
                else
                {
                    // With items set and articles not, the range is 33 to 66 with a file type, and
                    // 50 to 100 without one.
                    if (mIsReplaceFileType > -1)
                    {
                        if (isDo)
                        {
                            nowPercent = 66;
                        }
                        else
                        {
                            nowPercent = 33 + (int)(mProgressCount * this.mProgressLengthWebpart + 0.5);
                        }
                    }
                    else
                    {
                        if (isDo)
                        {
                            nowPercent = 100;
                        }
                        else
                        {
                            nowPercent = 50 + (int)(mProgressCount * this.mProgressLengthWebpart + 0.5);
                        }
                    }
                }
            }
            else
            {
                // Without the items option, a finished phase reports these end values, and a
                // running one starts from 0.
                if (isDo)
                {
                    if (mIsReplaceArticlePageChecked)
                    {
                        if (mIsReplaceFileType > -1)
                        {
                            nowPercent = 33;
                        }
                        else
                        {
                            nowPercent = 50;
                        }
                    }
                    else
                    {
                        if (mIsReplaceFileType > -1)
                        {
                            nowPercent = 50;
                        }
                        else
                        {
                            nowPercent = 100;
                        }
                    }
                }
                else
                {
                    nowPercent = (int)(mProgressCount * this.mProgressLengthWebpart + 0.5);
                }
            }
            // Passes the percentage together with the trimmed page path; an empty path marks the
            // end of the phase.
            mPercentProgress(nowPercent, showName);
        }

        /// <summary>
        /// Total from the count queries of the last Process call, read after it returns.
        /// </summary>
        public int WebpartPageCount()
        {
            return mWebpartPageCount;
        }

        /// <summary>
        /// Pages with at least one changed web part; in a test run, pages that would change.
        /// </summary>
        public int ChangedPageCount()
        {
            return mChangedPageCount;
        }

        /// <summary>
        /// Pages whose processing threw, counted either in ReplaceUrlInWebpart's catch or in
        /// ReplaceWebpartPage's.
        /// </summary>
        public int FailedWebpartPageCount()
        {
            return mFailedWebpartPageCount;
        }
        #endregion
	}
}
