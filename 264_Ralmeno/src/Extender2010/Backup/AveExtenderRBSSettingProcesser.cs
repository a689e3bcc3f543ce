/*
 * Keeps a logger, the job's BackupConfig and an AveExtenderConfigProcesser together for RBS
 * setting processing.
 */
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class AveExtenderRBSSettingProcesser
	{
        private EvtaBex mLog;
        private BackupConfig mConfig;
        private AveExtenderConfigProcesser mConfigProcesser;
		}
}
