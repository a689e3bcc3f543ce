/*
 * Holds one site's directory, id, path, modify date, name, temp directory and data size, with a
 * result path and StreamWriter that are static and so shared.
 */
using System.DirectoryServices;
using System.IO;
using Microsoft.SharePoint;
using Ralmeno.Sharepoint.Utilities.SharePoint2007;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    public class AveSPFarm2007FEWBackupList
    {
        string mSiteDir;
        string mId;
        string mPath;
        
        
        public static string mResultPath;
        
        string mModifyDate;
        string mSiteName;
        string tempDir;
        long mDataSize;
      public static StreamWriter sw;
    }
}
