/*
 * Tracks backup state one level at a time: the current site, web and list, each with need-backup
 * and already-backed-up flags. It also keeps a list of parent folder wrappers, the last level
 * seen, config and report, and a static site user table.
 */
using System.Collections;
using Microsoft.SharePoint;
using Ralmeno.AgentFramework.Common;
using Ralmeno.Common;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public class BackupObjectBuffer
    {
        private EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        private ComArchBackupConfig mConfig;
        private ComArchBackupReport mReport;

        private int LastLevel;

        //Site
        private AveSPSite CurrentSite;
        private bool NeedBackupThisSite;
        private bool IsCurrentSiteAlreadyBackup;

        //Web
        private AveSPWeb CurrentWeb;
        private bool NeedBackupThisWeb;
        private bool IsCurrentWebAlreadyBackup;

        //List
        private AveSPList CurrentList;
        private bool NeedBackupThisList;
        private bool IsCurrentListAlreadyBackup;

        //Folder
        private List<AveSPFolderWrapper> ParentFolders;

        /// <summary>
        /// Static, so one site user table is shared by all BackupObjectBuffer instances, including
        /// the one AveSP2007ComArchBackupMain creates.
        /// </summary>
        public static Hashtable mSiteUser;
    }
}
