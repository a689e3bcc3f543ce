/*
 * Declares a class holding one EvtaBex that is public as well as static, so other code can use it
 * directly.
 */
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    public class XmlToObjectsConverter
    {
        public static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");
    }
}
