/*
 * One node of the backup tree that FarmDiscovery builds and BackupTreeUtility writes to XML; it
 * adds credentials, index, version and size data to Node, and Children holds its subtree.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;

namespace Ralmeno.Sms
{
    public class BackupNode : Node
    {
        public string UserName;

        public string Password;

        public bool IsIndex;

        public Guid IndexGuId;

        public string RestorePlanNode;

        public bool NoAgentInstall;

        public List<BackupNode> Children;

        public string ContentDBID;

        public string MossVersion;

        public string Version;

        public string LockStatus;

        public string imageUrl;

        public int Size;

        public int VersionCount;

        public int ChildrenCount;
    }
}
