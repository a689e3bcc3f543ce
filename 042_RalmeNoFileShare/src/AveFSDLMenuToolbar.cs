/*
 * Customizes a SharePoint list-view toolbar for a file share library. After the base toolbar is
 * built, CreateChildControls walks the left-hand buttons to bind them to a new SPContext, swap
 * icons and hook the settings item. It then attaches a pre-open script to the view selector, and
 * finally hides New, Upload and Actions or adds load and sync menus. Those last choices depend on
 * the root folder's AVEFILESHARE property, the current folder's AVEROOTFOLDER property, and the
 * permission, license and loading flags given to the constructor. settingsMenu_Load runs later,
 * using the template captured during the walk.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using RalmeNo.FileShare;

namespace RalmeNo.FileShare
{
    public class AveFSDLMenuToolbar : ViewToolBar
    {
          /// <summary>
          /// Folder whose AVEROOTFOLDER property decides whether the load or sync menu is added and
          /// whether New, Upload and Actions stay visible.
          /// </summary>
          private SPFolder mCurrentFolder;
        #region field
        /// <summary>
        /// Gates adding FSDLLoadMenu; hasSynPer gates FSDLSynMenu in the same way.
        /// </summary>
        private bool hasLoadper;
        private bool hasSynPer;

        /// <summary>
        /// When true, New, Upload and Actions are hidden and neither the load nor the sync menu is
        /// added.
        /// </summary>
        private bool mIsLiscenseExpired;
        /// <summary>
        /// When true, no load menu is added even for a folder without AVEROOTFOLDER.
        /// </summary>
        private bool mIsCurrentFolderLoading;
        /// <summary>
        /// Only stores the flags; every control change waits until CreateChildControls reads them.
        /// </summary>
        public AveFSDLMenuToolbar(SPFolder currentFolder,bool hasLoadPermission,bool hasSynPermission,bool isAlive,bool islicensexpired,bool isFolderLoading,bool showingrid)
        {
            mCurrentFolder=currentFolder;
            isServerAlive=isAlive;
            hasLoadper=hasLoadPermission;
            hasSynPer=hasSynPermission;
            mIsLiscenseExpired=islicensexpired ;
            mIsCurrentFolderLoading=isFolderLoading;
            mShowInGrid = showingrid;
        }

        /// <summary>
        /// Set during the button walk and left null when the base template has no item with the
        /// searched ID; settingsMenu is read again later by settingsMenu_Load.
        /// </summary>
        private MenuItemTemplate newFileMenu;
        private MenuItemTemplate newFoulderMenu;
        private MenuItemTemplate uploadMenu;
        private MenuItemTemplate multiUploadMenu;
        private MenuItemTemplate settingsMenu;
        /// <summary>
        /// When true, the general script control is added even for a plain grid view.
        /// </summary>
        private bool mShowInGrid;

        /// <summary>
        /// The constructor overwrites this default; false hides New, Upload and Actions and stops
        /// CreateChildControls before any load or sync menu is added.
        /// </summary>
        private bool isServerAlive = true;
        #endregion

        #region property
        public override string ID
        {
            get
            {
                return base.ID;
            }
            set
            {
                base.ID = value;
            }
        }

        public override string ClientID
        {
            get
            {
                return base.ClientID;
            }
        }
        #endregion

        #region method

        protected override void CreateChildControls()
        {

            // Must run first so that Controls[0] holds the template containing "toolBarTbl"; the
            // found control is used without a null check.
            base.CreateChildControls();
            ToolBar toolBar = (ToolBar)this.Controls[0].FindControl("toolBarTbl");

            System.Collections.IEnumerator buttonEnumerator = toolBar.Buttons.Controls.GetEnumerator();
            // One context for the current view, list and web is shared by the toolbar and every
            // menu below, so they all render against the same view.
            SPContext mContext = SPContext.GetContext(System.Web.HttpContext.Current, SPContext.Current.ViewContext.ViewId, SPContext.Current.ListId, SPContext.Current.Web);
            this.RenderContext = mContext;
            // Example: a grid view with no StyleID and mShowInGrid false fails all three tests and
            // gets no script control; any non-grid view gets it.
            if (mShowInGrid || !string.IsNullOrEmpty(this.RenderContext.ViewContext.View.StyleID) || mContext.ViewContext.ViewType != Microsoft.SharePoint.WebPartPages.ViewType.Grid)
            {
                Controls.Add(ConnectorGuiBase.GetGeneralScriptControl(SPContext.Current.Web.Url, AveFileUtilities.LIST_BASETYPE_FSDL));
            }
            while (buttonEnumerator.MoveNext())
            {
                if (buttonEnumerator.Current is NewMenu)
                {
                    NewMenu menu = (NewMenu)buttonEnumerator.Current;
                    menu.RenderContext = mContext;
                    Menu pmenu = menu.MenuControl;
                    // Only the icon of the "New0" item is changed; the folder item also gets a
                    // resource-based description.
                    this.newFileMenu = menu.MenuTemplateControl.FindControl("New0") as MenuItemTemplate;
                    if (this.newFileMenu != null)
                    {
                        this.newFileMenu.ImageUrl = "/_layouts/images/RalmeNoSPFileConnector/newdocument.png";
                    }
                    this.newFoulderMenu = menu.MenuTemplateControl.FindControl("NewFolder") as MenuItemTemplate;
                    if (this.newFoulderMenu != null)
                    {
                        this.newFoulderMenu.Description = FSDLResourceManager.GetString("MenuToolBar_NewFolderDescription");
                        this.newFoulderMenu.ImageUrl = "/_layouts/images/RalmeNoSPFileConnector/newfolder.png";
                    }
                }
                else if (buttonEnumerator.Current is UploadMenu)
                {
                    UploadMenu menu = buttonEnumerator.Current as UploadMenu;
                    menu.RenderContext = mContext;
                    Menu pmenu = menu.MenuControl;
                    this.uploadMenu = menu.MenuTemplateControl.FindControl("Upload") as MenuItemTemplate;
                    if (this.uploadMenu != null)
                    {
                        this.uploadMenu.ImageUrl = "/_layouts/images/RalmeNoSPFileConnector/uploaddocument.png";
                    }
                    this.multiUploadMenu = menu.MenuTemplateControl.FindControl("MultipleUpload") as MenuItemTemplate;
                    if (this.multiUploadMenu != null)
                    {
                        this.multiUploadMenu.ImageUrl = "/_layouts/images/RalmeNoSPFileConnector/uploadmultipledocument.png";
                    }
                }
                else if (buttonEnumerator.Current is SettingsMenu)
                {
                    SettingsMenu menu = buttonEnumerator.Current as SettingsMenu;
                    menu.RenderContext = mContext;
                    Menu pmenu = menu.MenuControl;
                    this.settingsMenu = menu.MenuTemplateControl.FindControl("ListSettings") as MenuItemTemplate;
                    if (this.settingsMenu != null)
                    {
                        // Text and icon are applied when the item loads, through
                        // settingsMenu_Load, rather than here.
                        this.settingsMenu.Load += new EventHandler(settingsMenu_Load);
                    }
                }
                else if (buttonEnumerator.Current is ActionsMenu)
                {
                    ActionsMenu menu= buttonEnumerator.Current as ActionsMenu;
                    menu.RenderContext = mContext;
                }
            }
            // Right-hand buttons: only the first ListViewSelector is handled, then the loop stops.
            buttonEnumerator = toolBar.RightButtons.Controls.GetEnumerator();

            while (buttonEnumerator.MoveNext())
            {
                if (buttonEnumerator.Current is ListViewSelector)
                {
                    ListViewSelector menu=buttonEnumerator.Current as ListViewSelector;
                    // Drills from the "onetViewSelector" container into "ViewSelectorMenu", then
                    // its first child's "Menu" control; a missing control throws here.
                    Menu pmenu=(Menu)((menu.Controls[0].FindControl("onetViewSelector")).FindControl("ViewSelectorMenu")).Controls[0].FindControl("Menu");
                    ViewSelectorMenu vmenu = (ViewSelectorMenu)((menu.Controls[0].FindControl("onetViewSelector")).FindControl("ViewSelectorMenu"));
                    // The script checks that PreOpenMenuSelector exists on the page before calling
                    // it with the container's client ID.
                    pmenu.ClientOnClickPreMenuOpen = "if(typeof(PreOpenMenuSelector)!='undefined')PreOpenMenuSelector('" + menu.Controls[0].FindControl("onetViewSelector").ClientID + "');";
                    break;
                }
            }

            SPList list = SPContext.Current.List;
            // If the server is down, or the list root folder lacks a non-empty AVEFILESHARE value,
            // the three menus are hidden and the method returns, so no load or sync menu is ever
            // added.
            if (!isServerAlive||!list.RootFolder.Properties.ContainsKey("AVEFILESHARE")|| String.IsNullOrEmpty(list.RootFolder.Properties["AVEFILESHARE"].ToString()))
            {
                toolBar = (ToolBar)this.Controls[0].FindControl("toolBarTbl");
                buttonEnumerator = toolBar.Buttons.Controls.GetEnumerator();
                while (buttonEnumerator.MoveNext())
                {
                    if (buttonEnumerator.Current is ActionsMenu)
                    {
                        ActionsMenu menu = buttonEnumerator.Current as ActionsMenu;
                        menu.Visible = false;
                    }
                    else if (buttonEnumerator.Current is NewMenu)
                    {
                        NewMenu menu = (NewMenu)buttonEnumerator.Current;
                        menu.Visible = false;
                    }
                    else if (buttonEnumerator.Current is UploadMenu)
                    {
                        UploadMenu menu = buttonEnumerator.Current as UploadMenu;
                        menu.Visible = false;
                    }
                }
                return;
            }

            ToolBar toolBar1 = (ToolBar)this.Controls[0].FindControl("toolBarTbl");
            // Example: a folder without AVEROOTFOLDER, not loading, with load permission and a
            // valid license gets the load menu; any one flag failing suppresses it.
            if (!mCurrentFolder.Properties.ContainsKey("AVEROOTFOLDER") && !mIsCurrentFolderLoading && hasLoadper && !mIsLiscenseExpired)
            {
                FSDLLoadMenu loadMenu = new FSDLLoadMenu(true);
                toolBar1.Buttons.Controls.Add(loadMenu);
            }
            // Either a missing or empty AVEROOTFOLDER or an expired license hides New, Upload and
            // Actions in the current folder.
            if (!mCurrentFolder.Properties.ContainsKey("AVEROOTFOLDER") || mIsLiscenseExpired || mCurrentFolder.Properties["AVEROOTFOLDER"] == null || string.IsNullOrEmpty(mCurrentFolder.Properties["AVEROOTFOLDER"].ToString()))
            {
                System.Collections.IEnumerator buttonEnumerator1 = toolBar1.Buttons.Controls.GetEnumerator();
                while (buttonEnumerator1.MoveNext())
                {
                    if (buttonEnumerator1.Current is ActionsMenu)
                    {
                        ActionsMenu menu = buttonEnumerator1.Current as ActionsMenu;
                        menu.Visible = false;
                    }
                    else if (buttonEnumerator1.Current is NewMenu)
                    {
                        NewMenu menu = buttonEnumerator1.Current as NewMenu;
                        menu.Visible = false;
                    }
                    else if (buttonEnumerator1.Current is UploadMenu)
                    {
                        UploadMenu menu = buttonEnumerator1.Current as UploadMenu;
                        menu.Visible = false;
                    }
                }
            }
            // Example: AVEROOTFOLDER is non-empty, hasSynPer is true and the license is valid, so
            // the menus stay and the sync menu is added; without permission the menu object is
            // created but never added.
            if (mCurrentFolder.Properties.ContainsKey("AVEROOTFOLDER") && mCurrentFolder.Properties["AVEROOTFOLDER"] != null && !string.IsNullOrEmpty(mCurrentFolder.Properties["AVEROOTFOLDER"].ToString()))
            {
                FSDLSynMenu SynMenu = new FSDLSynMenu(true);
                if (hasSynPer && !mIsLiscenseExpired)
                {
                    toolBar1.Buttons.Controls.Add(SynMenu);
                }
            }
        }

        /// <summary>
        /// Runs only when settingsMenu was found, since it is subscribed only in that case.
        /// </summary>
        void settingsMenu_Load(object sender, EventArgs e)
        {
            //-change the library setting name  and image 
            this.settingsMenu.Text = FSDLResourceManager.GetString("FSDL_List_Settings_Title");
            this.settingsMenu.ImageUrl = "/_layouts/images/RalmeNoSPFileConnector/Settings.png";
        }
        #endregion
    }
}
