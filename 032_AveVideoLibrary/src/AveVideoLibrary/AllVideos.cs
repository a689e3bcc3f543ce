/*
 * Page code for the video list view. On load it runs the inherited page setup with no toolbar and
 * then inserts an AveVDLMenuToolbar for the root folder, built from the inherited permission,
 * license and display flags. Rendering adds the rating script ahead of the base output.
 */
using System;
using System.Web.UI;

namespace AveVideoLibrary
{
    using System;
    using Microsoft.SharePoint;
    using RalmeNo.FileShare;
    using Microsoft.SharePoint.WebPartPages;
    using Microsoft.SharePoint.WebControls;
    using Microsoft.SharePoint.Utilities;
    using Ralmeno.FSDL.Common;

    [System.CLSCompliant(false)]
    public class AllVideos : ConnectorGuiBase
    {
        public void Page_Load(object sender, EventArgs e)
        {
            try
            {
                DealPageLoadEvent(MenuToolBarType.None);
                SPFolder folder = SPContext.Current.Web.GetFolder(this.mRootFolder);
                AveVDLMenuToolbar menu = new AveVDLMenuToolbar(folder, mHasLoadPermission, mHasSynPermission, mIsAlive, mIsLicenseExpired, mIsCurrentFolderInLoadingList, mShowInGrid, false);
                // Inserted at index 0 so the toolbar renders before the web part's other controls.
                this.mWebPart.Controls.AddAt(0, menu);
            }
            catch (Exception ex)
            {
                // Load errors are logged with the page name and not rethrown, so the page still
                // renders, without the toolbar if the failure came before it was added.
                ConnectorGuiBase.mLog.Log(JallaZa.Error, "AllVideos00059", new object[] { this.PageName + " : Error happened when page load. Reason:" + ex.ToString() });
                return;
            }
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            writer.Write(@"<script src=""/_layouts/RalmeNoSPMediaConnector/AveRating.js""></script>");
            base.Render(writer);
        }
        
    }
}
