/*
 * Holds only a static EvtaBex field, mLog, and no other members.
 */
using Ralmeno.Common;

namespace AveCheckUserUtility
{
    public class AveCheckUserReporter
    {
        #region Properties
        private static EvtaBex mLog;
        #endregion
    }
}
