/*
 * Keeps an original and a current WebHandlerImage, with parameterized SQL to add and remove rows
 * in EventsTable.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;


using Ralmeno.Common;


namespace Ralmeno.Replicator2010
{
    [Ralmeno.Common.AveVersion("$Revision: 106043 $")]
    public class WebHandlerImageManager
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private static string AddEventCmd= "Insert into EventsTable (EventMessageID, E_Type, EventGuid, ParentGuid, SiteGuid)values (@EventMessageID, @E_Type, @EventGuid, @ParentGuid, @SiteGuid)";
        /// <summary>
        /// Deletes by EventGuid alone, so every row with that Guid is removed whatever its site or
        /// parent.
        /// </summary>
        private static string RemoveEventCmd = "Delete from EventsTable Where EventGuid = @EventGuid";
        
        private UrlAndGuidRelations mUrlAndRelations;
        private WebHandlerImage mOriginalImage;
        private WebHandlerImage mCurrentImage;
        private string mAssemblyName;
        private string[] mEventHandlerClassNames;
    }
}
