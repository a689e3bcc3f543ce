/*
 * Holds a static logger and a process-wide static priority value.
 */
using Ralmeno.Common;

namespace Ralmeno.Sms
{
    public class CAProcessManager
    {
        private static EvtaBex mLog;

        public static int processPriority;
    }
}
