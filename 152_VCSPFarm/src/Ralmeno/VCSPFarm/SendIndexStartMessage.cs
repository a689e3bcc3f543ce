/*
 * Keeps one static EvtaBex log reference shared process-wide, null until assigned.
 */
using Ralmeno.Common;
using Ralmeno.SP2007Farm;

namespace Ralmeno.VCSPFarm
{
    class SendIndexStartMessage
    {
        public static EvtaBex mLog;
    }
}
