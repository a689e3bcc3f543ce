/*
 * Class holding one static EvtaBex logger shared by all instances.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
	[AveVersion("$Revision: 114787 $")]
    public class ReportSender
    {
        private static EvtaBex mLog;
    }
}
