/*
 * Declares an internal message processor for restore members that implements IMessageProcessor and
 * keeps its own logger.
 */
using Ralmeno.VCSPCommon.Data;
using Ralmeno.VCSPCommon.Util;
using Launcher;
using Ralmeno.VCSPCommon.Util.Xml;
using System.Xml.XPath;
using Ralmeno.VCSPCommon.Xml;
using Ralmeno.VCSPFarm;
using Ralmeno.VCSPMOSS;
using Ralmeno.VCSPMOSS.Util;
using Ralmeno.VCSPCommon.Commonclass;
using Ralmeno.VCSPSolution.Data.Baseline;
using Ralmeno.VCSPCommon.Data.MediaTree;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.RemoteAgent;
using Ralmeno.VCSPCommon.Service.StorageManager.FileSystem;
using Ralmeno.VCSPSolution.Common;
using Ralmeno.VCSPSolution.Data.Report;
using Ralmeno.VCSPMOSS.WinClass.Service;
using Ralmeno.VCSPSolution.DAL.Report.Restore;
using Ralmeno.VCSPSolution.DAL.Job;
using Ralmeno.VCSPMOSS.Common;
using Ralmeno.VCSPMOSS.FarmConstants;
using Ralmeno.VCSPSolution.Data.Job;
using Ralmeno.VCSPSolution.DAL.Report;
using Ralmeno.VCSPSolution.DAL.ServerProfile;
using Ralmeno.VCSPSolution.DAL.ReportCenter;
using Ralmeno.VCSPCommon.Session;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Internal, so only code within this assembly can name this type directly; as an
    /// IMessageProcessor it can also be handled through that interface.
    /// </summary>
    internal class RestoreMemberMessageProcessor : IMessageProcessor
    {
        /// <summary>
        /// Per-instance logger; it is null until assigned, as reference fields are by default.
        /// </summary>
        private EvtaBex mLog;
    }
}
