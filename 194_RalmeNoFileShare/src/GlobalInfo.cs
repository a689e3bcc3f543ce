/*
 * Shares process-wide static state: an unnamed Mutex, visible only inside this process, plus a
 * thread list and a Hashtable. Neither collection locks itself for concurrent writers.
 */
using System.Collections;
using System.Threading;
using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    public class GlobalInfo
    {
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");
        public static Mutex mMutex = new Mutex();
        public static ArrayList ThreadList = new ArrayList();

        /// <summary>
        /// 数据转移的hashtable
        /// </summary>
        public static Hashtable ThreadHT = new Hashtable();
    }
}
