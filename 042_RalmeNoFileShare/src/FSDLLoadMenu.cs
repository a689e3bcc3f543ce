/*
 * Builds a toolbar drop-down labelled from the "FSDL_Load" resource, with two items that call the
 * page's LoadItem script for the current folder only ('current') or for the folder and its
 * subfolders ('sub'). The constructor flag chooses the image folder: true uses the file-connector
 * images and false the media-connector images. AveVDLMenuToolbar creates it with false.
 * SetMenuItemProperties switches the menu to large icons after the base setup.
 */
using System;
using System.Text;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;

namespace RalmeNo.FileShare
{
    public class FSDLLoadMenu : Microsoft.SharePoint.WebControls.ToolBarMenuButton
    {
        public FSDLLoadMenu(bool isFileShare)
        {
            mIsFileShare = isFileShare;
        }

        public override string Text
        {
            get { return FSDLResourceManager.GetString("FSDL_Load"); }
        }

        /// <summary>
        /// Builds one item with an empty permission mask and any permission context. An empty
        /// imageUrl becomes the stock new-item image, and a bare file name gets the layouts images
        /// folder added, so "x.png" becomes "/_layouts/images/x.png". A non-empty navigateUrl is
        /// used in place of the click script.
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
        /// These calls pass permissions and a context, so they resolve to the base overload with
        /// that signature rather than directly to the six-argument override above. In both branches
        /// the navigate URL is empty, so each item runs its script.
        /// </summary>
        protected override void AddMenuItems()
        {
            if (mIsFileShare)
            {
                AddMenuItem("LoadFolder", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenu_LoadCF"),
                    "/_layouts/images/RalmeNoSPFileConnector/loadcurrentfolder.png", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenuDsp_LoadCF"), "",
                    "JavaScript:return LoadItem('current');", SPBasePermissions.EmptyMask, PermissionContext.Any);
                AddMenuItem("LoadList", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenu_LoadCFAndSF"),
                    "/_layouts/images/RalmeNoSPFileConnector/loadcurrentfolderandsubfolder.png", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenuDsp_LoadCFAndSF"), "",
                    "JavaScript:return LoadItem('sub');", SPBasePermissions.EmptyMask, PermissionContext.Any);
                // The file-share items are added here, and the return keeps the media-connector
                // items from being added as well.
                return;
            }
            AddMenuItem("LoadFolder", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenu_LoadCF"),
                "/_layouts/images/RalmeNoSPMediaConnector/loadcurrentfolder.png", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenuDsp_LoadCF"), "",
                "JavaScript:return LoadItem('current');", SPBasePermissions.EmptyMask, PermissionContext.Any);
            AddMenuItem("LoadList", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenu_LoadCFAndSF"),
                "/_layouts/images/RalmeNoSPMediaConnector/loadcurrentfolderandsubfolder.png", FSDLResourceManager.GetString("Alldoc_Page_TollbarMenuDsp_LoadCFAndSF"), "",
                "JavaScript:return LoadItem('sub');", SPBasePermissions.EmptyMask, PermissionContext.Any);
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
