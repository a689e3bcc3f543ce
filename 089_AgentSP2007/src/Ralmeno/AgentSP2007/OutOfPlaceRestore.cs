/*
 * Holds the path state for restoring to a different location. It keeps destination paths at the
 * virtual server, site, web, list and folder levels, beside the source site, list and list root
 * folder paths and a list of source paths.
 */
using System.Collections;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Client;
using Ralmeno.SP2007Mapping;
using Ralmeno.Migration;
using Microsoft.SharePoint.Taxonomy;


namespace Ralmeno.AgentSP2007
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

        /// <summary>
        /// This field is public, unlike the others, so callers can read or set it directly.
        /// </summary>
        public int mListPathLength;
        private ArrayList SourcePathList;
    }
}
