/*
 * Declares an internal class whose only member is a public static EvtaBex field.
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
using Microsoft.Win32;
using Ralmeno.VCSPFarm.AgentLib;
using Ralmeno.VCSPFarm.DBUtility;
using Ralmeno.MessageReceiver;
using Ralmeno.VCSPFarm.JobReport.ReportItem;
using Ralmeno.VCSPFarm.JobReport;

namespace Ralmeno.VCSPFarm
{
    class AveNativeItemControl
    {
        /// <summary>
        /// Static, so one reference is shared by all code in the process; it stays null until
        /// something assigns it.
        /// </summary>
        public static EvtaBex mLog;		
    }
}
