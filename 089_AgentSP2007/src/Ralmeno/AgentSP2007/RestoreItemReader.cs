/*
 * Holds the state for reading restore items from a file through a RestoreStream and an
 * XmlDocument. It tracks the current source site, web, list and folder paths, along with flags for
 * being inside a list or folder. It also keeps a stack of pending items and the last item read.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Ralmeno.Common;
using System.Web;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 103707 $")]
    public class RestoreItemReader
    {
        private string mFile;
        private RestoreStream reader;
        private XmlDocument xdoc;
        private int lastLevel;

        private string mPathOfCurrentSourSite;
        private string mPathOfCurrentSourWeb;
        private string mPathOfCurrentSourList;
        private string mPathOfCurrentFolder;
        private bool mInList;
        private bool mInFolder;

        private static EvtaBex mLog;
        private TreeNode mTmpNode;
        
        /// <summary>
        /// This is a plain get and set over mPath with no checks, so null or any other string is
        /// stored as given.
        /// </summary>
        public string Path
        {
            get
            {
                return this.mPath;
            }
            set
            {
                this.mPath = value;
            }
        }
        private string mPath;
        /// <summary>
        /// Because this is a stack, the item pushed last is the first to come back out.
        /// </summary>
        private Stack<RestoreItem> mRemainItems;
        private RestoreItem mLastRestoreItem;
    }
}
