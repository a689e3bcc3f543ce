/*
 * Exposes a static IsSharePoint14 check that forwards to FSDLVersionUtils.IsSharePointVersion14 on
 * every read, with no caching.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    public class FSDLChecker
    {
        #region Field
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");
        #endregion

        #region Method
        #region property
        public static bool IsSharePoint14
        {
            // NoInlining keeps the getter a real call, so it stays visible in stack traces and is
            // not folded into callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FSDLVersionUtils.IsSharePointVersion14; }
        }
        #endregion
        #endregion
    }
}
