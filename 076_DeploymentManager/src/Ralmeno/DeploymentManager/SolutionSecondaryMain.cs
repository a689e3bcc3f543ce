/*
 * Keeps the main run's shared static state: a logger, one config, a relay to the agent, and a
 * keep-alive thread with its stop flag.
 */
using Ralmeno.Common;
using Ralmeno.Common.Administration;
using System.Threading;
using Ralmeno.Common.Utility;

// åœ¨æ­¤å¤„è®¾ç½®æ‰€æœ‰ç­¾å? ************************************************/////

namespace Ralmeno.DeploymentManager
{
    //ä¸»æ‰§è¡Œé€»è¾‘
    public class SolutionSecondaryMain
    {
        #region  é™æ€å˜é‡
        static EvtaBex mLog;
        /// <summary>
        /// Static, so one config is shared by all main-logic code.
        /// </summary>
        static SolutionSecondaryConfig mConfig;
        private static MessageRelayStation relay = null;   //DPManagerä¸ŽAgenté—´é€šè®¯ç®¡é“?
        #endregion

        #region é€šä¿¡å’Œä¿æŒå¿ƒè·³

        private static bool KillKeepAliveThred; //æŽ§åˆ¶ æ¶ˆæ¯çº¿ç¨‹ æ­£å¸¸å·¥ä½œçš„å®Œç»“æ ‡å¿?
        private static Thread KeepAliveThread; //ç”¨äºŽå‘é€å¿ƒè·³ä»¥åŠè½¬å‘æ¶ˆæ¯çš„çº¿ç¨‹

        #endregion
    }
}
