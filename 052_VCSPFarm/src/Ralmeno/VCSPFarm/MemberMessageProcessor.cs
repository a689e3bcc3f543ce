/*
 * Implements the IMessageProcessor interface and keeps one private per-instance EvtaBex field;
 * with no access modifier, the class is internal to its assembly.
 */
using Ralmeno.Common;
using Ralmeno.Foundation.Common;
using Ralmeno.Foundation.Common.Action;
using Ralmeno.VCSPFarm.ConfigurationObject;
using Ralmeno.VCSPFarm.ConstantDefinition;
using Ralmeno.VCSPFarm.Symbol;
using Ralmeno.VCSPFarm.Message;
using Ralmeno.VCSPFarm.Common;
using Ralmeno.VCSPFarm.JobReport.ReportItem;
using Ralmeno.VCSPFarm.AgentLib.connector;
using Ralmeno.VCSPFarm.AgentLib;
using Ralmeno.VCSPFarm.JobReport;

namespace Ralmeno.VCSPFarm
{
    class MemberMessageProcessor : IMessageProcessor
    {
        private EvtaBex mLog;
    }
}
