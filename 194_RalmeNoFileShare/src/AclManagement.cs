/*
 * Declares a class holding one static EvtaBex, built from the product constant, a log category and
 * this class's name.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WebPartPages;
using System.Security.Principal;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    public class AclManagement
    {
        #region Field
        /// <summary>
        /// In a static initializer the running method is the type initializer, so DeclaringType is
        /// this class; adding an empty string turns it into its full name, e.g.
        /// RalmeNo.FileShare.AclManagement.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");
        #endregion
    }
}
