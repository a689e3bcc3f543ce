/*
 * Holds destination paths for an out-of-place restore, from mDestVSPath down to folder level, plus
 * the source site path, list root folder path and source path list.
 */
using Ralmeno.Replicator;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using System.Collections;

namespace Ralmeno.Replicator
{
    public class OutOfPlaceRestore
    {
        private string mDestVSPath = null;
        private string mDestSitePath = null;
        private string mDestWebPath = null;
        private string mDestListPath = null;
        private string mDestFolderPath = null;
        private string mSitePath = null;
        private string mListRootFolderPath = null;
        /// <summary>
        /// Public and starting at zero, so callers read or set it directly.
        /// </summary>
        public int mListPathLength = 0;
        private ArrayList SourcePathList;
    }
}
