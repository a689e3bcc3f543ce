/*
 * Internal class keeping a static current config path and a static EvtaBex log.
 */
using Ralmeno.Common;

namespace AveCheckUserUtility
{
    internal class FBAConfigCopy
    {
        #region Properties
        private static string mCurrentConfigPath;
        private static EvtaBex mLog;
        #endregion
    }
}
