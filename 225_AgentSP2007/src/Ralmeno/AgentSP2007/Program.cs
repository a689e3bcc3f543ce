using Ralmeno.Common;
using System.Collections;
using Microsoft.Win32;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Archive data web tree node
    /// </summary>
    class ContetTree
    {
        /// <summary>
        /// Each node records a site's address, tree level and parent web application, plus the
        /// outcome of checking it against the archive.
        /// </summary>
        private static EvtaBex mLog;
        private string mFullUrl;
        private string mParentWebAppUrl;
        private string mWebName;
        private int mLevel;
        /// <summary>
        /// Holds the archive check outcome for this site; every field is exposed through a getter
        /// only.
        /// </summary>
        private int mCheckNumber;

        /// <summary>
        /// the full url of site
        /// </summary>
        public string FullUrl
        {
            get 
            {
                return mFullUrl;
            }
        }

        /// <summary>
        /// web application url of this site
        /// </summary>
        public string ParentWebAppUrl
        {
            get 
            { 
                return mParentWebAppUrl; 
            }
        }

        /// <summary>
        /// site tree level
        /// </summary>
        public int Level
        {
            get 
            {
                return mLevel; 
            }
        }

        /// <summary>
        /// site check result
        /// </summary>
        public int CheckNumber
        {
            get 
            { 
                return mCheckNumber; 
            }
        }

        /// <summary>
        /// site name
        /// </summary>
        public string WebName
        {
            get 
            {
                return mWebName;
            }
        }
    }

    /// <summary>
    /// preview selected site url objcet
    /// </summary>
    class AvePreviewSiteUrl
    {
        /// <summary>
        /// The process list holds sites still to check, the result list holds checked ones, and the
        /// table holds the webs found in SharePoint.
        /// </summary>
        private static EvtaBex mLog;

        //list ready to check
        private ArrayList mProcessList;

        //check result list
        private ArrayList mResultList;

        //webs in SharePoint
        private Hashtable mAllUrls;
    }

    partial class Program
    {
        private static EvtaBex mLog;
        private static string rootDir;
        /// <summary>
        /// Delegate of the type passed to SPSecurity.RunWithElevatedPrivileges, which runs it under
        /// the application pool identity instead of the calling user.
        /// </summary>
        private static SPSecurity.CodeToRunElevated elevatedCode;
    }
}
