/*
 * Command-line tool that finds the SharePoint virtual server whose URL starts with a given portal
 * URL, picks the content database that holds area data, and writes area-to-web URL mappings as XML
 * to a given file. Main builds GetAllWebMappingPairs, reads MappingPairs (which runs
 * FindVirtualServer, FindAreaContentDB and GetAreas in that order and writes the file), then calls
 * GetRelatedPortallisting to append portal listing mappings to that same file, then Dispose. One
 * SqlConnection and one SqlCommand are shared across these steps: FindAreaContentDB leaves the
 * connection open on the chosen database and every later query runs on it. Progress and errors go
 * to Logs.txt in the current directory, which the constructor deletes first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Microsoft.Win32;

using System.Data;

using System.Data.SqlClient;

using System.IO;

using System.Xml;

using Microsoft.SharePoint;

using Microsoft.SharePoint.Administration;





namespace GetAreaWebMappingPairs
{
    /// <summary>
    /// 自定义异常（参数异常）
    /// </summary> 
    public class ParameterException : Exception
    {
        /// <summary>
        /// Carries no message; Main uses it only as the signal to print usage text.
        /// </summary>
        public ParameterException()
            : base()
        {
        }
    }

    /// <summary>
    /// Holds the console entry point.
    /// </summary>
    class Test
    {
        //----------------------------------
        //使用方法：
        //GetAreaWebMappingPairs.exe PortalSiteUrl MappingFile
        //例如：
        //GetAreaWebMappingPairs.exe "http://Test:8080" "C:\MappingResult.txt"
        //----------------------------------
        static void Main(string[] args)
        {
            try
            {
                // Fewer than two arguments jumps to the usage handler below; any arguments after
                // the second are ignored.
                if (args.Length < 2)
                {
                    throw new ParameterException();
                }

                string portalSite = args[0];
                string mappingFile = args[1];
                GetAllWebMappingPairs gw = new GetAllWebMappingPairs(portalSite, mappingFile);
                // Reading the property does the real work (server and database lookup, area query,
                // mapping file write); Main does not use the returned table itself.
                Hashtable pairs = gw.MappingPairs;

                // 提取Portal的Listing
                gw.GetRelatedPortallisting(mappingFile);
                // Reached only when the steps above did not throw.
                gw.Dispose();
            }
            catch (ParameterException pe)
            {
                // Every exception other than ParameterException falls through to the general
                // handler, which prints only the message.
                Console.WriteLine("Parameters are incorrect!");

                Console.WriteLine("\nUsage:GetAreaWebMappingPairs.exe PortalSiteUrl MappingFile" +
                    "\nExample:GetAreaWebMappingPairs.exe \"http://Test:8080\" \"C:\\MappingResult.xml\"");
            }
            catch (Exception e)
            {
                Console.WriteLine("Unknown error:" + e.Message);
            }

            Console.WriteLine("");
            Console.WriteLine("Press Enter key to exit...");
            // Blocks for console input so the window stays open after the output.
            Console.Read();
        }
    }




    /// <summary>
    /// 
    /// 获取二进制子区（URL）与网站URL的映射关系
    /// 
    /// </summary>
    class GetAllWebMappingPairs
    {
        #region 私有成员
        /// <summary>
        /// 全局管理对象
        /// </summary>
        private SPGlobalAdmin mGlobalAdmin;
        /// <summary>
        /// 二进制门户网站的URL
        /// </summary>
        private string mPortalSiteUrl;
        /// <summary>
        /// 映射对（以子区URL为Key值，以网站URL为Value值）
        /// </summary>
        private Hashtable mMappingPairs = new Hashtable();
        /// <summary>
        /// 最终输出的映射文件
        /// </summary>
        private string mResultFile;
        /// <summary>
        /// 指定的门户网站的对应的虚拟服务器
        /// </summary>
        private SPVirtualServer mVirtualServer;
        /// <summary>
        /// 后台SQL数据库链接
        /// </summary>
        private SqlConnection mConn;
        /// <summary>
        /// SQL Server数据库命令
        /// </summary>
        private SqlCommand mCmd;
        #endregion


        /// <summary>
        /// 映射对（以子区URL为Key值，以网站URL为Value值）
        /// </summary>
        public Hashtable MappingPairs
        {
            // Builds the table on first read and returns the cached table on later reads.
            get
            {
                try
                {
                    #region 该对象只初始化一次

                    // A non-empty table counts as already built; if the query found no areas the
                    // count stays 0, so the next read repeats the whole lookup and rewrites the
                    // mapping file.
                    if (mMappingPairs.Count > 0)
                    {
                        return mMappingPairs;
                    }

                    #endregion


                    #region 查找虚拟服务器

                    // Must run before FindAreaContentDB, which iterates mVirtualServer's
                    // databases; the null check below guards that.
                    FindVirtualServer();

                    if (mVirtualServer == null)
                    {
                        throw (new Exception("Can not find the specific portal site: " + mPortalSiteUrl));
                    }

                    #endregion


                    #region 查找存储区域信息的内容数据库

                    // On success the shared connection is left open on the chosen database, which
                    // GetAreas and GetRelatedPortallisting rely on.
                    if (FindAreaContentDB() < 0)
                    {
                        throw (new Exception("Can not get areas under portal site: " + mPortalSiteUrl));
                    }

                    #endregion


                    #region 开始查找
                    if (GetAreas() < 0)
                    {
                        throw (new Exception("Can not read areas under portal site: " + mPortalSiteUrl));
                    }
                    #endregion


                    return mMappingPairs;
                }
                catch (Exception ex)
                {
                    // Logs the message, then rethrows the same exception so Main reports it.
                    WriteLog(ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        ///构造函数
        ///
        ///
        ///@param portalSiteUrl 门户网站的URL
        ///@param outputFile 输出的映射文件
        /// </summary>
        public GetAllWebMappingPairs(string portalSiteUrl, string outputFile)
        {           
            // Disposed in Dispose.
            mGlobalAdmin = new SPGlobalAdmin();
            mMappingPairs.Clear();
            mVirtualServer = null;
            mPortalSiteUrl = portalSiteUrl;
            mResultFile = outputFile;
            // Created without a connection string; FindAreaContentDB sets one per candidate
            // database.
            mConn = new SqlConnection();
            mCmd = new SqlCommand();

            //删除旧的映射日志文件
            try
            {
                // Logs.txt is relative to the current working directory; any failure to delete it
                // is swallowed so construction never fails on this step.
                if (File.Exists("Logs.txt"))
                {
                    File.Delete("Logs.txt");
                }
            }
            catch
            { }
        }


        /// <summary>
        /// 查找对应网站对应的虚拟服务器
        /// </summary>
        private void FindVirtualServer()
        {
            WriteLog("Begin to get virtual server:" + mPortalSiteUrl + "/");

            //过滤获取虚拟服务器
            foreach (SPVirtualServer virtualServer in mGlobalAdmin.VirtualServers)
            {
                try
                {
                    // Servers with no content database are skipped, since FindAreaContentDB needs
                    // at least one to search.
                    if (virtualServer.ContentDatabases.Count <= 0)
                    {
                        continue;
                    }
                    WriteLog("The current virtual server url is " + virtualServer.Url.ToString());

                    string tmpVirtualServerUrl = virtualServer.Url.ToString().ToLower();
                    string tmpPortalSiteUrl = mPortalSiteUrl.ToLower();

                    if (tmpVirtualServerUrl.StartsWith(tmpPortalSiteUrl))
                    {
                        mVirtualServer = virtualServer;
                        break;
                    }
                }
                catch
                {
                    // Rethrows unchanged; the MappingPairs getter logs it.
                    throw;
                }
            }
        }

        /// <summary>
        /// 找到包含区域信息的内容数据库
        /// 
        /// @return 如果成功则返回0，否则返回-1
        /// </summary>
        private int FindAreaContentDB()
        {  
            string connectionString;
            // Stays -1 when there are no databases or none passes CheckAreaInContentDB.
            int iRes = -1;

            try
            {
                foreach (SPContentDatabase db in mVirtualServer.ContentDatabases)
                {
                    // A non-empty user name selects SQL Server authentication, with the password
                    // added only when not null; otherwise integrated Windows authentication is
                    // used.
                    if (db.Username != null && db.Username.Length > 0)
                    {
                        //使用SQL Server身份验证
                        connectionString = "Data Source='" + db.Server + "'; Initial Catalog='" + db.Name +
                            "';" + "User ID='" + db.Username + "';";

                        if (db.Password != null)
                        {
                            connectionString = connectionString + "Password='" + db.Password + "';";
                        }
                    }
                    else
                    {
                        //使用Windows身份验证
                        connectionString = "Data Source='" + db.Server + "'; Initial Catalog='" + db.Name +
                            "';" + "Integrated Security='SSPI';";
                    }

                    // SqlConnection only accepts a new connection string while closed;
                    // CheckAreaInContentDB closes the connection on every false return, so the
                    // next iteration can set it.
                    mConn.ConnectionString = connectionString;
                    if (CheckAreaInContentDB())
                    {
                        iRes = 0;
                        // Stops at the first qualifying database and leaves its connection open.
                        break;
                    }
                    else
                    {
                        iRes = -1;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception ends the search for all remaining databases and reports failure.
                WriteLog("Exception:" + ex.Message);
                iRes = -1;
            }
            

            return iRes;
        }

        /// <summary>
        /// 判断内容数据库是否包含区域信息（暂定为大于2）
        /// </summary>
        private bool CheckAreaInContentDB()
        {
            try
            {
                // Opens with whatever string FindAreaContentDB just set; the command is bound to
                // it for this and later queries.
                mConn.Open();
                mCmd.Connection = mConn;
                mCmd.CommandText = "SELECT COUNT(*) FROM CATPATH";
                int res = (int)mCmd.ExecuteScalar();
                // More than two CatPath rows counts as a database with areas; e.g. 3 rows gives
                // true, 2 gives false. The true branch returns with the connection still open.
                if (res > 2)
                {
                    return true;
                }
                mConn.Close();

                return false;
            }
            catch (Exception e)
            {
                try
                {
                    // Closing is wrapped separately so a second failure cannot escape; any error,
                    // such as a missing CatPath table, yields false.
                    mConn.Close();
                }
                catch
                { }

                return false;
            }
        }

        /// <summary>
        /// 将子区的路径转换为URL
        /// 
        /// 
        /// @param areaPath 子区路径
        /// </summary>
        private string ConvertAreaPathToUrl(string areaPath)
        {
            try
            {

                // All slashes are removed first, then everything up to the first colon at index 1
                // or later is dropped and the remaining colons become slashes; e.g.
                // ":Topics:News:Local" gives "News/Local".
                areaPath = areaPath.Replace("/", "");
                int index = areaPath.IndexOf(':', 1);

                if (index < 0)
                {
                    // No colon after the first character yields an empty string.
                    return "";
                }

                string res = areaPath.Substring(index + 1).Replace(':', '/');
                return res;
            }
            catch
            {
                // Any exception, e.g. a null or empty path (IndexOf with start index 1 fails on
                // ""), yields an empty string.
                return "";
            }
        }

        /// <summary>
        /// 获取区域信息
        /// 
        /// @return 如果成功则返回0，否则返回-1
        /// </summary>
        private int GetAreas()
        {
            // Accumulates Mapping elements; the finally block writes it out whether or not the
            // query succeeds.
            StringBuilder strMappingPairs = new StringBuilder();
            int count = 0;

            try
            {
                // 遍历区域
                mCmd.CommandText = "SELECT CatPath.Path, CatPath.CatID, CatPath.PathLastModified, " +
                    "CatDef.WebUrl,CatDef.ParentID,CatDef.DocLibID,CatDef.Navigation " +
                    "FROM CatPath LEFT OUTER JOIN CatDef ON CatPath.CatID = CatDef.CatID " +
                    "ORDER BY CatPath.Path";

                // Column order used below: 0 Path, 1 CatID, 2 PathLastModified, 3 WebUrl, 4
                // ParentID, 5 DocLibID, 6 Navigation.
                Guid tmpGuid = Guid.Empty;
                // Runs on the connection left open by FindAreaContentDB.
                using (SqlDataReader areaReader = mCmd.ExecuteReader())
                {
                    while (areaReader.Read())
                    {
                        // A row that throws, such as one with a null DocLibID, Navigation or Path,
                        // is skipped silently; the table Add comes after the XML append, so a
                        // duplicate area URL still counts and appears in the file but only its
                        // first value reaches the table.
                        try
                        {
                            //二进制区域库
                            tmpGuid = areaReader.GetGuid(5);
                            // Keeps rows whose ParentID is null or whose DocLibID is the empty
                            // GUID.
                            if ((areaReader.IsDBNull(4) || tmpGuid==Guid.Empty))
                            {
                                //区域路径
                                if (!(areaReader.IsDBNull(3)))
                                {
                                    string tmpWebUrl = areaReader.GetString(3);



                                    // Length above 1 excludes a bare "/"; Substring(1) drops the
                                    // leading slash, so "/News" becomes the key "News".
                                    if (tmpWebUrl.Length > 1)
                                    {
                                        strMappingPairs.Append("<Mapping areaUrl=\"");
                                        strMappingPairs.Append(tmpWebUrl.Substring(1));
                                        strMappingPairs.Append("\" webUrl=\"");
                                        strMappingPairs.Append(GetReplaceInvalidChar(ConvertAreaPathToUrl(areaReader.GetString(0))));
                                        strMappingPairs.Append("\" hidden=\"");
                                        // A Navigation byte of 0 is written as hidden="true"; any
                                        // other value gives "false".
                                        strMappingPairs.Append((areaReader.GetByte(6) == 0 ? "true" : "false"));
                                        strMappingPairs.Append("\" />");
                                        ++count;

                                        // Same key and value as the element just written, so the
                                        // table and the file agree.
                                        mMappingPairs.Add(tmpWebUrl.Substring(1), GetReplaceInvalidChar(ConvertAreaPathToUrl(areaReader.GetString(0))));
                                    }
                                }
                            }
                        }
                        catch
                        { }
                    }
                }

                // Returns 0 even when no rows qualified.
                return 0;
            }
            catch (Exception ex)
            {
                WriteLog("Exception:" + ex.Message);
                return -1;
            }
            finally
            {
                // Runs on success and failure alike, so the file is always overwritten, with count
                // 0 if nothing was read; write errors are swallowed.
                StreamWriter sw = null;

                try
                {
                    sw = new StreamWriter(mResultFile);
                    // The Mappings root written here is the element GetRelatedPortallisting later
                    // appends to.
                    sw.WriteLine("<Mappings><Areas siteUrl=\"" + mPortalSiteUrl + "\" count=\"" + count + "\">");
                    sw.WriteLine(strMappingPairs.ToString());
                    sw.WriteLine("</Areas></Mappings>");
                }
                catch
                {
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                }
            }
        }


        /// <summary>
        /// 去除非法的字符
        /// </summary>
        private string GetReplaceInvalidChar(string apath)
        {
            try
            {
                // Null or empty input is returned unchanged.
                if (String.IsNullOrEmpty(apath))
                {
                    return apath;
                }

                #region 非法字符处理
                // Each listed character is deleted, not replaced, and slashes are kept; e.g.
                // "News/My_Site.v2" becomes "News/MySitev2".
                apath = apath.Replace("&", "");
                apath = apath.Replace("_", "");
                apath = apath.Replace("|", "");
                apath = apath.Replace("+", "");
                apath = apath.Replace("~", "");
                apath = apath.Replace("#", "");
                apath = apath.Replace("%", "");
                apath = apath.Replace("*", "");
                apath = apath.Replace("\\", "");
                apath = apath.Replace("?", "");
                apath = apath.Replace("<", "");
                apath = apath.Replace(">", "");
                apath = apath.Replace("{", "");
                apath = apath.Replace("}", "");
                apath = apath.Replace(".", "");
                apath = apath.Replace("\"", "");
                #endregion
            }
            catch { }

            return apath;
        }
       
        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Closes the shared connection; all exceptions during cleanup are ignored.
                if (mConn != null)
                {
                    mConn.Close();
                }

                if (mVirtualServer != null)
                {
                    mVirtualServer = null;
                }

                if (mGlobalAdmin != null)
                {
                    mGlobalAdmin.Dispose();                    
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Must run after MappingPairs has been read: it needs the open connection on the area
        /// database, the filled table, and the XML file GetAreas wrote.
        /// </summary>
        public void GetRelatedPortallisting(string mappingFile)
        {
            try
            {
                #region 查找listingID列表
                List<string> listinglist = new List<string>();

                string tmpListingID = string.Empty;
                // Collects distinct listing URLs; duplicates are dropped by the Contains check
                // below.
                mCmd.CommandText = "SELECT Url FROM CatJoint WHERE Url LIKE '/txtlstvw.aspx?LstID=%'";
                using (SqlDataReader listingReader = mCmd.ExecuteReader())
                {
                    while (listingReader.Read())
                    {
                        tmpListingID = listingReader.GetString(0);
                        if (!listinglist.Contains(tmpListingID))
                        {
                            listinglist.Add(tmpListingID);
                        }
                    }
                    listingReader.Close();
                }
                #endregion


                #region 查找每个listingID对应的webUrl
                string listingID = string.Empty;
                StringBuilder sbResults = new StringBuilder();
                string res = string.Empty;
                string tmpAreaUrl = String.Empty;
                string tmpTitle = string.Empty;
                foreach (string tmpPortallisting in listinglist)
                {
                    // Strips the fixed prefix, leaving only the listing ID used as the query
                    // parameter.
                    listingID = tmpPortallisting.Replace("/txtlstvw.aspx?LstID=", "");


                    mCmd.CommandText = "SELECT cd.WebUrl, cj.Title FROM CatJoint cj " +
                                       "INNER JOIN CatDef cd ON " +
                                       "cj.ListingID=@ListingID AND cj.CatID=cd.CatID";
                    // The shared command is reused, so the previous iteration's parameter must be
                    // cleared before adding it again.
                    mCmd.Parameters.Clear();
                    mCmd.Parameters.AddWithValue("@ListingID", listingID);
                    using (SqlDataReader listingReader = mCmd.ExecuteReader())
                    {
                        while (listingReader.Read())
                        {
                            //查找area
                            tmpAreaUrl = listingReader.GetString(0).Substring(1);

                            //查找标题
                            tmpTitle = listingReader.GetString(1);

                            // An area not in the table gives an empty res, producing
                            // "//Pages/Title.aspx"; e.g. res "News/Local" and title "Q&A: Today?"
                            // give "/News/Local/Pages/QA Today.aspx".
                            if (mMappingPairs.ContainsKey(tmpAreaUrl))
                            {
                                res = mMappingPairs[tmpAreaUrl].ToString();
                            }
                            else
                            {
                                res = string.Empty;
                            }


                            sbResults.Append("<Mapping portalListingUrl=\"");
                            sbResults.Append(tmpPortallisting);
                            sbResults.Append("\" articlePageUrl=\"");
                            sbResults.Append("/" + res + "/Pages/" + ConvertInvilidFileName(tmpTitle) + ".aspx");
                            sbResults.Append("\" />");
                        }
                    }
                }
                #endregion 


                #region 生成Portal Listing映射文件
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, external resources such as DTDs are not fetched while loading.
                xDoc.XmlResolver = null;
                // Reloads the file GetAreas wrote; if it is missing or malformed, Load throws and
                // the catch below logs and prints it.
                xDoc.Load(mappingFile);
                XmlElement root = xDoc.CreateElement("PortalListings");
                // Counts distinct listings, which can be fewer than the Mapping elements, since
                // one listing may join several areas.
                root.SetAttribute("count", listinglist.Count.ToString());
                // The fragment is parsed as XML here; ConvertInvilidFileName has already removed
                // &, <, > and quotes from titles.
                root.InnerXml = sbResults.ToString();
                xDoc.DocumentElement.AppendChild(root);
                xDoc.Save(mappingFile);
                xDoc.RemoveAll();
                #endregion
            }
            catch (Exception ex)
            {
                WriteLog("Exception:" + ex.Message);
                // Failures here are logged and printed but not rethrown, so Main still calls
                // Dispose.
                Console.WriteLine("Failed to process portal listings: " + ex.Message);
            }
        }


        /// <summary>
        /// 转换非法文件路径
        /// </summary>
        private string ConvertInvilidFileName(string fileName)
        {
            // Removes file-name-reserved characters plus %, #, &, ~, { and }; spaces and inner
            // dots are kept.
            fileName = fileName.Replace("/", "");
            fileName = fileName.Replace("\\", "");
            fileName = fileName.Replace(":", "");
            fileName = fileName.Replace("*", "");
            fileName = fileName.Replace("?", "");
            fileName = fileName.Replace("\"", "");
            fileName = fileName.Replace("<", "");
            fileName = fileName.Replace(">", "");
            fileName = fileName.Replace("|", "");
            fileName = fileName.Replace("%", "");
            fileName = fileName.Replace("#", "");
            fileName = fileName.Replace("&", "");
            fileName = fileName.Replace("~", "");
            fileName = fileName.Replace("{", "");
            fileName = fileName.Replace("}", "");

            // Only leading and trailing dots are trimmed; e.g. "..v1.0." becomes "v1.0".
            fileName = fileName.Trim(new char[] { '.' });

            return fileName;
        }

        #region 日志模块

        /// <summary>
        /// 记录映射HTML到SharePoint网站URL的过程中的日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        private void WriteLog(string msg)
        {
            StreamWriter sw = null;
            try
            {
                // Appends to Logs.txt in the current directory; all errors are ignored so logging
                // never throws to its callers.
                sw = new StreamWriter("Logs.txt", true);
                // Each entry is the local time, a tab, then the message.
                sw.WriteLine(DateTime.Now.ToString() + "\t" + msg);

            }
            catch { }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

        #endregion
    }
}
