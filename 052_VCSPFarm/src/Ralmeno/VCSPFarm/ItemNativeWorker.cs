/*
 * Declares an internal worker class that holds a config object, a MessageReceiver, a static
 * EvtaBex and a bool field.
 */
using Ralmeno.Common;
using Ralmeno.Foundation.Common;
using Ralmeno.Foundation.Common.Action;
using Ralmeno.VCSPFarm.ConfigurationObject;
using Ralmeno.VCSPFarm.ConstantDefinition;
using Ralmeno.VCSPFarm.Symbol;
using Ralmeno.VCSPFarm.Message;
using Ralmeno.VCSPFarm.Common;
using Ralmeno.VCSPFarm.AgentLib.jre;
using Ralmeno.VCSPFarm.Native.Stub;
using Microsoft.Win32;
using Ralmeno.VCSPFarm.AgentLib;
using Ralmeno.VCSPFarm.DBUtility;
using Ralmeno.MessageReceiver;
using Ralmeno.VCSPFarm.JobReport.ReportItem;
using Ralmeno.VCSPFarm.JobReport;

namespace Ralmeno.VCSPFarm
{
    class ItemNativeWorker
    {
        /// <summary>
        /// Static, so every instance shares the same reference.
        /// </summary>
        private static EvtaBex mLog;
        /// <summary>
        /// Starts null; code that reads its fields needs it assigned first.
        /// </summary>
        private ItemControlConfig mConfig = null;
        private MessageReceiver mMessageReceiver;
        private bool KillJobProgressReportThread = false;
    }
}
