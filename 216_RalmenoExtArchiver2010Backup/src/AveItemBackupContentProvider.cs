/*
 * Holds a backup config, a root content node and a content string; only the string is exposed,
 * through the read-only Content property, and one logger serves all instances.
 */
using Ralmeno.Common;
using Ralmeno.Wrapper.Common;
using Ralmeno.Arch.common;
using Microsoft.SharePoint;
using System.Reflection;

namespace Ralmeno.ExtArchiver2010.Backup
{
    public class AveItemBackupContentProvider
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private ArchiveBackupConfig mConfig;
        private string mContent;
        private AveContentNodeItem mRootNode;
        public string Content
        {
            get
            {
                return mContent;
            }
        }
    }
}
