/*
 * Keeps static state for the process: one logger, a keep-alive thread stop flag and one
 * configuration.
 */
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    class AveNativeMemberControl
    {
        private static EvtaBex mLog = new EvtaBex();
        private static bool KillKeepAliveThred = false;
        private static MemberControlConfig mConfig = new MemberControlConfig();
    }
}
