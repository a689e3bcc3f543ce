/*
 * Customises a SharePoint list view toolbar for a library connected to an external file share, and
 * adds its own Load and Synchronization drop-downs. The constructor stores the folder, permission,
 * license and view flags; CreateChildControls reads them once the base toolbar has been built.
 * CreateChildControls first binds each standard menu to a render context for the current view,
 * hides or restyles some items, and hooks the view selector. It then either hides the New, Upload
 * and Actions menus and stops, or adds FSDLLoadMenu or FSDLSynMenu depending on the current
 * folder's "AVEROOTFOLDER" property. Load handlers set item text, images and descriptions later in
 * the page lifecycle, through item fields captured during CreateChildControls.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using useful = Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;
using System.Security;
using System.Security.Permissions;
using System.Collections;
using System.Web.UI.WebControls;
using System.Text;
using System.Collections.Generic;
using WebControls = Microsoft.SharePoint.WebControls;

namespace RalmeNo.FileShare
{
    public class AveVDLMenuToolbar : Microsoft.SharePoint.WebControls.ViewToolBar
    {
        /// <summary>
        /// Item templates found in CreateChildControls and kept in fields so that the Load handlers
        /// below can set their text and images; each stays null when its item is absent.
        /// </summary>
        Microsoft.SharePoint.WebControls.MenuItemTemplate newFileMenu;
        Microsoft.SharePoint.WebControls.MenuItemTemplate newFoulderMenu;
        Microsoft.SharePoint.WebControls.MenuItemTemplate uploadMenu;
        Microsoft.SharePoint.WebControls.MenuItemTemplate multiUploadMenu;
        Microsoft.SharePoint.WebControls.MenuItemTemplate settingsMenu;
        Microsoft.SharePoint.WebControls.MenuItemTemplate showInGridViewMenu;
        /// <summary>
        /// Taken from SPContext.Current.List when the toolbar is built; its root folder's
        /// "AVEFILESHARE" key decides whether the connector menus appear at all.
        /// </summary>
        Microsoft.SharePoint.SPList videoList;
        bool isServerAlive = true;
        private Microsoft.SharePoint.SPFolder mCurrentFolder;
        private bool hasLoadper;
        private bool hasSynPer;
        private bool mIsLiscenseExpired = false;
        private bool mIsFolderBeenLoading = false;
        private bool mShowInGrid = false;
        private bool mIsThumbnailView = false;
        /// <summary>
        /// Needs SPContext.Current to have a list, because videoList is read from it here and its
        /// root folder is used later without a null check.
        /// </summary>
        public AveVDLMenuToolbar(Microsoft.SharePoint.SPFolder currentFolder, bool hasLoadPermission, bool hasSynPermission, bool isAlive, bool islicenseexpired,bool isfolderLoading,bool showingrid,bool isThumbnailView)
        {
            this.mCurrentFolder = currentFolder;
            this.isServerAlive = isAlive;
            this.hasLoadper = hasLoadPermission;
            this.hasSynPer = hasSynPermission;
            this.videoList = SPContext.Current.List;
            this.mIsLiscenseExpired = islicenseexpired;
            this.mIsFolderBeenLoading = isfolderLoading;
            mShowInGrid = showingrid;
            mIsThumbnailView = isThumbnailView;
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        public override string ID
        {
            get
            {
                return "asdfafaf";
            }
            set
            {
                base.ID = value;
            }
        }
        /// <summary>
        /// Needs the base toolbar to have built Controls[0] holding a "toolBarTbl" toolbar; if that
        /// lookup returns null, reading tb.Buttons throws.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            WebControls.ToolBar tb = (WebControls.ToolBar)Controls[0].FindControl("toolBarTbl");
            System.Collections.IEnumerator enums = ((WebControls.TemplateContainer)tb.Buttons).Controls.GetEnumerator();
            // A context for the current view, list and web is built once, set as this toolbar's
            // RenderContext, and given to each standard menu below so they all render against the
            // same view.
            Microsoft.SharePoint.SPContext selectContext = SPContext.GetContext(HttpContext.Current, SPContext.Current.ViewContext.ViewId, SPContext.Current.ListId, SPContext.Current.Web);
            base.RenderContext = selectContext;

            // The page script control is added only when not showing in grid, the view is not a
            // thumbnail view, its StyleID is empty and its type is Grid; for example, false,
            // false, "" and Grid adds it.
            if (!mShowInGrid)
            {
                if (!(mIsThumbnailView || !string.IsNullOrEmpty(RenderContext.ViewContext.View.StyleID)) && selectContext.ViewContext.ViewType == Microsoft.SharePoint.WebPartPages.ViewType.Grid)
                    Controls.Add(ConnectorGuiBase.GetGeneralScriptControl(SPContext.Current.Web.Url, AveFileUtilities.LIST_BASETYPE_VDL));
            }

            // Dispatches on each left-hand button's type; buttons of other types are left
            // unchanged.
            while (enums.MoveNext())
            {
                if (enums.Current is Microsoft.SharePoint.WebControls.NewMenu)
                {
                    WebControls.NewMenu newMenu = enums.Current as WebControls.NewMenu;
                    newMenu.RenderContext = selectContext;
                    WebControls.Menu newMenuControl = newMenu.MenuControl;
                    // Makes a click on the New button itself run a no-op script.
                    newMenuControl.ClientOnClickScript = "javascript:void(0)";
                    // Each FindControl may return null, so every item is changed only after a null
                    // check.
                    newFileMenu = newMenu.MenuTemplateControl.FindControl("New0") as WebControls.MenuItemTemplate;
                    if (newFileMenu != null)
                    {
                        newFileMenu.Visible = false;
                    }
                    newFoulderMenu = newMenu.MenuTemplateControl.FindControl("NewFolder") as WebControls.MenuItemTemplate;
                    if (newFoulderMenu != null)
                    {
                        newFoulderMenu.Description = FSDLResourceManager.GetString("MenuToolBar_NewFolderDescription");
                        // This folder image gets an absolute URL built from the web URL, while the
                        // other images in this class use server-relative paths.
                        newFoulderMenu.ImageUrl = SPContext.Current.Web.Url + "/_layouts/images/RalmeNoSPMediaConnector/newfolder.png";
                    }
                }
                else if (enums.Current is Microsoft.SharePoint.WebControls.UploadMenu)
                {
                    WebControls.UploadMenu uploadMenu = enums.Current as WebControls.UploadMenu;
                    uploadMenu.RenderContext = selectContext;
                    WebControls.Menu uploadMenuControl = uploadMenu.MenuControl;
                    uploadMenuControl.Load += new EventHandler(uploadMenuControl_Load);
                    this.uploadMenu = uploadMenu.MenuTemplateControl.FindControl("Upload") as WebControls.MenuItemTemplate;
                    if (this.uploadMenu != null)
                    {
                        // Text, image and description for the upload items are set in their Load
                        // handlers rather than here.
                        this.uploadMenu.Load += new EventHandler(uploadMenu_Load);
                    }
                    this.multiUploadMenu = uploadMenu.MenuTemplateControl.FindControl("MultipleUpload") as WebControls.MenuItemTemplate;
                    if (this.multiUploadMenu != null)
                    {
                        this.multiUploadMenu.Load += new EventHandler(multiUploadMenu_Load);
                    }
                }
                else if (enums.Current is Microsoft.SharePoint.WebControls.SettingsMenu)
                {
                    WebControls.SettingsMenu settingsMenu = enums.Current as WebControls.SettingsMenu;
                    settingsMenu.RenderContext = selectContext;
                    WebControls.Menu settingsMenuControl = settingsMenu.MenuControl;
                    this.settingsMenu = settingsMenu.MenuTemplateControl.FindControl("ListSettings") as WebControls.MenuItemTemplate;

                    if (this.settingsMenu != null)
                    {
                        this.settingsMenu.Load += new EventHandler(settingsMenu_Load);
                    }
                    // In a thumbnail view the Edit in Grid item is hidden.
                    if (mIsThumbnailView)
                    {
                        showInGridViewMenu = settingsMenu.MenuTemplateControl.FindControl("EditInGridButton") as WebControls.MenuItemTemplate;
                        if (showInGridViewMenu != null)
                        {
                            showInGridViewMenu.Visible = false;
                        }
                    }

                }
                else if (enums.Current is Microsoft.SharePoint.WebControls.ActionsMenu)
                {
                    WebControls.ActionsMenu actionsMenu = enums.Current as WebControls.ActionsMenu;
                    actionsMenu.RenderContext = selectContext;
                }
            }

            // Searches the right-hand buttons for the first view selector and stops after it.
            enums = tb.RightButtons.Controls.GetEnumerator();
            while (enums.MoveNext())
            {
                if (enums.Current is Microsoft.SharePoint.WebControls.ListViewSelector)
                {
                    WebControls.ListViewSelector newMenu = enums.Current as WebControls.ListViewSelector;
                    // This chain of FindControl calls and the Controls[0] index throw if the view
                    // selector menu is not laid out as expected.
                    WebControls.Menu ctl = (WebControls.Menu)Controls[0].FindControl("onetViewSelector").FindControl("ViewSelectorMenu").Controls[0].FindControl("Menu");
                    WebControls.ViewSelectorMenu selectorMenu = (WebControls.ViewSelectorMenu)Controls[0].FindControl("onetViewSelector").FindControl("ViewSelectorMenu");
                    // Before the view menu opens, the client calls PreOpenMenuSelector with the
                    // selector's client ID, but only when the page has defined that function.
                    ctl.ClientOnClickPreMenuOpen = "if(typeof(PreOpenMenuSelector)!='undefined')PreOpenMenuSelector('" + Controls[0].FindControl("onetViewSelector").ClientID + "');";

                    break;
                }
            }
            // When the server is not alive, the license has expired, or the list root folder lacks
            // the "AVEFILESHARE" key, Actions, New and Upload are hidden and neither connector
            // menu is added. For example, an expired license with every other flag set still
            // returns here.
            if (!this.isServerAlive || this.mIsLiscenseExpired || !this.videoList.RootFolder.Properties.ContainsKey("AVEFILESHARE"))
            {
                tb = (WebControls.ToolBar)Controls[0].FindControl("toolBarTbl");
                enums = tb.Buttons.Controls.GetEnumerator();
                while (enums.MoveNext())
                {
                    if (enums.Current is WebControls.ActionsMenu)
                    {
                        WebControls.ActionsMenu actionsMenu = enums.Current as WebControls.ActionsMenu;
                        actionsMenu.Visible = false;
                    }
                    else if (enums.Current is WebControls.NewMenu)
                    {
                        WebControls.NewMenu newMenu = enums.Current as WebControls.NewMenu;
                        newMenu.Visible = false;
                    }
                    else if (enums.Current is WebControls.UploadMenu)
                    {
                        WebControls.UploadMenu uploadMenu = enums.Current as WebControls.UploadMenu;
                        uploadMenu.Visible = false;
                    }
                }
                return;
            }
            tb = (WebControls.ToolBar)Controls[0].FindControl("toolBarTbl");
            // Adds the Load menu when the folder has no "AVEROOTFOLDER" key, no load is in
            // progress and the user has load permission; false selects the media-connector images.
            if (!this.mCurrentFolder.Properties.ContainsKey("AVEROOTFOLDER") && !this.mIsFolderBeenLoading && this.hasLoadper)
            {
                FSDLLoadMenu loadMenu = new FSDLLoadMenu(false);
                tb.Buttons.Controls.Add(loadMenu);
            }
            // Hides the standard menus when the folder's "AVEROOTFOLDER" key is missing or its
            // value is null or empty. A key whose value is "" therefore gets no Load menu (the key
            // exists), hidden menus and no Synchronization menu.
            if (!this.mCurrentFolder.Properties.ContainsKey("AVEROOTFOLDER") || this.mCurrentFolder.Properties["AVEROOTFOLDER"] == null || string.IsNullOrEmpty(this.mCurrentFolder.Properties["AVEROOTFOLDER"].ToString()))
            {
                //remove menu item
                enums = tb.Buttons.Controls.GetEnumerator();
                while (enums.MoveNext())
                {
                    if (enums.Current is WebControls.ActionsMenu)
                    {
                        WebControls.ActionsMenu actionsMenu = enums.Current as WebControls.ActionsMenu;
                        actionsMenu.Visible = false;
                    }
                    else if (enums.Current is WebControls.NewMenu)
                    {
                        WebControls.NewMenu newMenu = enums.Current as WebControls.NewMenu;
                        newMenu.Visible = false;
                    }
                    else if (enums.Current is WebControls.UploadMenu)
                    {
                        WebControls.UploadMenu uploadMenu = enums.Current as WebControls.UploadMenu;
                        uploadMenu.Visible = false;
                    }
                }
            }
            // The exact opposite of the hiding condition above, so for any folder only one of the
            // two branches runs.
            if (this.mCurrentFolder.Properties.ContainsKey("AVEROOTFOLDER") && this.mCurrentFolder.Properties["AVEROOTFOLDER"] != null && !string.IsNullOrEmpty(this.mCurrentFolder.Properties["AVEROOTFOLDER"].ToString()))
            {
                FSDLSynMenu FSDLSynMenu = new FSDLSynMenu(false);
                // The Synchronization menu is shown only to users with sync permission.
                if (this.hasSynPer && !this.mIsLiscenseExpired)
                {
                    tb.Buttons.Controls.Add(FSDLSynMenu);
                }
            }
        }

        /// <summary>
        /// Runs only when a "ListSettings" item was found, because the handler is attached only
        /// then.
        /// </summary>
        void settingsMenu_Load(object sender, EventArgs e)
        {
            settingsMenu.Text = FSDLResourceManager.GetString("VDL_MenuToolBarSettings_Text");
            settingsMenu.ImageUrl = "/_layouts/images/RalmeNoSPMediaConnector/Settings.png";
        }

        void multiUploadMenu_Load(object sender, EventArgs e)
        {
            // The text and description come from the resource manager; the image path is
            // server-relative.
            this.multiUploadMenu.Text = FSDLResourceManager.GetString("MenuToolBar_UploadMultipleText");
            this.multiUploadMenu.ImageUrl = "/_layouts/images/RalmeNoSPMediaConnector/uploadvideos.png";
            this.multiUploadMenu.Description = FSDLResourceManager.GetString("MenuToolBar_UploadMultipleDescription");
        }

        void uploadMenu_Load(object sender, EventArgs e)
        {
            this.uploadMenu.Text = FSDLResourceManager.GetString("MenuToolBar_UploadSingleText");
            this.uploadMenu.ImageUrl = "/_layouts/images/RalmeNoSPMediaConnector/uploadvideo.png";
            this.uploadMenu.Description = FSDLResourceManager.GetString("MenuToolBar_UploadSingleDescription");
        }

        void uploadMenuControl_Load(object sender, EventArgs e)
        {


        }
    }

}
