using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Text;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Utilities;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;

using System.Diagnostics;

namespace RalmeNo.RelpaceUrl2007
{
    partial class ReplaceFilesUrl
    {
        static EventLog mLog = new EventLog("Ralmeno", ".", "ReplaceUrl");

        /// <summary>
        /// Database connection.
        /// </summary>
        private SqlConnection mFileSqlConnection;
        private SqlDataReader mFileDataReader;
        private SqlCommand mFileSqlCommand;
        private FileStream mFStream;
        private BinaryReader mBReader;
        private SqlTransaction mTrans;
        private SPWebApplication mFileWebApp;
        private SPSite mFileSite;
        private string mWordFileName = string.Empty;
        private string mExcelFileName = string.Empty;
        private string mTxtFileName = string.Empty; 
        private SPWeb mFileWeb;
        private SPList mFileList;
        private Microsoft.Office.Interop.Excel.Application xApp;
        private Microsoft.Office.Interop.Word.Application wp;
        private int mFilesCount;
        private int mChangedFilesCount;
        private int mFailedFilesCount;
        private string mTempFilePath;
        private long mDataTime;
        private int mProgressCount;
        private int mIntSetBlock = 1024 * 10;
        private int mIdCount;
        private double mProgressLengthFiles;
        private bool mIsReplaceItemsChecked;
        private bool mIsReplaceWebpartChecked;
        private bool mIsReplaceArticlePageChecked;
        private string mSubsiteDirname = string.Empty;
        private int mCheckType;
        private bool mIsTestRun;
        private bool mForArea;
        private PercentProgressDelegate mPercentProgress;
        private WriteReportDelegate mWriteReport;
        private WriteErrorReportDelegate mWriteErrorReport;
        private ReplaceUrl mReplaceUrl;
        private ReplaceUrlForArea mReplaceUrlForArea;
        private string mTempUrl = string.Empty;
        private int mReplaceFileType = -1;
        private int mCurrentFileCount = 1;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReplaceFilesUrl(PercentProgressDelegate del, WriteReportDelegate writeReport, 
            WriteErrorReportDelegate writeErrorReport, bool isReplaceItemsChecked, bool isReplaceWebpartChecked,
            bool isReplaceArticlePageChecked, int isReplaceFileType, ReplaceUrlForArea replaceUrlForArea, string tempFilePath, 
            int checkType, bool isTestRun)
        {
            mForArea = true;
            mPercentProgress = del;
            mWriteReport = writeReport;
            mWriteErrorReport = writeErrorReport;
            mIsReplaceItemsChecked = isReplaceItemsChecked;
            mIsReplaceWebpartChecked = isReplaceWebpartChecked;
            mIsReplaceArticlePageChecked = isReplaceArticlePageChecked;
            mReplaceFileType = isReplaceFileType;
            mReplaceUrlForArea = replaceUrlForArea;
            mCheckType = checkType;
            mIsTestRun = isTestRun;
            mTempFilePath = tempFilePath;

            if (mReplaceFileType != 2)
            {
                GetWordApplication();
            }
            if (mReplaceFileType != 1)
            {
                xApp = new Microsoft.Office.Interop.Excel.Application();
                xApp.Visible = false;
            }

            mFilesCount = 0;
            mFailedFilesCount = 0;

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReplaceFilesUrl(PercentProgressDelegate del, WriteReportDelegate writeReport,
            WriteErrorReportDelegate writeErrorReport, bool isReplaceItemsChecked, bool isReplaceWebpartChecked, 
            bool isReplaceArticlePageChecked, int isReplaceFileType, ReplaceUrl replaceUrl, 
            string tempFilePath, int checkType, bool isTestRun)
        {
            mForArea = false;
            mPercentProgress = del;
            mWriteReport = writeReport;
            mWriteErrorReport = writeErrorReport;
            mIsReplaceItemsChecked = isReplaceItemsChecked;
            mIsReplaceWebpartChecked = isReplaceWebpartChecked;
            mIsReplaceArticlePageChecked = isReplaceArticlePageChecked;
            mReplaceFileType = isReplaceFileType;
            mReplaceUrl = replaceUrl;
            mCheckType = checkType;
            mIsTestRun = isTestRun;
            mTempFilePath = tempFilePath;

            if (mReplaceFileType != 2)
            {
                GetWordApplication();
            }
            if (mReplaceFileType != 1)
            {
                xApp = new Microsoft.Office.Interop.Excel.Application();
                xApp.Visible = false;
            }
            mFilesCount = 0;
            mFailedFilesCount = 0;
        }
   
        /// <summary>
        /// Process web application files.
        /// </summary>
        public void ProcessWebApplicationFiles(SPWebApplication webApp)
        {
            mFileWebApp = webApp;

            try
            {
                GetWebApplicationCount();

                if (mFilesCount != 0)
                {
                    GetProgressLength();

                    foreach (SPSite site in webApp.Sites)
                    {
                        try
                        {
                            mWriteReport("Site:" + site.Url + "\r\n");

                            mFileSite = site;

                            GetHostHeader();
                            GetDBConnection();
                            GetSiteFiles();
                            ProcessFiles();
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
                else
                {
                    PercentProgress(string.Empty, string.Empty);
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
        /// Process site files.
        /// </summary>
        public void ProcessSiteFiles(SPSite site)
        {
            try
            {
                mFileSite = site;
                GetHostHeader();
                GetDBConnection();
                GetSiteFilesCount();

                if (mFilesCount != 0)
                {
                    GetProgressLength();
                    GetSiteFiles();
                    ProcessFiles();
                }
                else
                {
                    PercentProgress(string.Empty, string.Empty);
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
                if (mFileDataReader != null)
                {
                    mFileDataReader.Dispose();
                }
                if (mFileSqlCommand != null)
                {
                    mFileSqlCommand.Dispose();
                }
                if (mFileSqlConnection != null)
                {
                    mFileSqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Get hostheader.
        /// </summary>
        private void GetHostHeader()
        {
            try
            {
                mTempUrl = mFileSite.Url.Substring(0, mFileSite.Url.Length - mFileSite.ServerRelativeUrl.Length + 1);
                if (!mTempUrl.EndsWith(@"/"))
                {
                    mTempUrl += @"/";
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Process subsite files.
        /// </summary>
        public void ProcessSubSiteFiles(SPSite site, SPWeb web, string subSiteDirName)
        {
            try
            {
                mFileSite = site;
                mFileWeb = web;
                GetHostHeader();
                mSubsiteDirname = subSiteDirName;
                GetDBConnection();
                GetSubSiteCount();

                if (mFilesCount != 0)
                {
                    GetProgressLength();
                    GetSubSiteFiles(subSiteDirName);
                    ProcessFiles();
                }
                else
                {
                    PercentProgress(string.Empty, string.Empty);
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
                if (mFileDataReader != null)
                {
                    mFileDataReader.Dispose();
                }
                if (mFileSqlCommand != null)
                {
                    mFileSqlCommand.Dispose();
                }
                if (mFileSqlConnection != null)
                {
                    mFileSqlConnection.Dispose();
                }
            }

        }

        /// <summary>
        ///  Process list files.
        /// </summary>
        public void ProcessListFiles(SPSite site, SPList list)
        {
            try
            {
                mFileSite = site;
                mFileList = list;
                GetHostHeader();
                GetDBConnection();
                GetListFilesCount();

                if (mFilesCount != 0)
                {
                    GetProgressLength();
                    GetListFiles();
                    ProcessFiles();
                }
                else
                {
                    PercentProgress(string.Empty, string.Empty);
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
                if (mFileDataReader != null)
                {
                    mFileDataReader.Dispose();
                }
                if (mFileSqlCommand != null)
                {
                    mFileSqlCommand.Dispose();
                }
                if (mFileSqlConnection != null)
                {
                    mFileSqlConnection.Dispose();
                }
            }
        }
 
        /// <summary>
        ///  Process files.
        /// </summary>
        private void ProcessFiles()
        {
            SqlConnection readerConnection = mFileSqlConnection;
            try
            {
                if (mFileDataReader != null)
                {
                    while (mFileDataReader.Read())
                    {
                        Guid fileID = mFileDataReader.GetGuid(0);
                        string fileName = mFileDataReader.GetString(1);
                        string dirName = mFileDataReader.GetString(2);
                        ReplaceFiles(fileID, fileName, dirName);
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
                if (mFileDataReader != null)
                {
                    mFileDataReader.Dispose();
                }
                if (readerConnection != null)
                {
                    readerConnection.Dispose();
                }
            }
        }

        /// <summary>
        ///  Get all files of site.
        /// </summary>
        private void GetSiteFiles()
        {
            string commandText = string.Empty;
            try
            {
                mFileSqlCommand.Parameters.Clear();
                commandText =
                    "select id ,leafname,dirname from alldocs where siteid=@site_id and type=0 " +
                    " and (" + BuildQueryString(mReplaceFileType) + ") and deleteTransactionId=0x " +
                    "and (dirname not like '%/Forms%' or doclibrowid is not null) and hasstream=1";


                mFileSqlCommand.Parameters.AddWithValue("@site_id", mFileSite.ID);
                mFileSqlCommand.CommandText = commandText;
                mFileDataReader = mFileSqlCommand.ExecuteReader();

            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());
                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace);
            }
        }

        /// <summary>
        /// Get all files of subsite.
        /// </summary>
        private void GetSubSiteFiles(string subSiteDirName)
        {
            string commandText = string.Empty;
            try
            {
                mFileSqlCommand.Parameters.Clear();

                if (mFileWeb.IsRootWeb)
                {
                    commandText =
                        "select id,leafname,dirname from alldocs where siteid=@site_id and webid=@web_id" +
                        " and (" + BuildQueryString(mReplaceFileType) + ") and deleteTransactionId=0x" +
                        " and (dirname not like '%/Forms%' or doclibrowid is not null) and hasstream=1";

                    mFileSqlCommand.Parameters.AddWithValue("@web_id", mFileWeb.ID);

                }
                else
                {
                    commandText =
                        "select id,leafname,dirname from alldocs where siteid=@site_id and dirname like @dirname" +
                        " and (" + BuildQueryString(mReplaceFileType) + ") and deleteTransactionId=0x " +
                        "and (dirname not like '%/Forms%' or doclibrowid is not null) and hasstream=1";

                    mFileSqlCommand.Parameters.AddWithValue("@dirname", subSiteDirName + "%");
                }

                mFileSqlCommand.Parameters.AddWithValue("@site_id", mFileSite.ID);
                mFileSqlCommand.CommandText = commandText;
                mFileDataReader = mFileSqlCommand.ExecuteReader();

            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());
                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace); 
            }
        }

        /// <summary>
        /// Get all files of list.
        /// </summary>
        private void GetListFiles()
        {
            string commandText = string.Empty;
            try
            {
                mFileSqlCommand.Parameters.Clear();

                commandText =
                    "select id ,leafname,dirname from alldocs where  siteid=@site_id and listid=@list_id" +
                    " and type=0 and (" + BuildQueryString(mReplaceFileType) + ") and deleteTransactionId=0x" +
                    " and (dirname not like '%/Forms%' or doclibrowid is not null) and hasstream=1";


                mFileSqlCommand.Parameters.AddWithValue("@site_id", mFileSite.ID);
                mFileSqlCommand.Parameters.AddWithValue("@list_id", mFileList.ID);
                mFileSqlCommand.CommandText = commandText;
                mFileDataReader = mFileSqlCommand.ExecuteReader();

            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());
                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace); 
            }
        }

        private void GetWebApplicationCount()
        {
            try
            {
                foreach (SPSite site in mFileWebApp.Sites)
                {
                    try
                    {
                        mFileSite = site;

                        GetDBConnection();
                        GetSiteFilesCount();
                    }
                    finally
                    {
                        if (mFileSqlConnection != null)
                        {
                            mFileSqlConnection.Dispose();
                        }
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
        /// Files count of site .
        /// </summary>
        private void GetSiteFilesCount()
        {
            string commandText = string.Empty;
            try
            {
                mFileSqlCommand.Parameters.Clear();

                commandText =
                    "select count(id) from alldocs where siteid=@site_id and type=0 and (" + BuildQueryString(mReplaceFileType) + ") " +
                    "and deleteTransactionId=0x and (dirname not like '%/Forms%' or doclibrowid is not null) and hasstream=1";


                mFileSqlCommand.Parameters.AddWithValue("@site_id", mFileSite.ID);
                mFileSqlCommand.CommandText = commandText;

                mFilesCount += (int)mFileSqlCommand.ExecuteScalar();

            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());
                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace); 
            }


        }

        /// <summary>
        /// Files count of subsite.
        /// </summary>
        private void GetSubSiteCount()
        { 
            string commandText = string.Empty;
            try
            {
                mFileSqlCommand.Parameters.Clear();
                if (mFileWeb.IsRootWeb)
                {
                    commandText =
                        "select count(id) from alldocs where siteid=@site_id and webid=@web_id and (" + BuildQueryString(mReplaceFileType) + ")" +
                        " and deleteTransactionId=0x and (dirname not like '%/Forms%' or doclibrowid is not null) and hasstream=1";

                    mFileSqlCommand.Parameters.AddWithValue("@web_id", mFileWeb.ID);


                }
                else
                {
                    commandText =
                        "select count(id) from alldocs where siteid=@site_id and dirname like @dirname and (" +
                        BuildQueryString(mReplaceFileType) + ") " +
                        "and deleteTransactionId=0x and (dirname not like '%/Forms%' or doclibrowid is not null) and hasstream=1";

                    mFileSqlCommand.Parameters.AddWithValue("@dirname", mSubsiteDirname + "%");
                }

                mFileSqlCommand.Parameters.AddWithValue("@site_id", mFileSite.ID);


                mFileSqlCommand.CommandText = commandText;
                mFilesCount = (int)mFileSqlCommand.ExecuteScalar();
            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());
                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace); 
            }
        }

        /// <summary>
        /// Files count of list.
        /// </summary>
        private void GetListFilesCount()
        {
            string commandText = string.Empty;
            try
            {
                mFileSqlCommand.Parameters.Clear();
                commandText =
                    "select count(id) from alldocs where siteid=@site_id and listid=@list_id and type=0" +
                    " and (" + BuildQueryString(mReplaceFileType) + ") and deleteTransactionId=0x" +
                    " and (dirname not like '%/Forms%' or doclibrowid is not null) and hasstream=1";

                mFileSqlCommand.Parameters.AddWithValue("@site_id", mFileSite.ID);
                mFileSqlCommand.Parameters.AddWithValue("@list_id", mFileList.ID);

                mFileSqlCommand.CommandText = commandText;
                mFilesCount = (int)mFileSqlCommand.ExecuteScalar();

            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());
                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace); 
            }

        }

        /// <summary>
        /// Replace files and Write to database.
        /// </summary>
        private void ReplaceFiles(Guid fileid, string filename, string dirname)
        {
            try
            {
                int officefiletype = OfficeType(filename);

                if (officefiletype == 0)
                {
                    GetTempFileName(officefiletype, filename);
                    mFStream = new FileStream(mWordFileName, FileMode.OpenOrCreate);
                }
                else if (officefiletype == 1)
                {
                    GetTempFileName(officefiletype, filename);
                    mFStream = new FileStream(mExcelFileName, FileMode.OpenOrCreate);
                }

                if (officefiletype > -1)
                {
                    if (ReadFromDatabase(fileid, filename, dirname))
                    {
                        if (officefiletype == 0)
                        {
                            if (ReplaceWord(filename, dirname))
                            {
                                if (!mIsTestRun)
                                {
                                    WriteToDatabase(fileid, filename, dirname);
                                }
                            }
                        }
                        else if (officefiletype == 1)
                        {
                            if (ReplaceExcel(filename, dirname))
                            {
                                if (!mIsTestRun)
                                {
                                    WriteToDatabase(fileid, filename, dirname);
                                }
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
                if (mFStream != null)
                {
                    mFStream.Dispose();
                }

                if (File.Exists(mWordFileName))
                {
                    File.Delete(mWordFileName);
                }
                else if (File.Exists(mExcelFileName))
                {
                    File.Delete(mExcelFileName);
                }
                else if (File.Exists(mTxtFileName))
                {
                    File.Delete(mTxtFileName);
                }
            }
        }

        /// <summary>
        /// Read binary data from database and save as a file.
        /// </summary>
        private bool ReadFromDatabase(Guid fileid, string filename, string dirname)
        {
            mProgressCount++;

            PercentProgress(dirname, filename);

            int intSetBlock = mIntSetBlock;
            int intQutient = 0;
       
            byte[] outByte = null;

            string commandText = "select count(id) from alldocstreams  where id=@file_id and content is not null";

            GetDBConnection();
            mFileSqlCommand.CommandText = commandText;
            mFileSqlCommand.Parameters.AddWithValue("@file_id", fileid);
            mIdCount = (int)mFileSqlCommand.ExecuteScalar();
            mFileSqlCommand.Dispose();
            mFileSqlConnection.Dispose();

            if (mIdCount == 0)
            {
                return false;
            }

            GetDBConnection();
            mFileSqlCommand.Parameters.Clear();

            try
            {
                string commandText1 =
                    "select size from alldocstreams where id = @file_id";

                string commandText2 =
                    "select content from alldocstreams where id= @file_id";

                mFileSqlCommand.CommandText = commandText1;
                mFileSqlCommand.Parameters.AddWithValue("@file_id", fileid);

                //Size of  the recond.
                int contentSize = (int)mFileSqlCommand.ExecuteScalar();

                if (contentSize == 0)
                {
                    return false;
                }

                intQutient = contentSize / intSetBlock;

                if (intQutient == 0)
                {
                    mFileSqlCommand.CommandText = commandText2;
                    outByte = new byte[contentSize];
                    outByte = mFileSqlCommand.ExecuteScalar() as byte[];

                    if (outByte == null)
                    {
                        return false;
                    }

                    mFStream.Write(outByte, 0, contentSize);
                    return true;
                }
                int i = 0;
                
                outByte = new byte[intSetBlock];
           
                string readBlock = 
                    "declare @content varbinary(16) ";
                       readBlock += "select @content =TEXTPTR(content) from alldocstreams where id = @file_id and deleteTransactionId = 0x";
                       readBlock += "readtext alldocstreams.content @content @start @count HOLDLOCK";



                mFileSqlCommand.Parameters.Add("@start", SqlDbType.Int).Value = 0;
                mFileSqlCommand.Parameters.Add("@count", SqlDbType.Int).Value = intSetBlock;
               

                for(; i < intQutient; i++)
                {
                    mFileSqlCommand.Parameters["@start"].Value = i * intSetBlock;
                    mFileSqlCommand.Parameters["@count"].Value = intSetBlock;

                    mFileSqlCommand.CommandText = readBlock;
                    outByte = mFileSqlCommand.ExecuteScalar() as byte[];

                    if (outByte == null)
                    {
                        return false;
                    }

                    mFStream.Write(outByte, 0, intSetBlock);
                }

                int intRemainder = contentSize % intSetBlock;

                if (intRemainder > 0)
                {
                    outByte = new byte[intRemainder];

                    mFileSqlCommand.Parameters["@start"].Value = intQutient * intSetBlock;
                    mFileSqlCommand.Parameters["@count"].Value = intRemainder;

                    outByte = mFileSqlCommand.ExecuteScalar() as byte[];

                    mFStream.Write(outByte, 0, intRemainder);
                }
                return true;
            }
            catch (Exception exception)
            {
                mWriteErrorReport("(" + dirname + "/" + filename + ")" + exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Error);
                mLog.WriteEntry("Exception:" + exception.StackTrace, EventLogEntryType.Error);
                if (mFStream != null)
                {
                    mFStream.Dispose();
                }
                mFailedFilesCount++;
                return false;
            }
            finally
            {
                if (outByte != null)
                {
                    outByte = null;
                }
                if (mFStream != null)
                {
                    mFStream.Dispose();
                }
                if (mFileSqlCommand != null)
                {
                    mFileSqlCommand.Dispose();
                }
                if (mFileSqlConnection != null)
                {
                    mFileSqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        ///  Replace the excel file hyperlink.
        /// </summary>
        private bool ReplaceExcel(string fileName, string dirName)
        {
            Microsoft.Office.Interop.Excel.Workbook workbook = null;
            string contentURL = string.Empty;
            int iReturn = 0;
            bool isValue = false;

            try
            {
                try
                {
                    int lenHeader = xApp.Windows.Count;
                }
                catch
                {
                    xApp = new Microsoft.Office.Interop.Excel.Application();
                    xApp.Visible = false;
                }

                workbook = xApp.Workbooks._Open(mExcelFileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, 
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                foreach (Microsoft.Office.Interop.Excel.Worksheet xlSheet in workbook.Worksheets)
                {
                    Microsoft.Office.Interop.Excel.Hyperlinks links = xlSheet.Hyperlinks;
                    for (int linkCount = 1; linkCount <= links.Count; linkCount++)
                    {
                        Object item = linkCount;

                        Microsoft.Office.Interop.Excel.Hyperlink link = links[item];

                        //The hyperlink address.
                        if (mForArea)
                        {
                            iReturn = mReplaceUrlForArea.Replace(link.Address, out contentURL, true);
                        }
                        else
                        {
                            iReturn = mReplaceUrl.ReplaceContentUrl(link.Address, out contentURL, true);
                        }
                        if (iReturn >= 0)
                        {
                            if (!string.Equals(link.Address, contentURL, StringComparison.OrdinalIgnoreCase))
                            {
                                isValue = true;
                                link.Address = contentURL;
                            }
                        }

                        //TextToDisplay, when type=0.
                        if (link.Type == 0)
                        {
                            //The text of the hyperlink
                            if (mForArea)
                            {
                                iReturn = mReplaceUrlForArea.Replace(link.TextToDisplay, out contentURL, true);
                            }
                            else
                            {
                                iReturn = mReplaceUrl.ReplaceContentUrl(link.TextToDisplay, out contentURL, true);
                            } 
                            if (iReturn >= 0)
                            {
                                if (!string.Equals(link.TextToDisplay, contentURL, StringComparison.OrdinalIgnoreCase))
                                {
                                    isValue = true;
                                    link.TextToDisplay = contentURL;
                                }
                            }
                        }
                    }
                }
                workbook.Save();
                if (isValue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                try
                {
                    if (workbook != null)
                    {
                        workbook.Close(Missing.Value, mExcelFileName, Missing.Value); 
                        Marshal.ReleaseComObject(workbook);
                        workbook = null;
                    }
                }
                catch
                {
                    workbook = null;
                }

                mWriteErrorReport("(" + mTempUrl + dirName + "/" + fileName + ")" + exception.ToString());
                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Error);
                mLog.WriteEntry("Exception:" + exception.StackTrace, EventLogEntryType.Error);
                mFailedFilesCount++;

                return false;
            }
            finally
            {
                if (workbook != null)
                {
                    workbook.Close(Missing.Value, mExcelFileName, Missing.Value);
                    workbook = null;
                }

                if (isValue)
                {
                    mChangedFilesCount += 1;
                    mWriteReport(
                        "ID:" + mCurrentFileCount + "\r\nFile: " + mTempUrl
                        +dirName + "/" + fileName
                        );
                    mCurrentFileCount += 1;

                    mWriteReport("----------------------------------------------\r\n");
                }
            }

        }

        /// <summary>
        /// Write binary data in the SQL Server file.
        /// </summary>
        private void WriteToDatabase(Guid fileid, string filename, string dirname)
        {
            int intSetBlock = mIntSetBlock;
            int intQutient = 0;
            int numOfIteration = 0;
            int intRemainder = 0;
            int contentSize = 0; 

            string writeBlock;
            string commandText;
            byte[] block = null;

            if (OfficeType(filename) == 0)
            {
                mFStream = new FileStream(mWordFileName, FileMode.Open, FileAccess.Read);
            }
            else if (OfficeType(filename) == 1)
            {
                mFStream = new FileStream(mExcelFileName, FileMode.Open, FileAccess.Read);
            }
            else if (OfficeType(filename) == 2)
            {
                mFStream = new FileStream(mTxtFileName, FileMode.Open, FileAccess.Read);
            }

            mBReader = new BinaryReader(mFStream);
            GetDBConnection();

            mTrans = mFileSqlConnection.BeginTransaction();
            mFileSqlCommand.Transaction = mTrans;
            mFileSqlCommand.Parameters.Clear();
            mFileSqlCommand.Parameters.AddWithValue("@file_id", fileid);

            try
            {
                contentSize = (int)mFStream.Length;
                intQutient = contentSize / intSetBlock;

                if (intQutient == 0)
                {
                    String commandText1 = "update alldocstreams set content=@excelBinary,size=@contentsize where id=@file_id and DeleteTransactionId=0x";
                    block = new byte[contentSize];
                    int file_Length = (int)mFStream.Length;
                    block = mBReader.ReadBytes(file_Length);

                    mFileSqlCommand.Parameters.AddWithValue("@contentsize", file_Length);
                    mFileSqlCommand.Parameters.AddWithValue("@excelBinary", SqlDbType.Binary);
                    mFileSqlCommand.Parameters["@excelBinary"].Value = block;
                    mFileSqlCommand.CommandText = commandText1;
                    mFileSqlCommand.ExecuteNonQuery();
                }
                else
                {
                    block = new byte[intSetBlock];

                    writeBlock = 
                        "declare @content varbinary(16)";
                        writeBlock += "select @content =TEXTPTR(content) from alldocstreams where id = @file_id and deleteTransactionId = 0x";
                        writeBlock += "updatetext alldocstreams.content @content @length @delete @block";

                    block = mBReader.ReadBytes(intSetBlock);

                    mFileSqlCommand.Parameters.Add("@block", SqlDbType.Binary).Value = block;
                    mFileSqlCommand.Parameters.Add("@length", SqlDbType.Int).Value = 0;
                    mFileSqlCommand.Parameters.Add("@delete", SqlDbType.Int).Value = DBNull.Value;
                    mFileSqlCommand.CommandText = writeBlock;
                    mFileSqlCommand.ExecuteNonQuery();
                    mFileSqlCommand.Parameters["@delete"].Value = 0;

                    for (numOfIteration = 1; numOfIteration != intQutient; numOfIteration++)
                    {
                        block = mBReader.ReadBytes(intSetBlock);
                        mFileSqlCommand.Parameters["@block"].Value = block;
                        mFileSqlCommand.Parameters["@length"].Value = numOfIteration * intSetBlock;
                        mFileSqlCommand.CommandText = writeBlock;
                        mFileSqlCommand.ExecuteNonQuery();
                    }

                    intRemainder = contentSize % intSetBlock;

                    //write remainder content
                    if (intRemainder > 0)
                    {
                        block = new byte[intRemainder];
                        block = mBReader.ReadBytes(intRemainder);
                        mFileSqlCommand.Parameters["@block"].Value = block;
                        mFileSqlCommand.Parameters["@length"].Value = intQutient * intSetBlock;

                        mFileSqlCommand.CommandText = writeBlock;
                        mFileSqlCommand.ExecuteNonQuery();

                    }

                    commandText = "update alldocstreams set size=@contentsize where id=@file_id and DeleteTransactionId=0x";
                    int contentTotal = intQutient * intSetBlock + intRemainder;
                    mFileSqlCommand.Parameters.AddWithValue("@contentsize", contentTotal);


                    mFileSqlCommand.CommandText = commandText;
                    mFileSqlCommand.ExecuteNonQuery();


                    //test the size of content
                    string commandText1 =
                        "select size from alldocstreams where id = @file_id and deleteTransactionId=0x";
                    mFileSqlCommand.CommandText = commandText1;
                    contentSize = (int)mFileSqlCommand.ExecuteScalar();

                    if ((intQutient * intSetBlock + intRemainder) != contentSize)
                    {
                        throw new Exception("do not edit the size of the content");
                    }
                }
                mTrans.Commit();
            }
            catch (Exception exception)
            {
                mTrans.Rollback();

                mWriteErrorReport("(" + dirname + "/" + filename + ")" + exception.ToString());

                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Error);
                mLog.WriteEntry("Exception:" + exception.StackTrace, EventLogEntryType.Error);
                mFailedFilesCount++;
            }
            finally
            {
                //Release managed resources
                block = null;

                if (mFStream != null)
                {
                    mFStream.Close();
                    mFStream.Dispose();
                }
                if (mBReader != null)
                {
                    mBReader.Close();
                }
                if (mFileSqlCommand != null)
                {
                    mFileSqlCommand.Dispose();
                }
                if (mFileSqlConnection != null)
                {
                    mFileSqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Percent progress.
        /// </summary>
        private void PercentProgress(string dirname, string filename)
        {
            int percent = 0;

            if (string.IsNullOrEmpty(dirname) && string.IsNullOrEmpty(filename))
            {
                percent = 100;
            }
            else
            {
                if (mIsReplaceItemsChecked)
                {
                    if (mIsReplaceWebpartChecked)
                    {
                        if (mIsReplaceArticlePageChecked)
                        {
                            percent = 80 + (int)(mProgressCount * mProgressLengthFiles + 0.5);
                        }
                        else
                        {
                            percent = 66 + (int)(mProgressCount * mProgressLengthFiles + 0.5);
                        }
                    }
                    else
                    {
                        if (mIsReplaceArticlePageChecked)
                        {
                            percent = 66 + (int)(mProgressCount * mProgressLengthFiles + 0.5);
                        }
                        else
                        {
                            percent = 50 + (int)(mProgressCount * mProgressLengthFiles + 0.5);
                        }
                    }
                }
                else if (mIsReplaceWebpartChecked)
                {
                    if (mIsReplaceArticlePageChecked)
                    {
                        percent = 66 + (int)(mProgressCount * mProgressLengthFiles + 0.5);
                    }
                    else
                    {
                        percent = 50 + (int)(mProgressCount * mProgressLengthFiles + 0.5);
                    }
                }
                else if (mIsReplaceArticlePageChecked)
                {
                    percent = 50 + (int)(mProgressCount * mProgressLengthFiles + 0.5);
                }
                else
                {
                    percent = (int)(mProgressCount * mProgressLengthFiles + 0.5);
                }
            }

            mPercentProgress(percent, ProcessShowName(dirname + ": " + filename));
        }

        /// <summary>
        /// Process the length of show message.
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
        /// Temp file name.
        /// </summary>
        private void GetTempFileName(int officeFileType, string filename)
        {
            try
            {
                mDataTime = DateTime.Now.Ticks;
                filename = filename.ToLowerInvariant();

                if (officeFileType == 0)
                {
                    if (filename.IndexOf("docx") >= 0)
                    {
                        mWordFileName = mTempFilePath + "RalmeNoWord" + mDataTime + ".docx";
                    }
                    else if (filename.IndexOf("doc") >= 0)
                    {
                        mWordFileName = mTempFilePath + "RalmeNoWord" + mDataTime + ".doc";
                    }
                }
                else if (officeFileType == 1)
                {
                    if (filename.IndexOf("xlsx") >= 0)
                    {
                        mExcelFileName = mTempFilePath + "RalmeNoExcel" + mDataTime + ".xlsx";
                    }
                    else if (filename.IndexOf("xls") >= 0)
                    {
                        mExcelFileName = mTempFilePath + "RalmeNoExcel" + mDataTime + ".xls";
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
        /// Judge the Office file type.
        /// </summary>
        private int OfficeType(string filename)
        {
            try
            {
                filename = filename.ToLowerInvariant();
                if (filename.IndexOf(".docx") >= 0 || filename.IndexOf(".doc") >= 0)
                {
                    return 0;
                }
                else if (filename.IndexOf(".xlsx") >= 0 || filename.IndexOf(".xls") >= 0)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Build query.
        /// </summary>
        private string BuildQueryString(int query)
        {
            try
            {
                if (query == 0)
                {
                    return "leafname like '%.docx' or leafname like '%.doc' or leafname like '%.xlsx' or leafname like '%.xls'";
                }
                else if (query == 1)
                {
                    return "leafname like '%.docx' or leafname like '%.doc'";
                }
                else if (query == 2)
                {
                    return "leafname like '%.xlsx' or leafname like '%xls'";
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get Database Connection.
        /// </summary>
        private void GetDBConnection()
        {
            string strConnection = string.Empty;

            try
            {
                strConnection = mFileSite.ContentDatabase.DatabaseConnectionString;
                mFileSqlConnection = new SqlConnection(strConnection);

                mFileSqlConnection.Open();
                mFileSqlCommand = new SqlCommand();
                mFileSqlCommand.Connection = mFileSqlConnection;

            }
            catch (Exception exception)
            {
                mWriteErrorReport(exception.ToString());
                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + exception.StackTrace); 
            }
        }

        /// <summary>
        /// Get progress length.
        /// </summary>
        private void GetProgressLength()
        {
            if (mCheckType == 1)
            {
                mProgressLengthFiles = (double)1 / (double)mFilesCount * 100;
            }

            else if (mCheckType == 2)
            {
                mProgressLengthFiles = (double)0.5 / (double)mFilesCount * 100;
            }
            else if (mCheckType == 3)
            {
                mProgressLengthFiles = (double)1 / 3 / (double)mFilesCount * 100;
            }
            else if (mCheckType == 4)
            {
                mProgressLengthFiles = (double)0.25 / (double)mFilesCount * 100;
            }
        }

        /// <summary>
        /// Return the count of the files of the file type.
        /// </summary>
        public int FilesCount()
        {
            return mFilesCount;
        }

        /// <summary>
        /// Return the count of changed files.
        /// </summary>
        public int ChangedFileCount()
        {
            return mChangedFilesCount;
        }

        /// <summary>
        /// Return the count of failed file.
        /// </summary>
        public int FailedFilesCount()
        {
            return mFailedFilesCount;
        }

        /// <summary>
        /// Recycling resources.
        /// </summary>
        public void RecyclingResources()
        {
            try
            {
                object nullobject = Missing.Value;
                if (wp != null)
                {
                    if (wp.Windows.Count == 0)
                    {
                        wp.Quit(ref nullobject, ref  nullobject, ref nullobject);
                        wp = null;
                    }
                }

                if (xApp != null)
                {
                    xApp.Quit();
                    xApp = null;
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
        /// Get word application. 
        /// </summary>
        private void GetWordApplication()
        {
            try
            {
                wp = (Microsoft.Office.Interop.Word.Application)Marshal.GetActiveObject("Word.Application");
            }
            catch
            {
                wp = new Microsoft.Office.Interop.Word.ApplicationClass();
            }
        }
    }
}
