/*
 * Holds state for a farm restore list: a 65536-byte buffer size, SharePoint folder paths and a
 * list of entries. The path and StreamWriter are static, so all instances share them.
 */
using System.Collections.Generic;

using Ralmeno.Common;
using Ralmeno.ShareFolder;
using System.IO;

namespace Ralmeno.VCSPFarm
{
    public class AveSPFarm2007FEWRestoreList
    {
        private const int BUFFER_SIZE = 65536;
        private static EvtaBex mLog;
        public static string mRestoreListPath = "";
        string mSharePointSystemFolder = "";
        string SharePointSystemRootFolder = "";
        List<string> FeaRestoreList;
        public static StreamWriter sw;
    }
}
