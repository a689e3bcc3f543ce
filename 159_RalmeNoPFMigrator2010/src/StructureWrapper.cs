using System.Collections.Generic;
using Ralmeno.Common;


namespace RalmeNo.PFMigrator2010
{
    public class StructureWrapper
    {
        public List<FolderWrapper> mFolders;
        /// <summary>
        /// Inner lists hold FolderWrapper references. A folder held here and in mFolders is the
        /// same object, so edits show in both.
        /// </summary>
        public List<List<FolderWrapper>> mGroups;
        private EvtaBex mLog;
        public GlobalConfiguration mGlobalConfiguration;
        public ListWrapper mTargetList;

        /// <summary>
        /// true  - create EVERYTHING first and then link
        /// false - create one by one
        /// </summary>
        public bool mCreateLinkFirst;
        /// <summary>
        /// Starts null. It is used only after a caller or constructor assigns it.
        /// </summary>
        private PropertyMapper mPropMapper;
        private JobConfigInfo mJobConfigInfo;
        private SharePointImporter mSharePointImporter;
    }
}
