/*
 * Declares a class holding only a static EvtaBex for its category.
 */
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    public class PropertyReader
    {
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");
    }
}
