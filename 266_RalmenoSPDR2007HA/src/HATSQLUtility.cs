using Ralmeno.Common;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 107276 $")]
    public class HATSQLUtility
    {
        #region Variable Name

        /// <summary>
        /// Timeouts in seconds: 2,592,000 is 30 days for a whole script, while 3,600 is one hour
        /// for a single query.
        /// </summary>
        private const int commandOutTime = 2592000;//the whole time of tsql script is allowed
        private const int smallCommandOutTime = 3600;//the timeout time of a single query.
        private static EvtaBex mLog = EvtaBex.Instance;
        #endregion Variable Name
    }
}
