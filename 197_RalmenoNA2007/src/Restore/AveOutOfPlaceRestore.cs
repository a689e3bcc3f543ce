/*
 * Holds path state for an out-of-place restore: destination paths at virtual server, site, web,
 * list and folder level, the source site and list paths, and a list of source paths. TreeNode
 * carries one node's site, web, list and folder strings along with a folder flag. SourcePathInfo
 * carries a source site path, a sub path, a folder flag and a level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralmeno.AgentSP2007;
using System.Collections;

using Ralmeno.Common;


namespace Ralmeno.NA2007.Restore
{
    [AveVersion("$Revision: 103708 $")]
    public class AveOutOfPlaceRestore
    {
        #region define variables
        private static EvtaBex mLog = new EvtaBex(System.Diagnostics.EventLog.GetEventLogs()[0].Log);
        private String mDestVSPath = null;
        private String mDestSitePath = null;
        private String mDestWebPath = null;
        private String mDestListPath = null;
        private String mDestFolderPath = null;

        private String mSitePath = null;
        private String mListPath = null;                 //List path in the treeNode
        private String mListRootFolderPath = null;       //The path of the list's root folder
        public int mListPathLength = 0;                  //ListRootFolderPath Length
        /// <summary>
        /// ArrayList is untyped, so its elements come back as object and must be cast when read.
        /// </summary>
        private ArrayList SourcePathList = null;          //Source Path List
        #endregion
    }

    [AveVersion("$Revision: 103708 $")]
    internal class TreeNode
    {

        public bool IsFolder = false;
        public String Site = null;
        public String Web = null;
        public String List = null;
        public string Folder = null;
    }


    [AveVersion("$Revision: 103708 $")]
    public class SourcePathInfo
    {
        public String mSourceSitePath = null;
        public String mSubPath = null;
        public bool isFolder = false;
        public int level = 0;
    }
}
