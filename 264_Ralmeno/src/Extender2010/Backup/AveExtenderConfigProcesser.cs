/*
 * Keeps a logger, the job's BackupConfig and an XML document together for configuration
 * processing.
 */
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.Xml;
using Microsoft.SharePoint;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class AveExtenderConfigProcesser
	{
        private EvtaBex mLog;
        private BackupConfig mConfig;
        private XmlDocument mDoc;
		}
}
