/*
 * Backs the list view page for file-share and video libraries. On load it reads the cached server
 * and license status, resolves the folder being viewed, works out whether the current user may
 * load, synchronize or move content, adds a toolbar and client script variables, and then answers
 * client callbacks. DealPageLoadEvent must run before any callback, because GetCallbackResult
 * relies on the folder URL, folder id and permission flags it sets, and on the argument
 * RaiseCallbackEvent stored. Load, sync and convert requests are sent without waiting for a reply,
 * per-item moves wait for one, and progress is read back from files named by folder id. Static
 * tables shared across all requests record when each folder's load or sync was last requested, and
 * one static thread prunes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Xml;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Ralmeno.FSDL.Common;
using WebPart = System.Web.UI.WebControls.WebParts.WebPart;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// Implements the ASP.NET client callback contract: for each callback the framework passes the
    /// client argument to RaiseCallbackEvent and then reads GetCallbackResult on the same page
    /// instance, so state set during page load is available to both.
    /// </summary>
    public class ConnectorGuiBase : WebPartPage, System.Web.UI.ICallbackEventHandler
    {
        #region 成员
        /// <summary>
        /// Server-relative URL of the folder being viewed. It comes from the RootFolder query
        /// parameter or from the list root, and every callback looks the folder up again from this
        /// value.
        /// </summary>
        protected string mRootFolder = string.Empty;
        /// <summary>
        /// Starts true and is overwritten from the shared server status on each page load.
        /// </summary>
        protected bool mIsAlive = true;
        /// <summary>
        /// Stays true unless page load finds an existing folder with no AVEROOTFOLDER property that
        /// nobody is loading yet; the value is emitted to the client as isloaded.
        /// </summary>
        protected bool mIsLoaded = true;
        List<SPBasePermissions> mLoadPermissions = new List<SPBasePermissions>();
        List<SPBasePermissions> mSYNPermissions = new List<SPBasePermissions>();
        List<SPBasePermissions> mMovePermissions = new List<SPBasePermissions>();
        List<ServerPermissions> mSiteAdminPermissions = new List<ServerPermissions>();
        /// <summary>
        /// Permission id 5 in the server settings adds the matching operation here instead of
        /// granting the user a flag.
        /// </summary>
        List<ServerPermissions> mFarmAdminPermissions = new List<ServerPermissions>();
        /// <summary>
        /// Chooses between the file library and the video library for every template-dependent
        /// choice in this class: web property keys, settings page paths, resource strings, script
        /// includes and player sizing.
        /// </summary>
        protected int mListTemplete = AveFileUtilities.LIST_BASETYPE_FSDL;
        /// <summary>
        /// Unique id of the folder at mRootFolder, captured during page load and sent as the folder
        /// id in load messages.
        /// </summary>
        string mSPFolderId = string.Empty;

        /// <summary>
        /// Sentinel strings returned by callbacks and also written into the page script, so the
        /// client can tell a state reply from a localized message by comparing the reply text with
        /// these values.
        /// </summary>
        protected const string LOADING_FLAG = "{758F6B3D-8C99-43a1-8878-0A9008F07FE8}";
        protected const string SYNING_FLAG = "{161400C9-82F0-40f6-AA91-EF0CB167101A}";
        protected const string CONVERTING_FLAG = "{1fe1f1de-cb38-44c8-b453-45cf5b0ec536}";
        /// <summary>
        /// Upper bound on entries in a folder's backing directory. IsLoadLimit only counts entries
        /// when this is above zero, so the default of -1 disables the check until permission
        /// settings supply a limit.
        /// </summary>
        private int mLoadLimitCount = -1;
        /// <summary>
        /// Backing storage kind of the list, read from the list root's MEDIATYPE property. It picks
        /// the permission section in InitializeServerSettings and the success wording in
        /// MoveToFileShare.
        /// </summary>
        private FSDLMediaType mListMediaType = FSDLMediaType.UNCPath;
        /// <summary>
        /// Last path segment of a Convert or progressStore callback argument.
        /// CreateOperationMessage and GetProgress append it to mRootFolder to address the child
        /// folder, so it must be set before either runs.
        /// </summary>
        private string mConvertFolderName = string.Empty;
        /// <summary>
        /// Raw callback argument stored by RaiseCallbackEvent; GetCallbackResult dispatches on its
        /// prefix.
        /// </summary>
        private string eventArgu = string.Empty;
        /// <summary>
        /// Shared by every page instance; the first page load that finds it null starts
        /// MaintainFolderList on it.
        /// </summary>
        static System.Threading.Thread mMaintainThread = null;
        /// <summary>
        /// Maps a folder's unique id string to the time a load was last requested for it. Every
        /// access locks the table itself, and the case-insensitive comparer makes lookups ignore
        /// differences in GUID letter case.
        /// </summary>
        static Hashtable mLoadingFolderList = new Hashtable(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Same layout as the loading table, but for synchronization requests made through
        /// DealWithSYN.
        /// </summary>
        static Hashtable mSYNingFolderList = new Hashtable(StringComparer.OrdinalIgnoreCase);
        static  Hashtable mConvertingFolderList = new Hashtable(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Server and license status shared by all users of the application domain. A page
        /// refreshes it on its first non-postback request or when it is still null, and postbacks
        /// reuse whatever value the last refresh stored.
        /// </summary>
        static ServerAndLicenseStatus serverAndLicenseStatus = null;
        #endregion

        #region 构造函数
        public ConnectorGuiBase()
            : base()
        {
        }
        #endregion

        #region 控件属性

        /// <summary>
        /// Web part zone that is searched for the web part rendering the current view.
        /// </summary>
        protected WebPartZone Main;
        /// <summary>
        /// Shows page-level errors set during load; the client script finds it through its
        /// ClientID.
        /// </summary>
        protected CustomValidator Validator;
        /// <summary>
        /// Set to true when the server reports an expired license, and also forced true on a
        /// timeout or error, so the client treats those cases as expired.
        /// </summary>
        protected bool mIsLicenseExpired = false;
        protected bool mIsErrorHappend = false;
        protected bool mIsTimeOut = false;
        protected bool mHasLoadPermission = false;
        protected bool mHasSynPermission = false;
        protected bool mHasMovePermission = false;
        protected ContentPlaceHolder mDescriptionHolder;
        protected EncodedLiteral mPageDescription;
        protected SiteMapPath ContentMap;
        /// <summary>
        /// True when another request has already registered the current folder in the loading table
        /// at page load time; it is passed to the toolbar.
        /// </summary>
        protected bool mIsCurrentFolderInLoadingList;
        protected WebPart mWebPart;
        protected bool mShowInGrid;
        /// <summary>
        /// True when the web has no current user. The permission checks test it first, so
        /// CurrentUser is never read for an anonymous visitor.
        /// </summary>
        protected bool mIsAnonymousAccess;
        /// <summary>
        /// Shared logger. GetCurrentMethod inside a static initializer returns the type
        /// initializer, so DeclaringType is this class.
        /// </summary>
        protected static AveConLogger mLog =  AveConLogger.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        protected string mPageName = string.Empty;
        #endregion

        #region 只读属性

        /// <summary>
        /// Runtime type name of the concrete page, computed on first use and cached; it prefixes
        /// several log messages.
        /// </summary>
        protected string PageName
        {
            get
            {
                if (string.IsNullOrEmpty(mPageName))
                {
                    mPageName = this.GetType().ToString();
                }
                return mPageName;
            }
        }

        #endregion

        #region 代码

        /// <summary>
        /// Restores the web's AllowUnsafeUpdates value saved at the start of DealPageLoadEvent. If
        /// page load never ran, the saved field still holds its default of false, and that is what
        /// gets written back. Failures are logged at debug level only.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            try
            {
                SPContext.Current.Web.AllowUnsafeUpdates = mWebUnsafeUpdates;
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Debug, "ConnectorGuiBase00126", new object[] { PageName + "Restore web unsafe updates failed. Reason:" + ex.ToString() });
            }
        }

        /// <summary>
        /// 初始化设置
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(System.EventArgs e)
        {
            try
            {
                // Sets the resource language from the web's locale before the base initialization
                // runs, so every later GetString call on this request returns localized text.
                FSDLResourceManager.Language = SPContext.Current.Web.Language;
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "FSDLAlldocuments00011", new object[] { PageName, ex.ToString() });
            }
            base.OnInit(e);
        }

        /// <summary>
        /// 关键事件
        /// </summary>
        protected void DealPageLoadEvent(MenuToolBarType toolbarType)
        {
            // Saves the current AllowUnsafeUpdates value for Dispose to restore, then turns it on
            // for the rest of the request, including the property writes in
            // InitializeServerSettings and AveFileUtilities.ActiveFeature.
            try
            {
                mWebUnsafeUpdates = SPContext.Current.Web.AllowUnsafeUpdates;
                SPContext.Current.Web.AllowUnsafeUpdates = true;
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Debug, "ConnectorGuiBase00153", new object[] { PageName + " Get web unsafe updates failed. Reason:" + ex.ToString() });
            }

            //当前视图是否是平铺
            try
            {
                // A failure here leaves mShowInGrid false, for example when the ShowInGrid query
                // value is not a boolean.
                mShowInGrid = IsGridView();
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Debug, "ConnectorGuiBase00169", new object[] { PageName + ex.ToString() });
            }

            //是否是匿名访问
            try
            {
                // A null CurrentUser means the visitor is anonymous.
                mIsAnonymousAccess = (SPContext.Current.Web.CurrentUser != null) ? false : true;
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Debug, "ConnectorGuiBase00177", new object[] { PageName + ex.ToString() });
            }


            // Any toolbar type other than FSDL selects the video library template.
            mListTemplete = (toolbarType == MenuToolBarType.FSDL) ? AveFileUtilities.LIST_BASETYPE_FSDL : AveFileUtilities.LIST_BASETYPE_VDL;
            // Fetches status on a first GET or when the static cache is empty. On postbacks the
            // value stored by any earlier request, possibly from another user, is reused as is.
            if (!IsPostBack || serverAndLicenseStatus == null)
            {
                serverAndLicenseStatus = AveFileUtilities.LicenseAndServerInfo(mListTemplete);
            }
            mIsAlive = serverAndLicenseStatus.IsServerAlive;
            mIsErrorHappend = serverAndLicenseStatus.IsErrorHappened;
            mIsTimeOut = serverAndLicenseStatus.IsTimeOut;
            // The license flag is taken from the server only when the server answered normally.
            // For example, if the server is down without a timeout or error, the flag keeps its
            // false default and the service-unavailable message is shown instead.
            if (mIsAlive && !mIsTimeOut && !mIsErrorHappend)
            {
                mIsLicenseExpired = serverAndLicenseStatus.IsLicenseExpired;
            }
            // A timeout or error overrides the license check and marks the license expired.
            if (mIsTimeOut || mIsErrorHappend)
            {
                mIsLicenseExpired = true;
            }
            // Enum.Parse throws on a stored name that is not an FSDLMediaType member, and this
            // method does not catch it.
            if (SPContext.Current.List.RootFolder.Properties.ContainsKey("MEDIATYPE"))
            {
                mListMediaType = (FSDLMediaType)Enum.Parse(typeof(FSDLMediaType), SPContext.Current.List.RootFolder.Properties["MEDIATYPE"].ToString());
            }

            #region 页面提示文字

            // Looks up the description placeholder on the first child control, which is expected
            // to be the master page.
            mDescriptionHolder = ((ContentPlaceHolder)(Controls[0].FindControl("PlaceHolderPageDescription")));

            //PageDescriptionHolder is already in contentplaceholder
            //放置标题栏文字
            mPageDescription = new EncodedLiteral();
            LiteralControl Desc = new LiteralControl();
            // The description is added only when the placeholder exists; the text differs for the
            // file and video templates.
            if (mDescriptionHolder != null)
            {
                if (toolbarType == MenuToolBarType.FSDL)
                {
                    Desc.Text = "<div class=\"ms-listdescription\">" + FSDLResourceManager.GetString("AllDoc_Page_Description") + "</div>";
                    mDescriptionHolder.Controls.Add(Desc);
                }
                else
                {
                    Desc.Text = "<div class=\"ms-listdescription\">" + FSDLResourceManager.GetString("AllVideos_Page_Description") + "</div>";
                    mDescriptionHolder.Controls.Add(Desc);
                }
            }
            #endregion
            //获取当前系统文件的根路径
            SPList mListCurrent = SPContext.Current.List;
            // An explicit RootFolder query parameter wins. Otherwise the list root is used, and on
            // webs whose template is MPS the subfolder "/1" is appended, so a list rooted at
            // Lists/Docs becomes Lists/Docs/1.
            if (this.Page.Request.Params["RootFolder"] != null)
            {
                mRootFolder = this.Page.Request.Params["RootFolder"];
            }
            else
            {
                mRootFolder = mListCurrent.RootFolder.Url;
                
                if (SPContext.Current.Web.WebTemplate.Equals("MPS",StringComparison.OrdinalIgnoreCase))
                {
                    mRootFolder += "/1";
                }
            }


            #region 当前视角是否能显示也页面是否在读取

            ViewToolBar mViewToolbar;
            // Replaces the stock view toolbar. If no web part matches the current view, mWebPart
            // is null, Remove throws, and the empty catch leaves the page without a custom toolbar
            // host.
            try
            {
                mWebPart = FindCurrentViewWebPart();
                mViewToolbar = FindViewToolbar(mWebPart);
                mWebPart.Controls.Remove(mViewToolbar);
            }
            catch (Exception ex) { }


            //获取文件夹对象，检查是否正在加载
            SPFolder mCurrentFolder = SPContext.Current.Web.GetFolder(mRootFolder);
            // Captured once here so load messages can carry the folder id without another lookup.
            mSPFolderId = mCurrentFolder.UniqueId.ToString();


            // Only reads the table. Registration happens later in the load callback, so this
            // reflects requests made before this page load.
            lock (mLoadingFolderList)
            {
                if (mLoadingFolderList.ContainsKey(mCurrentFolder.UniqueId.ToString()))
                {
                    mIsCurrentFolderInLoadingList = true;
                }
            }

            // The checks run in priority order: a list with no AVEFILESHARE property shows the
            // settings hint; an existing folder without AVEROOTFOLDER is marked unloaded unless
            // someone is loading it; only when neither applies does a dead server produce the
            // service-unavailable error.
            if (!SPContext.Current.List.RootFolder.Properties.ContainsKey("AVEFILESHARE"))
            {
                Validator.ErrorMessage = "<div style=\"color:Red;\" class=\"ms-vb\">&#160;&bull;&#160;" + FSDLResourceManager.GetString("AllDoc_Page_Error_NotSetNTPath") + GetSettingsActionHint() + "</div>";
                Validator.IsValid = false;
            }
            else if (mCurrentFolder.Exists && !mCurrentFolder.Properties.ContainsKey("AVEROOTFOLDER"))
            {
                //如果当前的文件夹没有指定根信息并且不在被加载的队列中
                if (!mIsCurrentFolderInLoadingList)
                {
                    mIsLoaded = false;
                }
            }
            else if (!mIsAlive)
            {
                Validator.ErrorMessage = "<div style=\"color:Red;\" class=\"ms-vb\"> &#160;&bull;&#160;" + FSDLResourceManager.GetString("AllDoc_Page_Error_ServiceUnavailable") + "</div>";
                Validator.IsValid = false;
            }

            // Runs the permission setup with elevated privileges, so role definitions and stored
            // settings can be read whatever the current user's rights.
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                InitialPermissions();
            });
            #endregion
            #region 激活模块
            // Called on every page load with the current web.
            AveFileUtilities.ActiveFeature(mListTemplete, SPContext.Current.Web);
            #endregion

            //添加自定义的菜单栏
            //插入自定义菜单栏
            if (toolbarType == MenuToolBarType.FSDL && mWebPart != null)
            {
                // Only the file template gets this toolbar, and only when a view web part was
                // found. It receives the permission, status and view flags computed above, so it
                // must be built after them.
                AveFSDLMenuToolbar mAveMenuToolBar = new AveFSDLMenuToolbar(mCurrentFolder, mHasLoadPermission, mHasSynPermission, mIsAlive, mIsLicenseExpired, mIsCurrentFolderInLoadingList, mShowInGrid);
                mAveMenuToolBar.ID = "FSDLMenuToolBar";
                // Inserted at index 0 so it renders ahead of the web part's other controls.
                mWebPart.Controls.AddAt(0, mAveMenuToolBar);
            }
            #region 加载JS代码块
            // Runs last so the script snapshot includes every flag set above.
            CreateScriptContext();
            #endregion
            #region 更新维护线程
            // There is no lock around this check and start.
            if (mMaintainThread == null)
            {
                mMaintainThread = new System.Threading.Thread(MaintainFolderList);
                mMaintainThread.Start();
            }
            #endregion

        }

        /// <summary>
        /// 搜索当前视角的webpart
        /// </summary>
        /// <returns></returns>
        WebPart FindCurrentViewWebPart()
        {
            // Uses reflection to call the web part's AppropriateBaseViewGuid getter and returns
            // the first web part whose value matches the current view id, or null if none match.
            // Exceptions from any single web part are swallowed, so that web part is simply
            // skipped.
            WebPart returnWebpart = null;
            try
            {
                Guid currentViewid = SPContext.Current.ViewContext.View.ID;
                foreach (WebPart webpart in Main.WebParts)
                {
                    try
                    {
                        Type webpartType = webpart.GetType();
                        // Includes non-public members, so the getter is found whatever its
                        // declared visibility.
                        BindingFlags flags =
                              BindingFlags.IgnoreCase |
                              BindingFlags.Instance |
                              BindingFlags.Static |
                              BindingFlags.Public |
                              BindingFlags.NonPublic;
                        // Property getters are compiled as methods named get_<Property>, which is
                        // why the method is looked up by this name.
                        MethodInfo getViewIdMethod = webpartType.GetMethod("get_AppropriateBaseViewGuid", flags);

                        if (getViewIdMethod != null)
                        {
                            //invoke the method and return the value
                            object value = getViewIdMethod.Invoke(webpart, null);

                            if (value != null)
                            {
                                // A non-string value becomes null here, and the Guid constructor
                                // then throws; the per-web-part catch skips it.
                                string viewIdText = value as string;

                                Guid changeIdGuid = new Guid(viewIdText);

                                if (changeIdGuid.Equals(currentViewid))
                                {
                                    returnWebpart = webpart;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex) { }

                }
            }
            catch (Exception ex) { }

            return returnWebpart;
        }

        /// <summary>
        /// Scans only the direct children of the web part and returns the first ViewToolBar, or
        /// null. A toolbar nested deeper is not found.
        /// </summary>
        ViewToolBar FindViewToolbar(WebPart webpart)
        {
            ViewToolBar returnvar = null;
            try
            {
                // A null web part makes this enumeration throw; the outer catch turns that into a
                // null result.
                foreach (Control tempControl in webpart.Controls)
                {
                    try
                    {
                        if (tempControl is ViewToolBar)
                        {
                            returnvar = tempControl as ViewToolBar;
                            break;
                        }
                    }
                    catch (Exception ex) { }

                }
            }
            catch (Exception ex) { }

            return returnvar;
        }

        /// <summary>
        /// 获取是否是平铺视图
        /// </summary>
        public bool IsGridView()
        {
            // Decides whether the current view is shown as a grid, with the ShowInGrid query
            // parameter taking priority over the view's own settings.
            bool returnResult = false;

            // Convert.ToBoolean accepts "true" or "False" in any letter case. Any other text
            // throws, and DealPageLoadEvent catches that.
            if (this.Page.Request.Params["ShowInGrid"] != null)
            {
                returnResult = Convert.ToBoolean(this.Page.Request.Params["ShowInGrid"]);
            }
            else
            {
                // Without the parameter, the view context's type is checked first, then the view's
                // Type string, compared with "Grid" ignoring case.
                if (SPContext.Current.ViewContext.ViewType == ViewType.Grid)
                {
                    returnResult = true;
                }
                else if (!string.IsNullOrEmpty(SPContext.Current.ViewContext.View.Type))
                {
                    returnResult = SPContext.Current.ViewContext.View.Type.Equals("Grid", StringComparison.OrdinalIgnoreCase);
                }
            }

            return returnResult;
        }
        #region 客服端JS代码

        /// <summary>
        /// 获取页面其他脚本
        /// </summary>
        public void CreateScriptContext()
        {
            // Builds one inline script block of global variables holding the page state and
            // localized messages. It reads instance flags, so it must run after status and
            // permission checks; later changes to those flags do not reach the client.
            StringBuilder mScriptBuilder = new StringBuilder();
            string scrptCodeString = string.Empty;

            try
            {
                // 加载页面desc提示脚本变量
                mScriptBuilder.AppendLine("<script type=\"text/javascript\">");
                // Booleans are written as JavaScript literals, for example isloaded=false; when
                // the current folder still needs loading.
                mScriptBuilder.AppendLine("var isPagedDispform=true; ");
                mScriptBuilder.AppendLine("var isloaded=" + (mIsLoaded ? "true" : "false") + "; ");
                mScriptBuilder.AppendLine("var isservalive=" + (mIsAlive ? "true" : "false") + "; ");
                mScriptBuilder.AppendLine("var islicenseExpired=" + (mIsLicenseExpired ? "true" : "false") + ";");
                mScriptBuilder.AppendLine("var isErrorHappened=" + (mIsErrorHappend ? "true" : "false") + ";");
                mScriptBuilder.AppendLine("var FS_Page_ErrorHappened='" + FSDLResourceManager.GetString("FS_Page_ErrorHappened") + "';");
                mScriptBuilder.AppendLine("var isTimeOut=" + (mIsTimeOut ? "true" : "false") + ";");
                mScriptBuilder.AppendLine("var FS_Page_ErrorTimeOut='" + FSDLResourceManager.GetString("FS_Page_ErrorTimeOut") + "';");
                // Passes the validator's generated client id so the script can find the error
                // element.
                mScriptBuilder.AppendLine("var validator=document.getElementById('" + Validator.ClientID + "');");
                // The client-side hasPermission reflects the move permission only; the load and
                // sync flags reach the client through the toolbar instead.
                mScriptBuilder.AppendLine("var hasPermission=" + (mHasMovePermission ? "true" : "false") + ";");
                mScriptBuilder.AppendLine("var mIsCloudOrNetshare='" + mListMediaType.ToString() + "';");

                
                mScriptBuilder.AppendLine("var AVE_LOADING_FLAG='" + LOADING_FLAG + "';");
                mScriptBuilder.AppendLine("var AVE_SYNING_FLAG='" + SYNING_FLAG + "';");
                mScriptBuilder.AppendLine("var CONVERTING_FLAG='" + CONVERTING_FLAG + "';");
                mScriptBuilder.AppendLine("var FSDL_Page_ConntectNetshareError='" + FSDLResourceManager.GetString("FSDL_Page_ConntectNetshareError") + "';");
                mScriptBuilder.AppendLine("var Page_ItemInfo_FolderNotSyn='" + FSDLResourceManager.GetString("Page_ItemInfo_FolderNotSyn") + "';");

                // Encoded as an ECMAScript string literal. The value is empty when no report file
                // exists or the lookup fails.
                mScriptBuilder.AppendLine("var ViewReportUrl=\"" + Microsoft.SharePoint.Utilities.SPHttpUtility.EcmaScriptStringLiteralEncode(GetViewReportFileName()) + "\";");


                mScriptBuilder.AppendLine("var StoreCurrentFolderToCloud='" + FSDLResourceManager.GetString("Page_Item_StoreCurrentFolderToCloud") + "';");
                mScriptBuilder.AppendLine("var StoreCurrentFolderToNs='" + FSDLResourceManager.GetString("Page_Item_StoreCurrentFolderToNs") + "';");
                mScriptBuilder.AppendLine("var FS_StoreAllFoldersToFs='" + FSDLResourceManager.GetString("FS_StoreAllFoldersToFs") + "';");
                mScriptBuilder.AppendLine("var StoreCurrentFolderToDb='" + FSDLResourceManager.GetString("Page_Item_StoreCurrentFolderToDb") + "';");
                mScriptBuilder.AppendLine("var FS_StoreAllFoldersToCloud='" + FSDLResourceManager.GetString("FS_StoreAllFoldersToCloud") + "';");
                mScriptBuilder.AppendLine("var FS_StoreAllFoldersToDb='" + FSDLResourceManager.GetString("FS_StoreAllFoldersToDb") + "';");
                //文件夹相关提示返回
                mScriptBuilder.AppendLine("var MoveCurFolderToDb='" + FSDLResourceManager.GetString("MoveCurFolderToDb") + "';");
                mScriptBuilder.AppendLine("var MoveAllFolderToDb='" + FSDLResourceManager.GetString("MoveAllFolderToDb") + "';");
                mScriptBuilder.AppendLine("var MoveCurFolderToFs='" + FSDLResourceManager.GetString("MoveCurFolderToFs") + "';");
                mScriptBuilder.AppendLine("var MoveAllFolerToFs='" + FSDLResourceManager.GetString("MoveAllFolerToFs") + "';");
                mScriptBuilder.AppendLine("var MoveCurFolderToCloud='" + FSDLResourceManager.GetString("MoveCurFolderToCloud") + "';");
                mScriptBuilder.AppendLine("var MoveAllFolderToCloud='" + FSDLResourceManager.GetString("MoveAllFolderToCloud") + "';");


                // Defaults apply unless a video library stores player size XML on its root folder.
                int videoPlayerHeight = AveFileUtilities.DEFAULT_VIDEO_HEIGHT;
                int videoPlayerWidth = AveFileUtilities.DEFAULT_VIDEO_WIDTH;
                //如果当前列表模板是vdl先尝试获取播放器大小
                if (mListTemplete == AveFileUtilities.LIST_BASETYPE_VDL && SPContext.Current.List.RootFolder.Properties.ContainsKey("AVEPLAYERSIZE"))
                {
                    // With stored XML such as an element with height="360" and width="640", the
                    // player is 360 by 640. If either attribute is missing, GetAttribute returns
                    // an empty string, Convert.ToInt32 throws a FormatException, and both sizes
                    // fall back to the defaults.
                    try
                    {
                        string playerSetting = SPContext.Current.List.RootFolder.Properties["AVEPLAYERSIZE"].ToString();
                        XmlDocument xd = new XmlDocument();
                        xd.LoadXml(playerSetting);

                        videoPlayerHeight = Convert.ToInt32(xd.DocumentElement.GetAttribute("height"));
                        videoPlayerWidth = Convert.ToInt32(xd.DocumentElement.GetAttribute("width"));
                    }
                    catch (Exception ex)
                    {
                        mLog.Log(JallaZa.Error, "ConnectorGuiBase00374", new object[] { ex.ToString() });
                        videoPlayerHeight = AveFileUtilities.DEFAULT_VIDEO_HEIGHT;
                        videoPlayerWidth = AveFileUtilities.DEFAULT_VIDEO_WIDTH;
                    }
                }
                // These two variables and the closing tag end up on a single line.
                mScriptBuilder.Append("var videoWindowHeight=" + videoPlayerHeight + ";");
                mScriptBuilder.Append("var videoWindowWidth=" + videoPlayerWidth + ";");
                mScriptBuilder.AppendLine("</script>");

                LiteralControl mLiteral = new LiteralControl();
                mLiteral.Text = mScriptBuilder.ToString();
                // Appended to the page's own control collection, so the block renders after the
                // existing page content.
                this.Controls.Add(mLiteral);
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "ConnectorGuiBase00324", new object[] { "Initialize page javascript code failed. Reason:" + ex.ToString() });
            }
        }

        /// <summary>
        /// Builds, without needing a page instance, the script variables and style and script
        /// includes shared by pages of either template. The Text property is set only after the
        /// whole block is built, so on any error the caller gets an empty literal control.
        /// </summary>
        public static Control GetGeneralScriptControl(string webUrl, int listtemplate)
        {
            LiteralControl mControl = new LiteralControl();
            try
            {
                //加载页面所需的基本脚本变量，如多语言提示等
                StringBuilder mScriptBuilder = new StringBuilder();
                //加载页面的脚本变量
                // 加载页面desc提示脚本变量
                mScriptBuilder.AppendLine("<script type=\"text/javascript\">");
                mScriptBuilder.AppendLine("var isFromForms=false;");
                // The raw template number is exposed so client code can branch on library type.
                mScriptBuilder.AppendLine("var listType=" + listtemplate + ";");

                //多语言
                mScriptBuilder.AppendLine("var AllDoc_Page_ItemMenu_Download_VDL='" + FSDLResourceManager.GetString("AllDoc_Page_ItemMenu_Download_VDL") + "';");
                mScriptBuilder.AppendLine("var AllDoc_Page_Error_ServiceUnavailable='" + FSDLResourceManager.GetString("AllDoc_Page_Error_ServiceUnavailable") + "';");
                mScriptBuilder.AppendLine("var FS_Page_Error_LicenseExpired='" + FSDLResourceManager.GetString("FS_Page_Error_LicenseExpired") + "';");
                mScriptBuilder.AppendLine("var AllDoc_Page_Error_NotLoadThisFolder='" + FSDLResourceManager.GetString("AllDoc_Page_Error_NotLoadThisFolder") + "';");
                mScriptBuilder.AppendLine("var Alldoc_Page_TollbarMenu_Confirm_LoadCFAndSF='" + FSDLResourceManager.GetString("Alldoc_Page_TollbarMenu_Confirm_LoadCFAndSF") + "';");
                mScriptBuilder.AppendLine("var FS_page_CloudFile_Confirm_MoveToCloudStorage='" + FSDLResourceManager.GetString("FS_page_CloudFile_Confirm_MoveToCloudStorage") + "';");
                mScriptBuilder.AppendLine("var AllDoc_Page_Comfirm_MoveToNS='" + FSDLResourceManager.GetString("AllDoc_Page_Comfirm_MoveToNS") + "';");
                mScriptBuilder.AppendLine("var AllDoc_Page_Comfirm_MoveToSP='" + FSDLResourceManager.GetString("AllDoc_Page_Comfirm_MoveToSP") + "';");
                mScriptBuilder.AppendLine("var AllDoc_Page_ItemMenu_MoveToSP='" + FSDLResourceManager.GetString("AllDoc_Page_ItemMenu_MoveToSP") + "';");
                mScriptBuilder.AppendLine("var AllDoc_Page_ItemMenu_MoveToCloudFiles='" + FSDLResourceManager.GetString("AllDoc_Page_ItemMenu_MoveToCloudFiles") + "';");
                mScriptBuilder.AppendLine("var AllDoc_Page_ItemMenu_MoveToNS='" + FSDLResourceManager.GetString("AllDoc_Page_ItemMenu_MoveToNS") + "';");
                mScriptBuilder.AppendLine("var AllDoc_Page_ItemMenu_Download='" + FSDLResourceManager.GetString("AllDoc_Page_ItemMenu_Download") + "';");
                mScriptBuilder.AppendLine("var Alldoc_Page_Alert_FolderBeenLoading='" + FSDLResourceManager.GetString("Alldoc_Page_Alert_FolderBeenLoading") + "';");
                mScriptBuilder.AppendLine("var StoreFolder_ProgressTitle='" + FSDLResourceManager.GetString("StoreFolder_ProgressTitle") + "';");
                mScriptBuilder.AppendLine("</script>");

                //加载公用库
                if (listtemplate == AveFileUtilities.LIST_BASETYPE_FSDL)
                {
                    // The file template loads its own stylesheet and script, and any other
                    // template value loads the video library set, all relative to the given web
                    // URL.
                    mScriptBuilder.AppendLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + webUrl + "/_layouts/RalmeNoSPFileConnector/RalmeNoConnector.css\" />");
                    mScriptBuilder.AppendLine("<script type=\"text/javascript\" src=\"" + webUrl + "/_layouts/RalmeNoSPFileConnector/RalmeNoConnector.js\"></script>");
                }
                else
                {
                    mScriptBuilder.AppendLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + webUrl + "/_layouts/RalmeNoSPMediaConnector/Styles/ThumbnailView.css\" />");
                    mScriptBuilder.AppendLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + webUrl + "/_layouts/RalmeNoSPMediaConnector/Styles/AveVideoLibrary.css\" />");
                    mScriptBuilder.AppendLine("<script type=\"text/javascript\" src=\"" + webUrl + "/_layouts/RalmeNoSPMediaConnector/RalmeNoConnector.js\"></script>");
                }
                mControl.Text = mScriptBuilder.ToString();


            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "ConnectorGuiBase00378", new object[] { "Error happened when get general script." + ex.ToString() });
            }
            return mControl;
        }
        #endregion

        /// <summary>
        /// Returns the localized hint with a link to this list's settings page. The list id is
        /// wrapped in braces, and the Source parameter carries the URL-encoded current address, so
        /// the settings page can return to it. The link URL replaces placeholder {0} in the
        /// resource template.
        /// </summary>
        protected string GetSettingsActionHint()
        {
            string mPathTemp = string.Empty;
            string mSetMessage = string.Empty;
            if (mListTemplete == AveFileUtilities.LIST_BASETYPE_FSDL)
            {
                // Trimming the trailing slash keeps the layouts path from being written with a
                // double slash.
                mPathTemp = SPContext.Current.Web.Url.TrimEnd(new char[] { '/' }) + "/_layouts/RalmeNoSPFileConnector/FileShareSetting.aspx?List={" + SPContext.Current.ListId + "}&Source=" + this.Server.UrlEncode(this.Page.Request.Url.ToString());
                mSetMessage = FSDLResourceManager.GetString("FSDL_ClickHere_Set_FSDL_Path");
            }
            else
            {
                mPathTemp = SPContext.Current.Web.Url.TrimEnd(new char[] { '/' }) + "/_layouts/RalmeNoSPMediaConnector/FileShareSetting.aspx?List={" + SPContext.Current.ListId + "}&Source=" + this.Server.UrlEncode(this.Page.Request.Url.ToString());
                mSetMessage = FSDLResourceManager.GetString("FSDL_ClickHere_Set_VDL_Path");
            }

            return string.Format(mSetMessage, mPathTemp);
        }


        /// <summary>
        /// 判断是否创建的文件夹
        /// </summary>
        /// <returns></returns>
        protected bool IsCreated()
        {
            // Returns true only when the referrer's path ends with "/New.aspx", ignoring case. A
            // missing referrer gives false.
            if (Request.UrlReferrer != null)
            {
                string previousUrlLocalPath = Request.UrlReferrer.LocalPath;
                if (previousUrlLocalPath.EndsWith("/New.aspx", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 处理权限
        /// </summary>
        protected void InitialPermissions()
        {
            // Fills the three permission flags. It first collects the web's role definitions keyed
            // by id, then tries the stored server settings. Only if those cannot be applied does
            // it fall back to the list root's AVEWEBROLE XML, whose attributes list role ids
            // separated by '|'.
            XmlDocument doc = new XmlDocument();
            Hashtable mRoleDefines = new Hashtable();
            string mAveData = string.Empty;
            try
            {
                SPList currentList = SPContext.Current.List;
                //先获取当前站点的所有权限
                bool oldUnsafeUpdate;
                bool oldWebUnsafeUpdate;
                // Opens new site and web objects by id. Under RunWithElevatedPrivileges these
                // carry the elevated identity, and the using blocks dispose them. The
                // unsafe-update flags are restored before leaving each block.
                using (SPSite currentsite = new SPSite(SPContext.Current.Site.ID))
                {
                    oldUnsafeUpdate = currentsite.AllowUnsafeUpdates;
                    currentsite.AllowUnsafeUpdates = true;
                    using (SPWeb tempWeb = currentsite.OpenWeb(SPContext.Current.Web.ID))
                    {
                        oldWebUnsafeUpdate = tempWeb.AllowUnsafeUpdates;
                        tempWeb.AllowUnsafeUpdates = true;
                        foreach (SPRoleDefinition role in tempWeb.RoleDefinitions)
                        {
                            // The table maps role id to its base permission mask. The list-level
                            // checks below look up role ids in it.
                            mRoleDefines.Add(role.Id, role.BasePermissions);
                        }
                        tempWeb.AllowUnsafeUpdates = oldWebUnsafeUpdate;
                    }
                    currentsite.AllowUnsafeUpdates = oldUnsafeUpdate;
                }

                //权限处理
                if (!InitializeServerSettings())
                {
                    // Fallback path: reached only when the server settings are missing, incomplete
                    // or failed to parse.
                    if (currentList.RootFolder.Properties.ContainsKey("AVEWEBROLE"))
                    {
                        mAveData = currentList.RootFolder.Properties["AVEWEBROLE"].ToString();
                        doc.LoadXml(mAveData);
                        try
                        {
                            // A missing or non-numeric LimitCount is logged as a warning and
                            // leaves the limit at its previous value.
                            mLoadLimitCount = Convert.ToInt32(doc.DocumentElement.GetAttribute("LimitCount"));
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Warn, "ConnectorGuiBase00347", new object[] { ex.ToString() });
                        }

                        #region 控件使用者是否有权使用Load
                        // For example, Load="-1|3": -1 grants the flag only to a non-anonymous
                        // site administrator and is skipped for anyone else; 3 is looked up in the
                        // role table, and the flag is set if the user holds that role's
                        // permissions on the list. The first match sets the flag and stops the
                        // scan.
                        string loadroles = doc.DocumentElement.GetAttribute("Load");
                        try
                        {
                            if (!string.IsNullOrEmpty(loadroles))
                            {
                                string[] loadproles = loadroles.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string loadrole in loadproles)
                                {
                                    int tRoleId = Convert.ToInt32(loadrole);
                                    if (tRoleId == -2 || tRoleId == -1)
                                    {
                                        // The anonymous test comes first, so CurrentUser, which is
                                        // null for anonymous visitors, is not dereferenced.
                                        if (mIsAnonymousAccess || !SPContext.Current.Web.CurrentUser.IsSiteAdmin)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            mHasLoadPermission = true;
                                            break;
                                        }
                                    }
                                    // A role id not found in the table makes this unboxing throw.
                                    // The catch for this section then ends the scan, and the flag
                                    // stays as it was.
                                    SPBasePermissions temProDefine = (SPBasePermissions)mRoleDefines[tRoleId];
                                    if (currentList.DoesUserHavePermissions(temProDefine))
                                    {
                                        mHasLoadPermission = true;
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Warn, "ConnectorGuiBase00358", new object[] { ex.ToString() });
                        }

                        #endregion


                        #region 用户有权限使用SYN
                        // SYN and Move use the same id scheme as Load, each with its own try
                        // block, so a failure in one section does not affect the others.
                        loadroles = doc.DocumentElement.GetAttribute("SYN");
                        try
                        {
                            if (!string.IsNullOrEmpty(loadroles))
                            {
                                string[] loadproles = loadroles.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string loadrole in loadproles)
                                {
                                    int tRoleId = Convert.ToInt32(loadrole);
                                    if (tRoleId == -2 || tRoleId == -1)
                                    {
                                        if (mIsAnonymousAccess || !SPContext.Current.Web.CurrentUser.IsSiteAdmin)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            mHasSynPermission = true;
                                            break;
                                        }
                                    }
                                    SPBasePermissions temProDefine = (SPBasePermissions)mRoleDefines[tRoleId];
                                    if (currentList.DoesUserHavePermissions(temProDefine))
                                    {
                                        mHasSynPermission = true;
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Warn, "ConnectorGuiBase00380", new object[] { ex.ToString() });
                        }

                        #endregion

                        #region 移动功能权限处理
                        loadroles = doc.DocumentElement.GetAttribute("Move");
                        try
                        {
                            if (!string.IsNullOrEmpty(loadroles))
                            {
                                string[] loadproles = loadroles.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string loadrole in loadproles)
                                {
                                    int tRoleId = Convert.ToInt32(loadrole);
                                    if (tRoleId == -2 || tRoleId == -1)
                                    {
                                        if (mIsAnonymousAccess || !SPContext.Current.Web.CurrentUser.IsSiteAdmin)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            mHasMovePermission = true;
                                            break;
                                        }
                                    }
                                    SPBasePermissions temProDefine = (SPBasePermissions)mRoleDefines[tRoleId];
                                    if (currentList.DoesUserHavePermissions(temProDefine))
                                    {
                                        mHasMovePermission = true;
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Warn, "ConnectorGuiBase00402", new object[] { ex.ToString() });
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Malformed AVEWEBROLE XML or a failure opening the site lands here. Flags not yet
                // set stay false.
                mLog.Log(JallaZa.Error, "FSDLAlldocuments00002", new object[] { string.Empty, ex.ToString() });
            }
        }

        /// <summary>
        /// Returns true only when stored settings exist, a section matching the list's media type
        /// has FunctionSettings, and its limitCount parses. It sets the load, sync and move flags
        /// along the way. Settings are read from a web property, filled from a file for the web
        /// application when the property is absent.
        /// </summary>
        bool InitializeServerSettings()
        {
            try
            {
                string perssionSettings = string.Empty;
                // The web property name depends on the template, so file and video libraries keep
                // separate settings.
                if (mListTemplete == AveFileUtilities.LIST_BASETYPE_FSDL)
                {
                    if (SPContext.Current.Web.Properties.ContainsKey("AVEPERMISSIONSETTINGSFSDL"))
                    {
                        perssionSettings = SPContext.Current.Web.Properties["AVEPERMISSIONSETTINGSFSDL"];
                    }
                }
                else
                {
                    if (SPContext.Current.Web.Properties.ContainsKey("AVEPERMISSIONSETTINGSVDL"))
                    {
                        perssionSettings = SPContext.Current.Web.Properties["AVEPERMISSIONSETTINGSVDL"];
                    }
                }

                //如果缓存中没有取到，则从目录中加载
                if (string.IsNullOrEmpty(perssionSettings))
                {
                    // Loads the settings by web application id. An empty result means no
                    // server-level settings exist, and the caller falls back to the list-level
                    // XML.
                    perssionSettings = AveFileUtilities.GetPerssionSettingsFromFile(SPContext.Current.Site.WebApplication.Id, mListTemplete);
                    //如果目录中没有取到，则返回false
                    if (string.IsNullOrEmpty(perssionSettings))
                    {
                        return false;
                    }
                    else //如果缓存没有，但目录中取到了，将目录中的值加入缓存
                    {
                        //将新的权限值加入缓存
                        try
                        {
                            if (mListTemplete == AveFileUtilities.LIST_BASETYPE_FSDL)
                            {
                                // Stores the loaded value on the web so later requests skip the
                                // file. If saving fails, only a warning is logged and the value is
                                // still used for this request.
                                SPContext.Current.Web.Properties.Add("AVEPERMISSIONSETTINGSFSDL", perssionSettings);
                            }
                            else
                            {
                                SPContext.Current.Web.Properties.Add("AVEPERMISSIONSETTINGSVDL", perssionSettings);
                            }
                            SPContext.Current.Web.Properties.Update();
                            SPContext.Current.Web.Update();
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Warn, "ConnectorGuiBase00489", new object[] { ex.ToString() });
                        }
                    }
                    //到这里，表示成功的获取了权限并重置了缓存，权限信息来自目录
                }

                #region 从缓存或来自目录的权限值系统获取权限值
                XmlDocument mWebServerSettings = new XmlDocument();
                mWebServerSettings.LoadXml(perssionSettings);
                string rolesSpace = string.Empty;
                XmlElement mCurrentXmlElement = null;
                //在目录中添加此列表的标题即是网络共享的配置，如是其他则是云的配置
                if (mListMediaType == FSDLMediaType.UNCPath || mListMediaType == FSDLMediaType.WMSUNCPath)
                {
                    // Network share media types read FileShareSettings. XmlNodeList returns null
                    // for an index past its end, so a missing section leaves the element null and
                    // the method returns false.
                    mCurrentXmlElement = (XmlElement)mWebServerSettings.DocumentElement.GetElementsByTagName("FileShareSettings")[0];
                }
                else if (mListMediaType == FSDLMediaType.CloudFiles || mListMediaType == FSDLMediaType.AzureFiles || mListMediaType == FSDLMediaType.AmazonFiles)
                {
                    // The three cloud media types share the CloudStorageSettings section.
                    mCurrentXmlElement = (XmlElement)mWebServerSettings.DocumentElement.GetElementsByTagName("CloudStorageSettings")[0];
                }
                else if (mListMediaType == FSDLMediaType.CustomStorage)
                {
                    // Custom storage picks the ThirdPartyStorageSettings element whose ID
                    // attribute equals the list's CONFIGNAME, ignoring case. Any other media type
                    // leaves the element null, and the method returns false.
                    string configid = string.Empty;
                    if (SPContext.Current.List.RootFolder.Properties["CONFIGNAME"] != null)
                    {
                        configid = SPContext.Current.List.RootFolder.Properties["CONFIGNAME"].ToString();
                    }
                    if (string.IsNullOrEmpty(configid))
                    {
                        // This exception is caught at the bottom of the method, which then returns
                        // false.
                        throw new ArgumentNullException("The custom config id is null.");
                    }

                    // A matching element that has no ID attribute makes the comparison throw, and
                    // the method returns false through the catch.
                    XmlNodeList customStorages = mWebServerSettings.GetElementsByTagName("ThirdPartyStorageSettings");
                    foreach (XmlNode customNood in customStorages)
                    {
                        if (configid.Equals(customNood.Attributes["ID"].Value, StringComparison.OrdinalIgnoreCase))
                        {
                            mCurrentXmlElement = (XmlElement)customNood;
                            break;
                        }
                    }
                }

                // Permission ids here are converted through
                // ConvertServerPermissionToBasePermission, not looked up in the web's role table
                // as in the list-level fallback.
                if (mCurrentXmlElement != null)
                {
                    mCurrentXmlElement = (XmlElement)mCurrentXmlElement.GetElementsByTagName("FunctionSettings")[0];
                    if (mCurrentXmlElement == null)
                    {
                        return false;
                    }
                    // For example, load="5|2": 5 only records LOAD in mFarmAdminPermissions; 2 is
                    // converted to a base permission and sets the flag if the user has it on the
                    // list. An entry that is not a number is skipped by the per-entry catch.
                    rolesSpace = mCurrentXmlElement.GetAttribute("load");
                    string[] mTempRoles = rolesSpace.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string tempRoleString in mTempRoles)
                    {
                        try
                        {
                            int permissionId = Convert.ToInt32(tempRoleString);
                            // Id 4 grants the flag only to a non-anonymous site administrator and
                            // is skipped for everyone else.
                            if (permissionId == 4)
                            {
                                if (mIsAnonymousAccess || !SPContext.Current.Web.CurrentUser.IsSiteAdmin)
                                {
                                    continue;
                                }
                                else
                                {
                                    mHasLoadPermission = true;
                                    break;
                                }
                            }
                            else if (permissionId == 5)
                            {
                                mFarmAdminPermissions.Add(ServerPermissions.LOAD);
                            }
                            else
                            {
                                // The first id the user satisfies ends the scan for this
                                // operation.
                                SPBasePermissions mTempPermission = AveFileUtilities.ConvertServerPermissionToBasePermission(permissionId);
                                if (SPContext.Current.List.DoesUserHavePermissions(mTempPermission))
                                {
                                    mHasLoadPermission = true;
                                    break;
                                }
                            }
                        }
                        catch (Exception ex) { }

                    }


                    // Sync and move use the same rules as load, each with its own attribute.
                    rolesSpace = mCurrentXmlElement.GetAttribute("syn");
                    mTempRoles = rolesSpace.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string tempRoleString in mTempRoles)
                    {
                        try
                        {
                            int permissionId = Convert.ToInt32(tempRoleString);
                            if (permissionId == 4)
                            {
                                if (mIsAnonymousAccess || !SPContext.Current.Web.CurrentUser.IsSiteAdmin)
                                {
                                    continue;
                                }
                                else
                                {
                                    mHasSynPermission = true;
                                    break;
                                }
                            }
                            else if (permissionId == 5)
                            {
                                mFarmAdminPermissions.Add(ServerPermissions.SYN);
                            }
                            else
                            {
                                SPBasePermissions mTempPermission = AveFileUtilities.ConvertServerPermissionToBasePermission(permissionId);
                                if (SPContext.Current.List.DoesUserHavePermissions(mTempPermission))
                                {
                                    mHasSynPermission = true;
                                    break;
                                }
                            }
                        }
                        catch (Exception ex) { }

                    }

                    rolesSpace = mCurrentXmlElement.GetAttribute("move");
                    mTempRoles = rolesSpace.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string tempRoleString in mTempRoles)
                    {
                        try
                        {
                            int permissionId = Convert.ToInt32(tempRoleString);
                            if (permissionId == 4)
                            {
                                if (mIsAnonymousAccess || !SPContext.Current.Web.CurrentUser.IsSiteAdmin)
                                {
                                    continue;
                                }
                                else
                                {
                                    mHasMovePermission = true;
                                    break;
                                }
                            }
                            else if (permissionId == 5)
                            {
                                mFarmAdminPermissions.Add(ServerPermissions.MOVE);
                            }
                            else
                            {
                                SPBasePermissions mTempPermission = AveFileUtilities.ConvertServerPermissionToBasePermission(permissionId);
                                if (SPContext.Current.List.DoesUserHavePermissions(mTempPermission))
                                {
                                    mHasMovePermission = true;
                                    break;
                                }
                            }
                        }
                        catch (Exception ex) { }
                    }

                    // Returns true only after limitCount parses. If it is missing, the method
                    // falls through to false even though some flags may already be set; those stay
                    // set while the caller also runs the list-level fallback.
                    mLoadLimitCount = Convert.ToInt32(mCurrentXmlElement.GetAttribute("limitCount"));
                    return true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "ConnectorGuiBase00579", new object[] { ex.ToString() });
            }
            return false;
        }
        #endregion

        #region 回调

        /// <summary>
        /// 客户端回调处理
        /// </summary>
        /// <returns></returns>
        public string GetCallbackResult()
        {
            // Dispatches on the argument's prefix, ignoring case, with the first match winning.
            // Prefixes such as "progressload" and "progresssyn" do not start with "load" or "syn",
            // so they reach their own branches. Unrecognized arguments get the generic error text.
            if (eventArgu.StartsWith("load", StringComparison.OrdinalIgnoreCase))
            {
                // Each state-changing branch checks the flag computed at page load before doing
                // anything.
                if (!mHasLoadPermission)
                {
                    return FSDLResourceManager.GetString("FSDL_Error");
                }
                try
                {
                    // The folder is fetched again so the AVEROOTFOLDER test below sees current
                    // data.
                    SPFolder mCurrentFolder = SPContext.Current.Web.GetFolder(mRootFolder);
                    if (mCurrentFolder.Exists)
                    {
                        Guid currentFolderUniqueId = mCurrentFolder.UniqueId;
                        DateTime currentProcessTime = DateTime.MinValue;

                        //将当前文件夹指派给此用户
                        lock (mLoadingFolderList)
                        {
                            // The first caller records the current time. A later caller reads the
                            // stored time instead, which the checks below use to decide whether a
                            // load is already in progress.
                            if (mLoadingFolderList.ContainsKey(currentFolderUniqueId.ToString()))
                            {
                                currentProcessTime = (DateTime)mLoadingFolderList[currentFolderUniqueId.ToString()];
                            }
                            else
                            {
                                mLoadingFolderList.Add(currentFolderUniqueId.ToString(), DateTime.Now);
                            }
                        }
                        // Runs after registration, so a refused load still leaves its table entry
                        // until MaintainFolderList prunes it.
                        if (IsLoadLimit())
                        {
                            return FSDLResourceManager.GetString("FS_Page_Error_Load_LimitCount");
                        }
                        //判断文件夹的指派情况,是不是超时了
                        if (!currentProcessTime.Equals(DateTime.MinValue))
                        {
                            // For example, an entry stored 12 seconds ago gives 12000 ms, below
                            // the 30000 ms window, so the loading flag is returned without sending
                            // another request. An older entry is refreshed to now, and the request
                            // goes ahead. MaintainFolderList removes entries older than five
                            // seconds on each pass, which limits how long an entry can be seen
                            // here.
                            TimeSpan mProcessTimeSpan = DateTime.Now - currentProcessTime;
                            if (mProcessTimeSpan.TotalMilliseconds < 30000)
                            {
                                return LOADING_FLAG;
                            }
                            else
                            {
                                lock (mLoadingFolderList)
                                {
                                    if (mLoadingFolderList.ContainsKey(currentFolderUniqueId.ToString()))
                                    {
                                        mLoadingFolderList[currentFolderUniqueId.ToString()] = DateTime.Now;
                                    }
                                    else
                                    {
                                        mLoadingFolderList.Add(currentFolderUniqueId.ToString(), DateTime.Now);
                                    }
                                }
                            }
                        }
                    }

                    //获取一次当前文件夹的最新数据，看当前文件夹是不是已经被加载过了
                    if (!mCurrentFolder.Properties.ContainsKey("AVEROOTFOLDER"))
                    {
                        //加载当前文件夹，有线程去创建
                        if (eventArgu.Equals("loadsubs", StringComparison.OrdinalIgnoreCase))
                        {
                            // "loadsubs" asks the service to load the whole subtree and
                            // "loadcurrent" only this folder. Other "load..." arguments send
                            // nothing but still get the loading flag back.
                            string message = CreateOperationMessage(UpdateOperation.LoadAll, MessageSendType.LOADINFO);
                            AveFileUtilities.SendMessageNotWait(message);
                        }
                        else if (eventArgu.Equals("loadcurrent", StringComparison.OrdinalIgnoreCase))
                        {
                            string message = CreateOperationMessage(UpdateOperation.LoadCurrent, MessageSendType.LOADINFO);
                            AveFileUtilities.SendMessageNotWait(message);
                        }
                        // The message is sent without waiting, so the client learns the outcome by
                        // polling with progressload.
                        return LOADING_FLAG;
                    }
                    else
                    {
                        // An AVEROOTFOLDER property that is present but empty means a load has
                        // started but not finished; a non-empty value means the folder is already
                        // loaded.
                        string currentFolderInfo = mCurrentFolder.Properties["AVEROOTFOLDER"].ToString();
                        if (string.IsNullOrEmpty(currentFolderInfo))
                        {
                            return LOADING_FLAG;
                        }
                        else
                        {
                            return FSDLResourceManager.GetString("Alldoc_Page_Alert_FolderBeenLoaded");
                        }
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "FSDLAlldocuments00007", new object[] { eventArgu, ex.ToString() });
                    // Socket failures get a dedicated connection message; all other failures get
                    // the generic load-failed text.
                    if (ex is System.Net.Sockets.SocketException)
                    {
                        return FSDLResourceManager.GetString("Socket_Error_ConnectFailed");
                    }
                    else
                    {
                        return FSDLResourceManager.GetString("Alldoc_Page_Error_LoadFailed");
                    }
                }
            }
            else if (eventArgu.StartsWith("SPTOFS", StringComparison.OrdinalIgnoreCase))
            {
                if (!mHasMovePermission)
                {
                    return FSDLResourceManager.GetString("FSDL_Error");
                }
                //将sp的转为netshare的
                /*格式为SPTOFS:itemid*/
                string[] tempArgus = eventArgu.Split(new char[] { ':' },StringSplitOptions.RemoveEmptyEntries);
                // "SPTOFS:12" splits into "SPTOFS" and "12", so the item with id 12 is moved to
                // the file share.
                int mItemId = Convert.ToInt32(tempArgus[1]);
                return MoveToFileShare(mItemId);
            }
            else if (eventArgu.StartsWith("FSTOSP", StringComparison.OrdinalIgnoreCase))
            {
                if (!mHasMovePermission)
                {
                    return FSDLResourceManager.GetString("FSDL_Error");
                }
                //将netshare转为sp的
                /*格式为FSTOSP:itemid*/
                string[] tempArgus = eventArgu.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                // Same argument format as SPTOFS, for example "FSTOSP:12", sent in the opposite
                // direction.
                int mItemId = Convert.ToInt32(tempArgus[1]);
                return MoveToSharePoint(mItemId);
            }
            else if (eventArgu.StartsWith("syn", StringComparison.OrdinalIgnoreCase))
            {
                // Both "synlist" and folder-level sync arguments start with "syn"; DealWithSYN
                // tells them apart.
                if (!mHasSynPermission)
                {
                    return FSDLResourceManager.GetString("FSDL_Error");
                }
                return DealWithSYN(eventArgu);
            }
            else if (eventArgu.StartsWith("progressload", StringComparison.OrdinalIgnoreCase))
            {
                string progressinfo = string.Empty;
                // Progress lookups read folder properties with elevated privileges, and the
                // progress files are read under that same identity.
                SPSecurity.RunWithElevatedPrivileges(delegate
                {
                    progressinfo = GetProgress(true, false, false);
                });
                return progressinfo;
            }
            else if (eventArgu.StartsWith("progresssyn", StringComparison.OrdinalIgnoreCase))
            {
                string progressinfo = string.Empty;
                SPSecurity.RunWithElevatedPrivileges(delegate
                {
                    progressinfo = GetProgress(false,true, false);
                });
                return progressinfo;
            }
            else if (eventArgu.StartsWith("progressStore", StringComparison.OrdinalIgnoreCase))
            {
                string progressinfo = string.Empty;
                // For example, "progressStore/Lists/Docs/Reports" sets the child folder name to
                // "Reports"; GetProgress then reads that child's store progress.
                int index= eventArgu.LastIndexOf("/");
                mConvertFolderName = eventArgu.Substring(index + 1);

                SPSecurity.RunWithElevatedPrivileges(delegate
                {
                    progressinfo = GetProgress(false, false, true);
                });
                return progressinfo;
            }
            else if (eventArgu.StartsWith("Convert", StringComparison.OrdinalIgnoreCase))
            {
                // The prefix test ignores case, so arguments such as "convertSubsToDb" match here.
                if (!mHasMovePermission)
                {
                    return FSDLResourceManager.GetString("FSDL_Error");
                }
                return ConvertToFSorNS(eventArgu);
            }
            else
            {
                return FSDLResourceManager.GetString("FSDL_Error");
            }
        }


        /// <summary>
        /// Returns the absolute URL of the connector report under the list's Forms/AveReportFolder,
        /// or an empty string when the file is absent or the lookup fails.
        /// </summary>
        private string GetViewReportFileName()
        {
            string reportFile = "";
            try
            {
                string report_Name = string.Empty;
                SPList mCurrentList = SPContext.Current.List;
                //修改指向存放文件的文件夹
                if (this.Page.Request.Params["RootFolder"] != null)
                {
                    // Browsing a subfolder names the report after that folder's unique id; the
                    // list root uses the list id, for example "<list id>_ConnectorReport.txt".
                    report_Name = SPContext.Current.Web.GetFolder(mRootFolder).UniqueId.ToString() + "_ConnectorReport.txt";
                }
                else
                {
                    report_Name = mCurrentList.ID.ToString() + "_ConnectorReport.txt";
                }
                // Reading the Forms subfolder from the list's root folder collection assumes the
                // list has one; if it does not, the catch returns an empty string.
                SPFile repofile = SPContext.Current.Web.GetFile(mCurrentList.RootFolder.SubFolders["Forms"].Url + "/AveReportFolder/" + report_Name);
                if (repofile.Exists)
                {
                    reportFile = SPContext.Current.Web.Url + "/" + repofile.Url;
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "ConnectorGuiBase00942", new object[] { "Get report information failed.Reason:" + ex.ToString() });
            }
            return reportFile;
        }

        /// <summary>
        /// 将文件夹的内容转换存储位置
        /// </summary>
        /// <returns></returns>
        private string ConvertToFSorNS(string eventArgu)
        {

            // Starts a storage conversion for a child of the current folder, named by the
            // argument's last path segment, and returns the converting flag or a localized reason.
            // mConvertFolderName is set first because CreateOperationMessage reads it to build the
            // child's URL.
            try
            {

                int index = eventArgu.LastIndexOf("/");
                // For example, "convertCurrentToNs/Archive" converts the folder mRootFolder +
                // "/Archive".
                mConvertFolderName = eventArgu.Substring(index + 1);


                SPFolder convertFolder = SPContext.Current.Web.GetFolder(mRootFolder + "/" + mConvertFolderName);
                // A missing AVEROOTFOLDER means the folder was never loaded; an empty value means
                // a load is still running. Only a non-empty value allows the conversion.
                if (convertFolder.Properties.ContainsKey("AVEROOTFOLDER"))
                {
                    //直接发请求
                    //主要要先判断是否已经开始转化了
                    string message = string.Empty;
                    if (!string.IsNullOrEmpty(convertFolder.Properties["AVEROOTFOLDER"].ToString()))
                    {
                        // "Subs" selects the whole subtree and "Current" only this folder, while
                        // "ToDb" and "ToNs" pick the direction. The four prefixes are matched
                        // without regard to case.
                        if (eventArgu.StartsWith("convertSubsToDb", StringComparison.OrdinalIgnoreCase))
                        {
                            message = CreateOperationMessage(UpdateOperation.ConvertAll, MessageSendType.MoveFodlerTODB);
                        }
                        else if (eventArgu.StartsWith("convertSubsToNs", StringComparison.OrdinalIgnoreCase))
                        {
                            message = CreateOperationMessage(UpdateOperation.ConvertAll, MessageSendType.MoveFolderToNetShare);
                        }
                        else if (eventArgu.StartsWith("convertCurrentToDb", StringComparison.OrdinalIgnoreCase))
                        {
                            message = CreateOperationMessage(UpdateOperation.ConvertCurrent, MessageSendType.MoveFodlerTODB);
                        }
                        else if (eventArgu.StartsWith("convertCurrentToNs", StringComparison.OrdinalIgnoreCase))
                        {
                            message = CreateOperationMessage(UpdateOperation.ConvertCurrent, MessageSendType.MoveFolderToNetShare);
                        }

                        // Sent without waiting; the client follows up with progressStore
                        // callbacks.
                        AveFileUtilities.SendMessageNotWait(message);

                        return CONVERTING_FLAG;
                    }
                    else
                    {
                        //没有加载完成的提示
                        return FSDLResourceManager.GetString("Alldoc_Page_Alert_FolderBeenLoading");
                    }
                }
                else
                {
                    //没有根路径的错误提示
                    return FSDLResourceManager.GetString("Page_Item_Store_FolderNotLoaded");
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "FSDLAlldocuments00007", new object[] { eventArgu, ex.ToString() });
                if (ex is System.Net.Sockets.SocketException)
                {
                    return FSDLResourceManager.GetString("Socket_Error_ConnectFailed");
                }
                else
                {
                    return FSDLResourceManager.GetString("Page_CovertFolderFailed");
                }
            }

        }

        /// <summary>
        /// Returns a percentage string for the client to poll. The file is
        /// &lt;ProgressTempFolder&gt;\&lt;folder unique id&gt;\ followed by LoadProgress.dat,
        /// SynProgress.dat or StoreProgress.dat; for store, the folder is the child named by
        /// mConvertFolderName. When the file is absent the method waits before answering, and any
        /// error is reported as "100", so the client stops polling.
        /// </summary>
        private string GetProgress(bool isload, bool isSyn, bool isStore)
        {
            try
            {
                string progressFolerRoot = AveFileUtilities.ProgressTempFolder;
                string currrealFolder = mRootFolder;
                if (isStore)
                {
                    currrealFolder = mRootFolder + "/" + mConvertFolderName;
                }
                SPFolder currentFolder = SPContext.Current.Web.GetFolder(currrealFolder);
                
                // The folder's unique id separates progress files of different folders.
                progressFolerRoot = progressFolerRoot + "\\" + currentFolder.UniqueId.ToString();

                string progressFileName = string.Empty;

                if (isload)
                {
                    progressFileName = progressFolerRoot + "\\LoadProgress.dat";
                }
                else if (isSyn)
                {
                    progressFileName = progressFolerRoot + "\\SynProgress.dat";
                }
                else if (isStore)
                {

                    progressFileName = progressFolerRoot + "\\StoreProgress.dat";
                }

                string[] tempStrings = eventArgu.Split(new char[] { ':' });
                if (tempStrings.Length > 1)
                {
                    try
                    {
                        int webtimeout = Convert.ToInt32(tempStrings[1]);
                    }
                    catch {}
                }

                int  retrycount = 0;
                bool hasGetRootFolder = false;
                // The file may not exist yet because the request was sent without waiting, so each
                // operation gets a short grace period before completion is assumed.
                if (!System.IO.Directory.Exists(progressFolerRoot) || !System.IO.File.Exists(progressFileName))
                {
                    //load的话这里处理
                    if (isload)
                    {
                        // A folder already holding a non-empty AVEROOTFOLDER has finished loading,
                        // so it reports 100 at once.
                        if (currentFolder.Properties.ContainsKey("AVEROOTFOLDER") && !string.IsNullOrEmpty(currentFolder.Properties["AVEROOTFOLDER"].ToString()))
                        {
                            return "100";
                        }
                        else
                        {
                            // Polls at most 50 times at 500 ms intervals, about 25 seconds,
                            // re-fetching the folder each time. Even a successful check is
                            // followed by one more sleep, so success on the third pass returns the
                            // file's value, while success only on the 50th pass still returns
                            // "100".
                            while (!hasGetRootFolder && retrycount < 50)
                            {
                                if (currentFolder.Properties.ContainsKey("AVEROOTFOLDER") && System.IO.File.Exists(progressFileName))
                                {
                                    hasGetRootFolder = true;
                                }
                                retrycount++;
                                System.Threading.Thread.Sleep(500);
                                currentFolder = SPContext.Current.Web.GetFolder(currrealFolder);
                            }

                            // A count of 50 means the property and file never both appeared within
                            // the wait, and completion is assumed.
                            if (retrycount == 50)
                            {
                                //认为已经装完了就算
                                return "100";
                            }
                            else
                            {
                                return GetProgressFromFile(progressFileName).ToString();
                            }
                        }
                    }
                    else if (isSyn || isStore)
                    {
                        //这里因为有get和set的时间差所以需要等几秒
                        for (int loadi = 0; loadi < 10; loadi++)
                        {
                            // Ten sleeps of 500 ms give a fixed five-second wait before the single
                            // recheck.
                            System.Threading.Thread.Sleep(500);
                        }
                        if (!System.IO.Directory.Exists(progressFolerRoot) || !System.IO.File.Exists(progressFileName))
                        {
                            return "100";
                        }
                        else
                        {
                            return GetProgressFromFile(progressFileName).ToString();
                        }
                    }
                    else
                    {
                        return "100";
                    }
                }
                else
                {
                    return GetProgressFromFile(progressFileName).ToString();
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "ConnectorGuiBase01130", new object[] { "Get current folder[" + mRootFolder + "] progress failed." + ex.ToString() });
            }
            // Reached only after an exception, which is logged before completion is reported.
            return "100";
        }

        /// <summary>
        /// Decodes the progress file: byte 0 holds the percentage and byte 1 a status. A missing
        /// file yields 100. Reads that fail are retried up to five times with 100 ms sleeps. If
        /// every attempt fails, or the file is empty, the result stays 0.
        /// </summary>
        protected int GetProgressFromFile(string filename)
        {
            try
            {
                bool isFinished = false;
                int trycount = 0;
                int streamLength = 0;

                // A file gone by the time of this check means the operation finished and cleaned
                // up.
                if (!System.IO.File.Exists(filename))
                {
                    streamLength = 100;
                }
                else
                {
                    while (!isFinished && trycount < 5)
                    {
                        try
                        {
                            byte[] currentStream = System.IO.File.ReadAllBytes(filename);
                            if (currentStream.Length > 0)
                            {
                                // The percentage byte is returned as is unless the status byte
                                // overrides it.
                                streamLength = currentStream[0];
                                // For example, {45,0} gives 45 and {30,1} gives 100. {30,2} gives
                                // -1 and deletes the file so the error is reported once. {100,0}
                                // gives 99, keeping the client polling until the final status
                                // arrives.
                                if (currentStream[1] == 1)
                                {
                                    streamLength = 100;
                                }
                                else if (currentStream[1] == 2)
                                {
                                    //error  happen
                                    streamLength = -1;

                                    //删除文件
                                    System.IO.File.Delete(filename);
                                }
                                else if (currentStream[0] == 100)
                                {
                                    //因为最后还需要再正确发送一次消息所以这里设为99让作业而不为100
                                    streamLength = 99;
                                }
                            }
                            isFinished = true;
                        }
                        catch
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                        trycount = trycount + 1;
                    }
                }
                return streamLength;
            }
            catch { }
            return 100;
        }

        /// <summary>
        /// Returns true when a positive limit is set and the backing directory of the current
        /// folder holds more entries than that limit. For example, with a limit of 100, 80
        /// subdirectories including ".fsdl", and 25 files, the count is 79 + 25 = 104, so it
        /// returns true. Missing settings, an unreachable store or any error return false.
        /// </summary>
        protected bool IsLoadLimit()
        {
            // The certificate callback is added only for cloud and custom stores, but the finally
            // block always removes it; removing a delegate that was never added leaves the
            // multicast delegate unchanged.
            RemoteCertificateValidationCallback t_RemoteCertificateValidate = new RemoteCertificateValidationCallback(AveFileUtilities.CheckCloudCertificate);
            BasicConnection conn = null;
            try
            {
                SPList mCurrentList = SPContext.Current.List;
                #region 获取相关数据
                // A list without AVEFILESHARE, or with an empty value, has no backing path, so
                // there is nothing to count.
                if (mCurrentList.RootFolder.Properties.ContainsKey("AVEFILESHARE"))
                {
                    string rooFolder = mCurrentList.RootFolder.Properties["AVEFILESHARE"].ToString();

                    //如果根地址都不存在就直接返回false，让用户自定义数目（没有设置数量限制）
                    if (string.IsNullOrEmpty(rooFolder))
                    {
                        return false;
                    }

                    AveFileShareSettings mSettings = AveFileUtilities.GetConnectorSettings(mCurrentList);
                    #region 获取当前视角的根目录
                    string mCurrentroot = string.Empty;
                    //直接计算这个文件夹的根路径
                    SPFolder currentFolder = SPContext.Current.Web.GetFolder(mRootFolder);
                    // The list root, or "/1" under it on MPS webs, maps directly to the configured
                    // storage path. This is the same rule CreateOperationMessage uses.
                    if (currentFolder.Url.ToLower().Equals(mCurrentList.RootFolder.Url.ToLower()) || (mCurrentList.ParentWeb.WebTemplate.Equals("MPS",StringComparison.OrdinalIgnoreCase) && currentFolder.Url.Equals(mCurrentList.RootFolder.Url + "/1")))
                    {
                        //直接取存放地址
                        mCurrentroot = mSettings.Path;
                    }
                    else
                    {
                        // A subfolder's backing path is its parent's stored media path combined
                        // with the subfolder's disk name, so the parent must already be loaded.
                        string currentFolderRootValue = currentFolder.ParentFolder.Properties["AVEROOTFOLDER"].ToString();
                        AveRootFolder mTempRoot = AveFileUtilities.Deserialize(currentFolderRootValue);
                        #region 生成后台存放目录的名称
                        // Creates the disk name from the folder name when it is missing, before
                        // the path is combined.
                        if (currentFolder.Properties["FolderDiskName"] == null)
                        {
                            AveFileUtilities.UpdateFolderDiskNamePro(currentFolder, currentFolder.Name);
                        }
                        #endregion
                        mCurrentroot = AveFileUtilities.CombinePath(mTempRoot.MediaPath, currentFolder.Properties["FolderDiskName"].ToString());
                        #endregion
                    }
                    BasicDirectoryInfo tempbi;
                    Hashtable temphash;
                    int count= 0;
                    // With no positive limit, no connection is opened.
                    if (mLoadLimitCount > 0)
                    {
                        mSettings.ConnectionParms["RootPath"] = mCurrentroot;
                        // Certificate validation is hooked only for these remote stores, before
                        // the connection is created.
                        if (mSettings.MediaType == FSDLMediaType.CloudFiles || mSettings.MediaType == FSDLMediaType.AzureFiles || mSettings.MediaType == FSDLMediaType.AmazonFiles || mSettings.MediaType == FSDLMediaType.CustomStorage)
                        {
                            ServicePointManager.ServerCertificateValidationCallback += t_RemoteCertificateValidate;
                        }
                        // Existing IsProfile entries are forced to false before connecting.
                        if (mSettings.ConnectionParms.ContainsKey("IsProfile"))
                        {
                            mSettings.ConnectionParms["IsProfile"] = false;
                        }

                        conn = MediaInstanceCreator.GetConnInstance(mSettings.MediaType, mSettings.CustomStorageName, mSettings.ConnectionParms, mCurrentList);
                        if (conn.IsConnecting)
                        {
                            tempbi = MediaInstanceCreator.GetDirInfoInstance(mSettings.MediaType, mCurrentroot, conn, mSettings.CustomStorageName);
                            if (tempbi.Exists)
                            {
                                temphash = tempbi.GetSubDirectories();
                                // Subdirectories and files both count toward the limit.
                                count = temphash.Count;
                                // The ".fsdl" subdirectory is excluded from the count.
                                if (temphash.ContainsKey(".fsdl"))
                                {
                                    count--;
                                }
                                //还需要加上文件数量
                                if ((tempbi.GetFiles().Count+ count) > mLoadLimitCount)
                                {
                                    mLog.Log(JallaZa.Warn, "FSDLAlldocuments00015", new object[] { mRootFolder, mLoadLimitCount.ToString() });
                                    return true;
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "FSDLAlldocuments00013", new object[] { ex.ToString() });
            }
            finally
            {
                if (conn != null)
                {
                    conn.CloseConn();
                }

                // Runs on every exit path, including the early returns above.
                ServicePointManager.ServerCertificateValidationCallback -= t_RemoteCertificateValidate;
            }
            return false;
        }

        /// <summary>
        /// 同步处理
        /// </summary>
        /// <returns></returns>
        protected string DealWithSYN(string eventArgu)
        {
            // Sends a synchronization request for the current folder and returns the syncing flag,
            // or the generic error text if anything throws, for example when CurrentUser is null
            // for an anonymous visitor. The folder is registered in the sync table, but unlike the
            // load path, a recent entry does not stop the request from being sent.
            string returnMessage = string.Empty;
            try
            {
                SPFolder mCurrentFolder = SPContext.Current.Web.GetFolder(mRootFolder);
                if (mCurrentFolder.Exists)
                {
                    Guid currentFolderUniqueId = mCurrentFolder.UniqueId;
                    DateTime currentProcessTime = DateTime.MinValue;
                    //将当前文件夹指派给此用户
                    lock (mSYNingFolderList)
                    {
                        // The first caller stores the current time; later callers read the
                        // existing time.
                        if (mSYNingFolderList.ContainsKey(currentFolderUniqueId.ToString()))
                        {
                            currentProcessTime = (DateTime)mSYNingFolderList[currentFolderUniqueId.ToString()];
                        }
                        else
                        {
                            mSYNingFolderList.Add(currentFolderUniqueId.ToString(), DateTime.Now);
                        }
                    }
                    //判断文件夹的指派情况,是不是超时了
                    if (!currentProcessTime.Equals(DateTime.MinValue))
                    {
                        TimeSpan mProcessTimeSpan = DateTime.Now - currentProcessTime;
                        // An entry older than 30 seconds is refreshed to now. Newer entries are
                        // left as they are, and the request is sent either way.
                        if (!(mProcessTimeSpan.TotalMilliseconds < 30000))
                        {
                            lock (mSYNingFolderList)
                            {
                                if (mSYNingFolderList.ContainsKey(currentFolderUniqueId.ToString()))
                                {
                                    mSYNingFolderList[currentFolderUniqueId.ToString()] = DateTime.Now;
                                }
                                else
                                {
                                    mSYNingFolderList.Add(currentFolderUniqueId.ToString(), DateTime.Now);
                                }
                            }
                        }
                    }
                }

                // The payload carries site, web, folder URL and requesting user, with JobStatus
                // starting at -1.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<syninfo/>");
                doc.DocumentElement.SetAttribute("SiteId", SPContext.Current.Site.ID.ToString());
                doc.DocumentElement.SetAttribute("WebId", SPContext.Current.Web.ID.ToString());
                doc.DocumentElement.SetAttribute("ListFolder", mRootFolder);
                doc.DocumentElement.SetAttribute("PageUserName", SPContext.Current.Web.CurrentUser.LoginName);
                doc.DocumentElement.SetAttribute("JobStatus", "-1");
                // The header is "FSDL:" followed by the two enum names and a literal 1, each
                // ending with a colon, for example "FSDL:<from>:<type>:1:".
                string message = "FSDL:" + SendMessageFrom.WebMessage.ToString() + ":" + SendMessageType.Synchronization.ToString() + ":1:";
                // "synlist" asks for a whole-list sync (SYNLST); any other "syn" argument asks for
                // the current folder (SYNFDR). The syninfo XML follows this marker.
                if (eventArgu.StartsWith("synlist", StringComparison.OrdinalIgnoreCase))
                {
                    message += "SYNLST:";
                }
                else
                {
                    message += "SYNFDR:";
                }

                message += doc.DocumentElement.OuterXml;
                AveFileUtilities.SendMessageNotWait(message);
                returnMessage = SYNING_FLAG;
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "FSDLAlldocuments00008", new object[] { eventArgu, ex.ToString() });
                return FSDLResourceManager.GetString("FSDL_Error");
            }
            return returnMessage;
        }


        #endregion

        #region 属性
        /// <summary>
        /// Value of AllowUnsafeUpdates before DealPageLoadEvent turned it on; Dispose writes it
        /// back.
        /// </summary>
        bool mWebUnsafeUpdates;
        #endregion

        #region 回调接口实现
        /// <summary>
        /// 实现callbackeventhandler的调用方法
        /// </summary>
        /// <param name="eventArgument">参数</param>
        public void RaiseCallbackEvent(string eventArgument)
        {
            //处理客户端的回调
            eventArgu = eventArgument;
        }

        #endregion

        #region 维护方法
        /// <summary>
        /// Runs forever on one static thread. Every five seconds it removes entries older than five
        /// seconds from the loading and sync tables. Each table is scanned under its own lock, and
        /// exceptions are logged so the loop keeps going.
        /// </summary>
        private static void MaintainFolderList()
        {
            while (true)
            {
                try
                {
                    // Sleeping inside the try means an interrupted sleep is logged, and the loop
                    // continues.
                    System.Threading.Thread.Sleep(5000);
                    DateTime temptime = DateTime.MinValue;
                    TimeSpan timespan = new TimeSpan(0);
                    DateTime currentdatetime = DateTime.Now;
                    List<string> removelist = new List<string>();
                    // Expired keys are gathered first and removed after the scan, because changing
                    // a Hashtable while enumerating its keys throws.
                    lock (mLoadingFolderList)
                    {
                        foreach (string tempkey in mLoadingFolderList.Keys)
                        {
                            try
                            {
                                temptime = (DateTime)mLoadingFolderList[tempkey];
                                timespan = currentdatetime - temptime;
                                if (timespan.TotalMilliseconds > 5000)
                                {
                                    removelist.Add(tempkey);
                                }
                            }
                            catch { }
                        }
                        foreach (string tempkey in removelist)
                        {
                            mLoadingFolderList.Remove(tempkey);
                        }
                    }

                    // The list is reused for the sync table. Both tables are judged against the
                    // same time taken at the start of the pass.
                    removelist.Clear();
                    //维护SYNinglist
                    lock (mSYNingFolderList)
                    {
                        foreach (string tempkey in mSYNingFolderList.Keys)
                        {
                            try
                            {
                                temptime = (DateTime)mSYNingFolderList[tempkey];
                                timespan = currentdatetime - temptime;
                                if (timespan.TotalMilliseconds > 5000)
                                {
                                    removelist.Add(tempkey);
                                }
                            }
                            catch { }
                        }
                        foreach (string tempkey in removelist)
                        {
                            mSYNingFolderList.Remove(tempkey);
                        }
                    }

                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Debug, "ConnectorGuiBase01611", new object[] { "Maintain loading folder list failed." + ex.ToString() });
                }
            }
        }

        #endregion

        #region 顶层转换的接口
        /// <summary>
        /// 转到共享文件
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public string MoveToFileShare(int itemid)
        {
            // Asks the archive service to move one item out of the content database and waits for
            // its reply. The result is a localized success message naming the file, or an error
            // text; socket failures get a dedicated connection message.
            try
            {
                string mMessage = CreateMessage(itemid, MessageSendType.DBTONS);
                // Unlike the load and sync paths, this call waits for the service's answer; an
                // empty reply is treated as a connection failure.
                string strReturnMessage = AveFileUtilities.SendMessage(mMessage);
                if (string.IsNullOrEmpty(strReturnMessage))
                {
                    strReturnMessage = FSDLResourceManager.GetString("Socket_Error_ConnectFailed");
                }
                else
                {
                    AveFSDLWebMessage mReturnMessageObj = new AveFSDLWebMessage(strReturnMessage);
                    // Only the first item of the reply is checked, matching the single item
                    // CreateMessage sends.
                    if (mReturnMessageObj.Items[0].IsCreatedStub)
                    {
                        // Only CloudFiles uses the cloud wording; Azure, Amazon and custom stores
                        // get the file-share wording.
                        if (mListMediaType == FSDLMediaType.CloudFiles)
                        {
                            strReturnMessage = string.Format(FSDLResourceManager.GetString("AllDoc_Page_MoveToCloudSuccess"), mReturnMessageObj.Items[0].SPName);
                        }
                        else
                        {
                            strReturnMessage = string.Format(FSDLResourceManager.GetString("AllDoc_Page_MoveToFileShareSuccess"), mReturnMessageObj.Items[0].SPName);
                        }
                    }
                    else
                    {
                        strReturnMessage = FSDLResourceManager.GetString("AllDoc_Page_Error_MoveToNetShareFailed");
                    }
                }
                return strReturnMessage;
            }
            catch (System.Net.Sockets.SocketException socketEx)
            {
                mLog.Log(JallaZa.Error, "ConnectorGuiBase01402", new object[] { "Connect to archive server failed when convert Content to stub." + socketEx.ToString() });
                return FSDLResourceManager.GetString("AllDoc_Page_Error_ConnectServiceFailed");
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "FSDLAlldocuments00009", new object[] { mRootFolder, itemid, ex.ToString() });
            }
            return FSDLResourceManager.GetString("FSDL_Error");
        }

        /// <summary>
        /// netshare的转到sp的
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public string MoveToSharePoint(int itemid)
        {
            try
            {
                // Mirror of MoveToFileShare in the other direction, using the NSTODB message and
                // its own success and failure texts.
                string mMessage = CreateMessage(itemid, MessageSendType.NSTODB);
                string strReturnMessage = AveFileUtilities.SendMessage(mMessage);
                if (string.IsNullOrEmpty(strReturnMessage))
                {
                    strReturnMessage = FSDLResourceManager.GetString("Socket_Error_ConnectFailed");
                }
                else
                {
                    //文件上传成功
                    AveFSDLWebMessage mReturnMessageObj = new AveFSDLWebMessage(strReturnMessage);
                    // IsCreatedStub in the reply signals success for both directions.
                    if (mReturnMessageObj.Items[0].IsCreatedStub)
                    {
                        strReturnMessage = string.Format(FSDLResourceManager.GetString("AllDoc_Page_MoveToSharePointSuccess"), mReturnMessageObj.Items[0].SPName);
                    }
                    else
                    {
                        strReturnMessage = FSDLResourceManager.GetString("AllDoc_Page_Error_MoveToSharePointFailed");
                    }
                }
                return strReturnMessage;
            }
            catch (System.Net.Sockets.SocketException socketEx)
            {
                mLog.Log(JallaZa.Error, "ConnectorGuiBase01439", new object[] { "Connect to archive server failed when convert stub to Content." + socketEx.ToString() });
                return FSDLResourceManager.GetString("AllDoc_Page_Error_ConnectServiceFailed");
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "ConnectorGuiBase01444", new object[] { "Error happened when convert stub to Content." + ex.ToString() });
            }
            return FSDLResourceManager.GetString("FSDL_Error");
        }


        /// <summary>
        /// 创建加载或存储操作的消息
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        protected string CreateOperationMessage(UpdateOperation operation, MessageSendType messageType)
        {
            // Builds a folder-level load or convert message. For load, the folder and id are the
            // current folder's, using the id captured at page load. For conversions they belong to
            // the child named by mConvertFolderName. In both cases the backing path is resolved
            // from the current folder.
            AveFSDLWebMessage tempWebMessage = new AveFSDLWebMessage(messageType);
            SPList mCurrentList = SPContext.Current.List;
            SPFolder currentFolder = SPContext.Current.Web.GetFolder(mRootFolder);
            string mFolderPath = string.Empty;

            // The web is taken from the HTTP context; the braces below only group the statements.
            SPWeb web = SPControl.GetContextWeb(Context);
            {
                //比较文件夹，如果是列表的RootFolder即根路径则使用列表中存放的FDSL根目录
                if (currentFolder.Url.Equals(mCurrentList.RootFolder.Url, StringComparison.OrdinalIgnoreCase) || (mCurrentList.ParentWeb.WebTemplate.Equals("MPS", StringComparison.OrdinalIgnoreCase) && currentFolder.Url.Equals(mCurrentList.RootFolder.Url + "/1")))
                {
                    //直接取存放地址
                    AveFileShareSettings mSettings = AveFileUtilities.GetConnectorSettings(mCurrentList);
                    // The list root, or "/1" under it on MPS webs, uses the configured storage
                    // path directly.
                    mFolderPath = mSettings.Path;
                }
                else
                {
                    // Requires the parent folder's AVEROOTFOLDER and this folder's FolderDiskName.
                    // If either is missing, a NullReferenceException reaches the callers, which
                    // catch it and return an error text.
                    string currentFolderRootValue = currentFolder.ParentFolder.Properties["AVEROOTFOLDER"].ToString();
                    AveRootFolder mTempRoot = AveFileUtilities.Deserialize(currentFolderRootValue);
                    mFolderPath = AveFileUtilities.CombinePath(mTempRoot.MediaPath, currentFolder.Properties["FolderDiskName"].ToString());
                }


                tempWebMessage.SiteId = SPContext.Current.Site.ID;
                tempWebMessage.WebId = web.ID;
                tempWebMessage.ListId = mCurrentList.ID;
                // Load messages reuse the id captured at page load, so no second folder lookup is
                // needed.
                if (messageType == MessageSendType.LOADINFO)
                {
                    tempWebMessage.SPFolder = mRootFolder;
                    //直接发id
                    tempWebMessage.SPFolderId = mSPFolderId;
                }
                else
                {
                    //对存储操作
                    string mConvertFolderUrl = mRootFolder + "/" + mConvertFolderName;
                    // The folder URL and id point at the child being converted.
                    tempWebMessage.SPFolder = mConvertFolderUrl;
                    SPFolder mCurrentFolder = SPContext.Current.Web.GetFolder(mConvertFolderUrl);
                    tempWebMessage.SPFolderId = mCurrentFolder.UniqueId.ToString();
                }
                // NetSharePath is the current folder's backing path even when a child folder is
                // being converted.
                tempWebMessage.NetSharePath = mFolderPath;
                tempWebMessage.Operation = operation;
                tempWebMessage.PageUserName = web.CurrentUser.LoginName;
            }
            return tempWebMessage.ToString();
        }


        /// <summary>
        /// 获取通用的消息
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        protected string CreateMessage(int itemid, MessageSendType type)
        {
            // Builds a message for moving one list item, describing the file's identity, version
            // and size. The current folder must carry AVEROOTFOLDER; otherwise ToString on the
            // missing value throws to the caller.
            string strRequest = string.Empty;
            AveFSDLWebMessage tempWebMessage = new AveFSDLWebMessage(type);

            SPFolder currentFolder = SPContext.Current.Web.GetFolder(mRootFolder);
            //获取当前文件的信息
            SPListItem mSPItem = SPContext.Current.List.GetItemById(itemid);
            // The folder's stored media path becomes NetSharePath directly, without adding a disk
            // name.
            string mRootValue = currentFolder.Properties["AVEROOTFOLDER"].ToString();
            AveRootFolder mRoot = AveFileUtilities.Deserialize(mRootValue);

            tempWebMessage.SiteId = SPContext.Current.Site.ID;
            tempWebMessage.WebId = SPContext.Current.Web.ID;
            tempWebMessage.ListId = SPContext.Current.ListId;
            tempWebMessage.SPFolder = mRootFolder;
            tempWebMessage.NetSharePath = mRoot.MediaPath;
            // DBTONS maps to DbToNs and NSTODB to NsToDb; any other type gets None.
            switch (type)
            {
                case MessageSendType.DBTONS:
                    tempWebMessage.Operation = UpdateOperation.DbToNs;
                    break;
                case MessageSendType.NSTODB:
                    tempWebMessage.Operation = UpdateOperation.NsToDb;
                    break;
                default:
                    tempWebMessage.Operation = UpdateOperation.None;
                    break;
            }


            // Old and new version fields both start from the file's current version. The reply's
            // copy of IsCreatedStub is what the move methods read.
            AVEFSDLItem tempFsdlItem = new AVEFSDLItem();
            tempFsdlItem.Id = mSPItem.UniqueId;
            tempFsdlItem.Level = (int)mSPItem.File.Level;
            tempFsdlItem.UIVersion = mSPItem.File.UIVersion;
            tempFsdlItem.SPName = mSPItem.File.Name;
            tempFsdlItem.IsCreatedStub = false;
            // Both the old and new version labels are set from the same current value.
            tempFsdlItem.OldUIVersion = mSPItem.File.UIVersion;
            tempFsdlItem.OldUIVersionLabel = mSPItem.File.UIVersionLabel;
            tempFsdlItem.UIVersionLabel = mSPItem.File.UIVersionLabel;
            tempFsdlItem.Size = mSPItem.File.Length;
            // Uses the item's stored disk name when present; otherwise logs at debug and falls
            // back to the file name.
            if (mSPItem["38D7918E8D62_DiskName"] != null)
            {
                tempFsdlItem.DiskName = mSPItem["38D7918E8D62_DiskName"].ToString();
            }
            else
            {
                mLog.Log(JallaZa.Debug, "ConnectorGuiBase01706", new object[] { mSPItem.File.Name + ". DiskName is Null" });
                tempFsdlItem.DiskName = mSPItem.File.Name;
            }
            

            tempWebMessage.Items.Add(tempFsdlItem);

            strRequest = tempWebMessage.ToString();

            return strRequest;
        }




        /// <summary>
        /// 将字符串转化为字节数组
        /// </summary>
        /// <param name="tokenstring">格式如：1|23|232|</param>
        /// <returns></returns>
        protected byte[] GetUserTokenBytes(string tokenstring)
        {
            // Parses '|'-separated decimal values into bytes, for example "1|23|232|" becomes {1,
            // 23, 232}, with empty entries skipped. The array is sized before parsing, so
            // "1|300|5" returns {1, 0, 0} after the overflow is caught. A null input returns an
            // empty array.
            byte[] returnbytes = new byte[0]; ;
            try
            {
                // RemoveEmptyEntries keeps a trailing '|' from adding an extra zero byte.
                string[] tempstr = tokenstring.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                returnbytes = new byte[tempstr.Length];
                for (int i = 0; i < tempstr.Length; i++)
                {
                    returnbytes[i] = Convert.ToByte(tempstr[i]);
                }
            }
            catch
            { }
            return returnbytes;
        }

        #endregion
    }
}
