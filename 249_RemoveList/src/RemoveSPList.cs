/*
 * Removes a SharePoint list named on the command line, in two steps. Main first calls
 * ChangeListFlags, which opens the site's content database and rewrites the list's tp_Flags value
 * with some bits cleared. Only if that reports success does Main call RemoveList, which deletes
 * the list through the SharePoint object model. Every path ends with a console message and a wait
 * for Enter.
 */
using System;
using Microsoft.SharePoint;
using System.Data.SqlClient;

namespace RemoveList
{
    /// <summary>
    /// Main throws this when fewer than two arguments are given, so that its catch prints usage
    /// text instead of a generic error.
    /// </summary>
    public class ParameterException:Exception
    {
        public ParameterException() {}
    }

    class RemoveSPList
    {
        static void Main(string[] args)
        {
            try   //捕捉参数异常和未知异常
            {
                // Arguments after the first two are ignored.
                if (args.Length<2)
                    throw new ParameterException();

                string webUrl=args[0];
                string listTitle=args[1];

                // ChangeListFlags returns 0 for any failure, not only a missing list, so a bad URL
                // or a database error is also reported as "Can not find the specified list".
                int flag=ChangeListFlags(webUrl, listTitle);
                if(flag>0)//success
                {
                    RemoveList(webUrl, listTitle);
                }
                else //can not find the specified list
                {
                    throw new Exception("Can not find the specified list\nWeb Url:"+webUrl+"\nList Title:"+listTitle);
                }
            }
            catch(ParameterException)   //参数异常
            {
                Console.WriteLine("Parameters are incorrect!");
                Console.WriteLine("\nUsage:RemoveList.exe WebUrl ListTitle\nExample:RemoveList.exe \"http://Test:8080/sites/TopSite/Sub Site\" \"Test List\"");
            }
            catch(Exception e)  //未知异常
            {
                // RemoveList's rethrown exceptions also end here.
                Console.WriteLine("Unknown error:"+e.Message);  
            }

            Console.WriteLine("");
            Console.WriteLine("Press Enter key to exit...");
            Console.Read();
        }

        /*修改list的flag（可以使list界面不可见）
        * webUrl - web的url；listTitle - 需要修改的list的标题
        * int返回值 - 1：sucess；0：failed
        */
        private static int ChangeListFlags(string webUrl, string listTitle)
        {
            // Each tp_Flags value is ANDed with this mask, so bits that are zero in the mask are
            // cleared and all other bits are kept.
            long mask=1099511627771;   //按位与运算掩码
            SPSite site=null;
            SPWeb web=null;
            SqlConnection conn=null;
            try
            {
                site=new SPSite(webUrl);
                if(string.Compare(webUrl, site.Url, true)==0)
                    web=site.RootWeb;
                else
                    web=site.AllWebs[webUrl.Substring(site.Url.Length+1)];  //去除父站点的url

                Guid guid=web.ID;
                long flag=0;

                //连接数据库
                conn=new SqlConnection();
                conn.ConnectionString=site.ContentDatabase.DatabaseConnectionString;
                conn.Open();
                SqlCommand cmd=new SqlCommand();
                cmd.Connection=conn;
                // Both parameters stay on the command and are reused by the UPDATE below.
                cmd.Parameters.AddWithValue("@tp_WebId", guid);
                cmd.Parameters.AddWithValue("@tp_Title", listTitle);

                cmd.CommandText="SELECT tp_Flags FROM AllLists WHERE tp_WebId=@tp_WebId and tp_Title=@tp_Title";
                // If no row matches, ExecuteScalar returns null, the cast throws, and the catch
                // returns 0. If several lists in the web share the title, only the first value
                // read is kept, but the UPDATE writes it to every one of those rows.
                flag=(long)cmd.ExecuteScalar();
                flag &= mask;
                cmd.Parameters.AddWithValue("@tp_Flags",flag);

                cmd.CommandText="UPDATE AllLists SET tp_Flags=@tp_Flags WHERE tp_WebId=@tp_WebId and tp_Title=@tp_Title";
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch
            {
                return 0;
            }
            finally
            {
                if(web!=null)
                {
                    web.Close();
                    web.Dispose();
                }
                if(site!=null)
                {
                    site.Close();
                    site.Dispose();
                }
                if(conn!=null)
                {
                    conn.Close();
                    conn.Dispose();
                }

            }

        }

        private static void RemoveList(string webUrl,string listTitle)
        {
            SPSite site=null;
            SPWeb web=null;

            try
            {
                site=new SPSite(webUrl);
                if(string.Compare(webUrl, site.Url, true)==0)
                    web=site.RootWeb;
                else
                    web=site.AllWebs[webUrl.Substring(site.Url.Length+1)];  //去除父站点的url

                // The title indexer throws if no list has this title, and the catch below passes
                // that exception on to Main.
                SPList list=web.Lists[listTitle];   //can not find list
                list.Delete();
                Console.WriteLine("The list was removed sucessfully!");

            }
            catch
            {
                throw;
            }
            finally
            {
                if(web!=null)
                {
                    web.Close();
                    web.Dispose();
                }
                if(site!=null)
                {
                    site.Close();
                    site.Dispose();
                }
            }
        }

    }
}
