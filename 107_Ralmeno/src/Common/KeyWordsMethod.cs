/*
 * Builds the file path of a site collection's keyword definition backup from a base path, the
 * local farm's ID and the site's ID.
 */
using System;

using Microsoft.SharePoint;
using Microsoft.Office.Server;
using Microsoft.Office.Server.Search.Administration;
using Microsoft.Office.Server.Administration;


namespace Ralmeno.Common
{
    public class KeyWordsMethod
    { 
        private static EvtaBex mLog;

        public void PostKeyWordsToResourceSite(String destinationUrl,string xmlFilePath)
        {
        }  

        /// <summary>
        /// 得到关键字备份的文件的路径
        /// </summary>
        /// <returns></returns>
        public String AveGetKeyPath(SPSite mSite, string path)
        {
            String Url = String.Empty;
            //获取Farm的唯一标识，内容资源备份的时候为每个内容资源的路径默认添加了配置数据库ID
            string globalID = Microsoft.SharePoint.Administration.SPFarm.Local.Id.ToString();

            // For path "Backup", the result is Backup\{farm id}\Scope\ContentSource\{site
            // id}\_Keyword_Definition.xml. The path is joined as given, so a trailing backslash
            // yields a doubled separator.
            Url =  path  + "\\" + globalID + "\\Scope\\ContentSource\\" + mSite.ID.ToString() + "\\_Keyword_Definition.xml";
            return Url;
        }
    }
}
