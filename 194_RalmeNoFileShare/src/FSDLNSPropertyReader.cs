/*
 * Defines a FileType enum and a reader class that holds property and permission mapping tables,
 * its own BasicConnection and a target SPList, plus static EvtaBex and GlobalConfig fields.
 */
using Microsoft.SharePoint;
using System.Collections;
using Ralmeno.Common;
using System.Runtime.CompilerServices;
using RalmeNo.FileShare;

namespace RalmeNo.FileShare
{
    public enum FileType
    {
        /// <summary>
        /// This is the only member, so default(FileType), which is 0, matches no named value.
        /// </summary>
        office = 1,
    }

    public class FSDLNSPropertyReader
    {
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");

        private static GlobalConfig mGlobalConfig = new GlobalConfig();

        private Hashtable mPropertyMappingTable;
        private Hashtable mPermissionMappingTable;
        private BasicConnection mMediaConn = new BasicConnection();
        private SPList mList;
    }
}
