/*
 * A subclass of WebAppInfo that keeps every base field and adds only a static reference to
 * EvtaBex.Instance.
 */
using Ralmeno.Common;
using System.Management;

namespace Ralmeno.SPDR2007HA
{
    public class AdminWebappInfo : WebAppInfo
    {
        #region Variable Name
        private static EvtaBex mLog = EvtaBex.Instance;
        #endregion
    }
}
