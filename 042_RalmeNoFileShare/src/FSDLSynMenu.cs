/*
 * Builds a toolbar drop-down labelled from the "FSDL_Synchronization" resource, with three items
 * that call the page's Synchronization script with 'folder', 'list' or 'ViewReport'. The first two
 * synchronise the current folder alone or together with its subfolders, and the third opens the
 * report of the latest job, going by the resource keys used for their text. The constructor flag
 * chooses the file-connector images when true and the media-connector images when false.
 * AveVDLMenuToolbar adds this menu only for a folder with a non-empty "AVEROOTFOLDER" value, and
 * passes false. SetMenuItemProperties turns on large icons after the base setup.
 */
using System;
using System.Text;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;

namespace RalmeNo.FileShare
{
    public class FSDLSynMenu : Microsoft.SharePoint.WebControls.ToolBarMenuButton
    {
        public FSDLSynMenu(bool isFileShare)
        {
            mIsFileShare = isFileShare;
        }

        public override string Text
        {
            get { return FSDLResourceManager.GetString("FSDL_Synchronization"); }
        }

        /// <summary>
        /// Builds one item with an empty permission mask and any permission context, so the item
        /// itself adds no permission check. An empty imageUrl falls back to the stock new-item
        /// image, and a name with no slash is placed under "/_layouts/images/", so "sync.png"
        /// becomes "/_layouts/images/sync.png". A non-empty navigateUrl wins over the click script.
        /// </summary>
        public override MenuItemTemplate AddMenuItem(string id, string displayName, string imageUrl, string description, string navigateUrl, string onClickScript)
        {
            MenuItemTemplate menuItemTemplate = new MenuItemTemplate();
            menuItemTemplate.ID = id;
            menuItemTemplate.Text = displayName;
            menuItemTemplate.Description = description;
            menuItemTemplate.Permissions = SPBasePermissions.EmptyMask;
            menuItemTemplate.PermissionContext = PermissionContext.Any;
            if (string.IsNullOrEmpty(imageUrl))
            {
                imageUrl = "/_layouts/images/MenuNewItem.gif";
                menuItemTemplate.ImageUrl = imageUrl;
            }
            else
            {
                if (imageUrl.IndexOf("/") == -1)
                {
                    imageUrl = "/_layouts/images/" + imageUrl;
                }
                menuItemTemplate.ImageUrl = imageUrl;
            }
            

            if (string.IsNullOrEmpty(navigateUrl))
            {
                menuItemTemplate.ClientOnClickScript = onClickScript;
            }
            else
            {
                menuItemTemplate.ClientOnClickNavigateUrl = navigateUrl;
            }
            base.MenuTemplateControl.Controls.Add(menuItemTemplate);
            return menuItemTemplate;
        }
        /// <summary>
        /// Each call passes permissions and a context, so it resolves to the base overload with
        /// that signature rather than directly to the six-argument override above. The empty
        /// navigate URL leaves each item running its Synchronization script.
        /// </summary>
        protected override void AddMenuItems()
        {
            if (mIsFileShare)
            {
                AddMenuItem("SynFolder", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenu_SynCF"),
                    "/_layouts/images/RalmeNoSPFileConnector/synchronizecurrentfolder.png", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenuDsp_SynCF"),
                    "", "javascript:Synchronization('folder');", SPBasePermissions.EmptyMask, PermissionContext.Any);
                AddMenuItem("SynList", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenu_SynCFAndSF"),
                    "/_layouts/images/RalmeNoSPFileConnector/synchronizecurrentfolderandsubfolder.png", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenuDsp_SynCFAndSF"),
                    "", "javascript:Synchronization('list');", SPBasePermissions.EmptyMask, PermissionContext.Any);
                AddMenuItem("ViewReport", FSDLResourceManager.GetString("Page_Syn_ViewReport"),
                    "/_layouts/images/RalmeNoSPFileConnector/Viewreport.png", FSDLResourceManager.GetString("Page_Syn_LastestJobReport"),
                    "", "javascript:Synchronization('ViewReport');", SPBasePermissions.EmptyMask, PermissionContext.Any);
                // Returning here keeps the media-connector items from also being added under the
                // file-share ones.
                return;
            }
            AddMenuItem("SynFolder", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenu_SynCF"),
                "/_layouts/images/RalmeNoSPMediaConnector/synchronizecurrentfolder.png", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenuDsp_SynCF"),
                "", "javascript:Synchronization('folder');", SPBasePermissions.EmptyMask, PermissionContext.Any);
            AddMenuItem("SynList", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenu_SynCFAndSF"),
                "/_layouts/images/RalmeNoSPMediaConnector/synchronizecurrentfolderandsubfolder.png", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenuDsp_SynCFAndSF"),
                "", "javascript:Synchronization('list');", SPBasePermissions.EmptyMask, PermissionContext.Any);
            AddMenuItem("ViewReport", FSDLResourceManager.GetString("Page_Syn_ViewReport"),
                "/_layouts/images/RalmeNoSPMediaConnector/Viewreport.png", FSDLResourceManager.GetString("Page_Syn_LastestJobReport"),
                "", "javascript:Synchronization('ViewReport');", SPBasePermissions.EmptyMask, PermissionContext.Any);
        }

        protected override void SetMenuItemProperties()
        {
            base.SetMenuItemProperties();
            base.MenuTemplateControl.LargeIconMode = true;
        }

        #region prop
        /// <summary>
        /// Defaults to true, but the constructor always overwrites it.
        /// </summary>
        private bool mIsFileShare = true;
        #endregion
    }

}
