/*
 * Tallies a job's outcome: total, succeeded, succeeded-with-error and failed node counts, all
 * starting at 0. DataSize is a long, so totals above 2,147,483,647 fit.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    public class FSDLJobResult
    {
        #region Field
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");

        public int TotalNodeNum;
        public int TotalSucceedNodeNum;
        public int TotalSucceedWithErrorNodeNum;
        public int TotalFailedNodeNum;
        #endregion

        #region Method
        #region Get & Set
        public long DataSize
        {
            // NoInlining on both accessors keeps them as separate calls even though they are
            // auto-implemented.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        #endregion
        #endregion
    }
}
