/*
 * Describes one source-to-library mapping: source path and credentials, destination site and
 * library, template number, versioning, what to load immediately, permission and metadata options,
 * a file count limit and auto-correction.
 */
using System.Collections.Generic;

namespace RalmeNo.FileShare
{
    //List 信息封装的类
    public class ConnectorListInfo
    {
        public string ListType;
        public string SourcePath;
        public string UserName;
        public string PassWord;
        public string DesSiteUrl;
        public string LibraryName;
        public int DocTemplate;
        public bool VersionEnable;
        public bool LoadAllImmediately;
        public bool LoadRootImmediately;
        public bool LoadPermissionForAll;
        public bool LoadPermissionForList;
        public bool LoadMetaInfo;
        public int LimitFileCount;
        public bool IsAutoCorrect;
    }
}
