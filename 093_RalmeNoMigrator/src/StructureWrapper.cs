/*
 * Groups folder wrappers for one target list, both as a flat list and as a list of groups. It also
 * holds the global configuration, a link-first flag, and private mapper, job config and importer
 * references.
 */
using System.Collections.Generic;
using System.Web;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    public class StructureWrapper
    {
        public List<FolderWrapper> mFolders;
        public List<List<FolderWrapper>> mGroups;
        public ListWrapper mTargetList;
        public GlobalConfiguration mGlobalConfiguration;
        public bool mCreateLinkFirst;
        private EvtaBex mLog;
        private PropertyMapper mPropMapper;
        private JobConfigInfo mJobConfigInfo;
        private SharePointImporter mSharePointImporter;
}
}
