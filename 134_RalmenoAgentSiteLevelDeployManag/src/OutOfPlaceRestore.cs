/*
 * Holds the destination and source path strings for an out-of-place restore, a public list path
 * length and an ArrayList of source paths.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Ralmeno.Utility.SharePoint;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Publishing.Administration;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Publishing.WebControls;
using Microsoft.SharePoint.Publishing.Navigation;
using System.Data.SqlClient;
using System.Web;
using Ralmeno.Common;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    public class OutOfPlaceRestore
    {
        /// <summary>
        /// Every path string starts as Guid.Empty.ToString(), so it is non-null before assignment
        /// and string calls on it do not throw a null reference.
        /// </summary>
        string mDestVSPath = System.Guid.Empty.ToString();
        string mDestSitePath = System.Guid.Empty.ToString();
        string mDestWebPath = System.Guid.Empty.ToString();
        string mDestListPath = System.Guid.Empty.ToString();
        string mDestFolderPath = System.Guid.Empty.ToString();
        string mSitePath = System.Guid.Empty.ToString();
        string mListPath = System.Guid.Empty.ToString();
        string mListRootFolderPath = System.Guid.Empty.ToString();
        /// <summary>
        /// Public and starts at 0. Unlike the fields around it, it holds a length rather than a
        /// path.
        /// </summary>
        public int mListPathLength = 0;
        /// <summary>
        /// Has no initialiser, so it stays null until something assigns it.
        /// </summary>
        ArrayList SourcePathList;
    }
}
