// Stand-in for the list view toolbar of Microsoft.SharePoint.WebControls: ViewToolBar, the ToolBar
// table it builds ("toolBarTbl"), the standard menus on it (New, Upload, Actions, Settings, the view
// selector) and the menu item templates they hold. The standard menus hold the items the host gives
// them (New0, NewFolder, Upload, MultipleUpload, ListSettings), so code that looks them up finds them.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebControls
{
    public enum PermissionContext
    {
        CurrentFolder,
        CurrentItem,
        CurrentList,
        CurrentSite,
        CurrentWeb,
        RootSite,
        Any,
    }

    public class MenuItemTemplate : Control
    {
        public MenuItemTemplate() { }

        public MenuItemTemplate(string text, string imageUrl)
        {
            Text = text;
            ImageUrl = imageUrl;
        }

        public string Text { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public string ClientOnClickScript { get; set; }
        public string ClientOnClickNavigateUrl { get; set; }
        public SPBasePermissions Permissions { get; set; }
        public PermissionContext PermissionContext { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<ie:menuitem id=\"{0}\" text=\"{1}\" description=\"{2}\" iconSrc=\"{3}\" onMenuClick=\"{4}\"></ie:menuitem>",
                ID, Text, Description, ImageUrl, ClientOnClickNavigateUrl ?? ClientOnClickScript);
        }
    }

    /// <summary>The items of a menu; FindControl looks among them.</summary>
    public class MenuTemplate : Control, INamingContainer
    {
        public bool LargeIconMode { get; set; }
    }

    public class Menu : Control
    {
        public string Text { get; set; }
        public string ClientOnClickScript { get; set; }
        public string ClientOnClickPreMenuOpen { get; set; }
    }

    public class ToolBarMenuButton : Control
    {
        private readonly MenuTemplate mMenuTemplate = new MenuTemplate();
        private readonly Menu mMenu = new Menu();
        private bool mItemsAdded;

        public virtual string Text { get; set; }
        public SPContext RenderContext { get; set; }
        /// <summary>The menu's items; the first use adds the button's own items.</summary>
        public MenuTemplate MenuTemplateControl
        {
            get
            {
                if (!mItemsAdded)
                {
                    mItemsAdded = true;
                    AddMenuItems();
                    SetMenuItemProperties();
                }
                return mMenuTemplate;
            }
        }
        public Menu MenuControl { get { return mMenu; } }

        public virtual MenuItemTemplate AddMenuItem(string id, string displayName, string imageUrl, string description, string navigateUrl, string onClickScript)
        {
            return AddMenuItem(id, displayName, imageUrl, description, navigateUrl, onClickScript, SPBasePermissions.EmptyMask, PermissionContext.CurrentList);
        }

        public MenuItemTemplate AddMenuItem(string id, string displayName, string imageUrl, string description, string navigateUrl, string onClickScript, SPBasePermissions permissions, PermissionContext context)
        {
            MenuItemTemplate item = new MenuItemTemplate(displayName, imageUrl);
            item.ID = id;
            item.Description = description;
            item.ClientOnClickNavigateUrl = string.IsNullOrEmpty(navigateUrl) ? null : navigateUrl;
            item.ClientOnClickScript = onClickScript;
            item.Permissions = permissions;
            item.PermissionContext = context;
            MenuTemplateControl.Controls.Add(item);
            return item;
        }

        protected virtual void AddMenuItems() { }

        protected virtual void SetMenuItemProperties() { }

        protected override void CreateChildControls()
        {
            Controls.Add(mMenu);
            Controls.Add(MenuTemplateControl);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureChildControls();
            writer.Write("<span class=\"ms-menutoolbar\" id=\"{0}\">{1}", ClientID, Text);
            MenuTemplateControl.RenderControl(writer);
            writer.Write("</span>");
        }
    }

    public class NewMenu : ToolBarMenuButton
    {
        protected override void AddMenuItems()
        {
            AddMenuItem("New0", "New Document", "/_layouts/images/NewDoc.gif", "", "", "");
            AddMenuItem("NewFolder", "New Folder", "/_layouts/images/NewFolder.gif", "", "", "");
        }
    }

    public class UploadMenu : ToolBarMenuButton
    {
        protected override void AddMenuItems()
        {
            AddMenuItem("Upload", "Upload Document", "/_layouts/images/UpDoc.gif", "", "", "");
            AddMenuItem("MultipleUpload", "Upload Multiple Documents", "/_layouts/images/UpMulti.gif", "", "", "");
        }
    }

    public class ActionsMenu : ToolBarMenuButton
    {
    }

    public class SettingsMenu : ToolBarMenuButton
    {
        protected override void AddMenuItems()
        {
            AddMenuItem("ListSettings", "List Settings", "/_layouts/images/ListSet.gif", "", "", "");
        }
    }

    /// <summary>Holds the controls a template instantiates; FindControl looks among them.</summary>
    public class TemplateContainer : Control, INamingContainer
    {
    }

    public class ViewSelectorMenu : Control
    {
    }

    public class ListViewSelector : Control
    {
    }

    public class ToolBar : Control
    {
        private readonly TemplateContainer mButtons = new TemplateContainer();
        private readonly TemplateContainer mRightButtons = new TemplateContainer();

        public ToolBar()
        {
            Controls.Add(mButtons);
            Controls.Add(mRightButtons);
        }

        public TemplateContainer Buttons { get { return mButtons; } }
        public TemplateContainer RightButtons { get { return mRightButtons; } }
    }

    /// <summary>
    /// The list view's toolbar: its first child holds the "toolBarTbl" table with the standard
    /// menus on its left and the view selector on its right.
    /// </summary>
    public class ViewToolBar : Control
    {
        public SPContext RenderContext { get; set; }

        protected override void CreateChildControls()
        {
            TemplateContainer template = new TemplateContainer();
            ToolBar toolBar = new ToolBar();
            toolBar.ID = "toolBarTbl";
            toolBar.Buttons.Controls.Add(new NewMenu());
            toolBar.Buttons.Controls.Add(new UploadMenu());
            toolBar.Buttons.Controls.Add(new ActionsMenu());
            toolBar.Buttons.Controls.Add(new SettingsMenu());
            foreach (Control control in toolBar.Buttons.Controls)
            {
                ((ToolBarMenuButton)control).RenderContext = RenderContext;
            }
            template.Controls.Add(toolBar);
            Controls.Add(template);
        }

        /// <summary>Builds the toolbar (as the page's PreRender does) and writes it.</summary>
        protected override void Render(HtmlTextWriter writer)
        {
            EnsureChildControls();
            base.Render(writer);
        }
    }

    /// <summary>A literal whose text is written HTML-encoded.</summary>
    public class EncodedLiteral : Control
    {
        public string Text { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(System.Web.HttpUtility.HtmlEncode(Text));
        }
    }
}
