/*
 * A SharePoint item event receiver holding only static state: an EvtaBex with its own category
 * string, a slot for one instance of itself, and a public restore switch that starts false.
 */
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Utilities;
using System.IO;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    public class AveFSDLItemEventHandlerControl : SPItemEventReceiver
    {
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, "AveFSDLSPItemEventReceiver", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + ""); 
        private static AveFSDLItemEventHandlerControl mInstance;
        public static bool DisableInRestore = false;
    }
}
