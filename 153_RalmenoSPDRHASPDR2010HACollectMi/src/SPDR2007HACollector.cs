namespace Ralmeno.SPDRHA.SPDR2010HACollectMiscInfo
{
    using System.Data.SqlClient;
    using Ralmeno.Com.Various.DataUnit.RealTransferData;
    using Ralmeno.Com.Various.DataUnit.SquareTrans;
    using Ralmeno.Common;
    using Ralmeno.Common.OTSession;
    using Ralmeno.Common.Session;
    using Ralmeno.Platform.Lib;
    using Ralmeno.Platform.Lib.OTUnitQuery;
    using Ralmeno.SPDRHA.Common.SPDRHAClient;
    using Ralmeno.SPDRHA.Common.SPDRHAClient.OTUnitQuery;
    using Ralmeno.SPDRHA.DataUnit.Failover;
    using Ralmeno.SPDRHA.Job;
    using Ralmeno.SPDRHA.OTUnitQuery;
    using Ralmeno.SPDRHA.Taskbase.Calendar;
    using Ralmeno.SPDRHA.Taskbase.SPOTFarm;
    using Ralmeno.SPDRHA.Taskbase.SPPermission;
    using Ralmeno.SPDRHA.Taskbase.SPSite;
    using Ralmeno.SPDRHA.Taskbase.SPUser;
    using Ralmeno.SPDRHA.Utility;
    using Ralmeno.SPDRHA.Utility.Sql;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using Microsoft.SharePoint.WebControls;
    using SPDR2010HAMessage;
    using SPDRHAFailoverCommon.SPDR2010HAFailoverCommon;

    /// <summary>
    /// All state is per instance: each collector keeps its own task message, sender, session id and
    /// result, so separate collectors share none of it.
    /// </summary>
    [AveVersion("$Revision: 122340 $")]
    internal class SPDR2007HACollector
    {
        private Ralmeno.Common.EvtaBex mLog;
        private Ralmeno.Common.AveMessage mTaskMsg;
        private string mTaskMsgSender;
        private string mSessionId;
        /// <summary>
        /// Held apart from mTaskMsg, so setting the result never overwrites the incoming task
        /// message.
        /// </summary>
        private Ralmeno.Common.AveMessage mResultMsg;
    }
}
