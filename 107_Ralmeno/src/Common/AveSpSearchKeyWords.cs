/*
 * Intersects two name arrays to find site admins who are also keyword admins.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Microsoft.Office.Server;
using Microsoft.Office.Server.Administration;
using Microsoft.Office.Server.Search.Administration;


namespace Ralmeno.Common
{
    [AveVersion("$Revision: 116538 $")]
    public class AveSpSearchKeyWords
    {
        private static EvtaBex mLog;

        //返回两数组的交集
        public static string[] GetLoadUserNames(string[] sprSiteAdminNames, string[] keyWordAdminNames)
        {
            List<string> loadNames = new List<string>();
            foreach (string sprAdminName in sprSiteAdminNames)
            {
                // Array.IndexOf uses case-sensitive default string equality, so names that differ
                // only in case don't match. Duplicates and order from the first array are kept:
                // {a,b,a} with {a} gives {a,a}.
                if (Array.IndexOf(keyWordAdminNames, sprAdminName) >= 0)
                {
                    loadNames.Add(sprAdminName);
                }
            }
            return loadNames.ToArray();
        }
    }
}
