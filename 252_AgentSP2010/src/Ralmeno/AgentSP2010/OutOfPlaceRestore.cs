/*
 * Declares state only, with no methods: destination paths from virtual server down to folder, the
 * source site and list paths, a public list path length and a list of source paths.
 */
using System.Collections;
using System.Web;
using Ralmeno.Common;
using Ralmeno.UtilityLib;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Claims;
using Microsoft.SharePoint.Navigation;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebControls;

using Microsoft.SharePoint.Workflow;
using System.Security.Principal;


namespace Ralmeno.AgentSP2010
{
    public class OutOfPlaceRestore
    {
        private string mDestVSPath;
        private string mDestSitePath;
        private string mDestWebPath;
        private string mDestListPath;
        private string mDestFolderPath;
        private string mSitePath;
        private string mListPath;
        private string mListRootFolderPath;
        public int mListPathLength;

        /// <summary>
        /// This is a non-generic collection, so elements come back as object and need a cast when
        /// read.
        /// </summary>
        private ArrayList SourcePathList;
    }
}
