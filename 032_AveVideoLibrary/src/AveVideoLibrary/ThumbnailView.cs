/*
 * Renders a SharePoint media library view: either the standard list rendering with a toolbar on
 * top, or a grid of HTML thumbnails for the current folder. Page_Load runs first and sets
 * mCFolder, mListId and mCurrentWebUrl. It then calls AddCurrentFolderItems, which reads those
 * fields. AddCurrentFolderItems walks subfolders and then files, and asks GenericUinitItem for one
 * HTML unit per item. GenericUinitItem fills the placeholder templates below, picking a thumbnail
 * source and a star rating for files and a folder link for folders. The units are then nested in
 * the grid and container templates and returned as one LiteralControl.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Utilities;
using System.Data;
using System.Collections.Generic;

using System.Text;

using System.IO;
using RalmeNo.FileShare;

namespace AveVideoLibrary
{
    public class ThumbnailView : RalmeNo.FileShare.ConnectorGuiBase
    {
        /// <summary>
        /// Plain unit template. GenericUinitItem swaps each %TOKEN% using StringBuilder.Replace,
        /// which replaces every occurrence, so tokens used twice, such as %ID%, %FILENAME% and
        /// %ROOTFOLDER%, are all filled by one call.
        /// </summary>
        private const string VIDEO_UNIT = "<div class=\"vertical-video-unit\" ><a id=\"picture-%ID%\" class=\"img-link\" folderurl=\"%ROOTFOLDER%\"  href=\"%ALLVIDEO_URL%\" %SCRIPTY%><img %THUMBNAIL_STYLE% %IMAGE_CSS% title=\"%FILENAME%\" alt=\"%FILENAME%\" src=\"%IMAGE_SRC%\"/></a><span style=\"HEIGHT: auto;word-break : break-all;\" class=\"vlim-title\"><a id=\"filename-%ID%\" title=\"%FILENAME%\" folderurl=\"%ROOTFOLDER%\" href=\"%ALLVIDEO_URL%\">%FILENAME_SHORT%</a></span><div style=\"width:auto\" >%RATE_STARS%</div><span class=\"vlim-domain\">%CREATEUSER%</span></div>";

        /// <summary>
        /// Framed unit template. The snapshot or file icon is shown as a CSS background, and the
        /// img on top of it holds a frame overlay. %VIDEO_BACKGROUND% is replaced as soon as this
        /// template is chosen. The onclick repeats the href navigation.
        /// </summary>
        private const string VIDEO_UNIT_FRAME = "<div class=\"vertical-video-unit\" ><a id=\"picture-%ID%\" class=\"img-link\" folderurl=\"%ROOTFOLDER%\" onclick=\"javascript:window.location.href='%ALLVIDEO_URL%';\"  href=\"%ALLVIDEO_URL%\"><div style=\"background-image: url(%VIDEO_BACKGROUND%);background-repeat: no-repeat;width:110px; MARGIN-TOP:3px; HEIGHT: 85px;\" class=\"VideoThumbnail\"><img %THUMBNAIL_STYLE% %IMAGE_CSS% title=\"%FILENAME%\" alt=\"%FILENAME%\" src=\"%IMAGE_SRC%\"/></div></a><span style=\"HEIGHT: auto;word-break : break-all;\" class=\"vlim-title\"><a id=\"filename-%ID%\" title=\"%FILENAME%\" folderurl=\"%ROOTFOLDER%\" href=\"%ALLVIDEO_URL%\">%FILENAME_SHORT%</a></span><div style=\"width:auto\" >%RATE_STARS%</div><span class=\"vlim-domain\">%CREATEUSER%</span></div>";
        /// <summary>
        /// Wraps the concatenated units; AddCurrentFolderItems nests this inside VIDEO_CONTAINER.
        /// </summary>
        private const string VIDEO_GRID = "<div class=\"video-grid\">%VIDEO_GRID%<div style=\"position:relative; margin-bottom:0px;\"></div></div> ";
        private const string VIDEO_CONTAINER = "<div class=\"cpart\" id=\"video-category-container\"><div>%VIDEO_CONTAINER%</div></div>";
        /// <summary>
        /// The three star images below are combined five at a time to draw a rating from 0 to 5 in
        /// half steps.
        /// </summary>
        private const string START_WHITE = "<img style=\"width:15px; height:15px;\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starwhite.png\">";
        private const string START_HALF = "<img style=\"width:15px; height:15px;\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starhalf.png\">";
        private const string START_BLACK = "<img style=\"width:15px; height:15px;\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starblack.png\">";

        /// <summary>
        /// The next two fields are set in Page_Load and used to build snapshot handler URLs for
        /// each file.
        /// </summary>
        private Guid mListId = Guid.Empty;
        private string mCurrentWebUrl = String.Empty;

        /// <summary>
        /// Folder whose contents are rendered; when it is null, AddCurrentFolderItems returns an
        /// empty literal.
        /// </summary>
        private SPFolder mCFolder;
        private const int ROW_VIDEO_COUNT = 6;
        /// <summary>
        /// The non-default-view branch writes into Rows[0].Cells[0], so this table must already
        /// contain a row and a cell by then.
        /// </summary>
        protected Table ToolBarContainer = new Table();
        public void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before mRootFolder and the permission, license and grid flags are read
                // below and passed to the toolbar constructors.
                DealPageLoadEvent(MenuToolBarType.VDL);
                mCFolder = SPContext.Current.Web.GetFolder(mRootFolder);
                mListId = SPContext.Current.ListId;
                mCurrentWebUrl = SPContext.Current.Web.Url;
                // Only the view with BaseViewID "1" and a non-null query keeps the standard
                // rendering (Main). Every other view hides Main and draws the thumbnail grid
                // instead. The two toolbars differ only in their last argument.
                if (SPContext.Current.ViewContext.View.Query != null && SPContext.Current.ViewContext.View.BaseViewID == "1")
                {
                    Main.Visible = true;
                    ToolBarContainer.Visible = false;
                    RalmeNo.FileShare.AveVDLMenuToolbar tbar = new RalmeNo.FileShare.AveVDLMenuToolbar(mCFolder,mHasLoadPermission,mHasSynPermission,mIsAlive,mIsLicenseExpired,mIsCurrentFolderInLoadingList,mShowInGrid,false);
                    // Index 0 places the toolbar before the web part's existing controls, so it
                    // renders above the list.
                    mWebPart.Controls.AddAt(0, tbar);
                }
                else
                {
                    Main.Visible = false;
                    RalmeNo.FileShare.AveVDLMenuToolbar tbar = new RalmeNo.FileShare.AveVDLMenuToolbar(mCFolder, mHasLoadPermission, mHasSynPermission, mIsAlive, mIsLicenseExpired, mIsCurrentFolderInLoadingList, mShowInGrid, true);
                    // The toolbar is added before the grid in the same cell, so it appears above
                    // the thumbnails.
                    ToolBarContainer.Rows[0].Cells[0].Controls.Add(tbar);
                    ToolBarContainer.Rows[0].Cells[0].Controls.Add(AddCurrentFolderItems());
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged as fatal and swallowed, so the page still renders with
                // whatever controls were configured before the exception.
                mLog.Log(Ralmeno.FSDL.Common.JallaZa.Fatal, "ThumbnailView00115", new object[] { PageName + " : Error happened when page load. Reason:" + ex.ToString() });
            }
        }

        /// <summary>
        /// Builds the thumbnail markup for mCFolder. count includes only items that rendered
        /// without an exception. When it is zero, a localized no-item message containing the
        /// HTML-encoded list title is shown instead of the grid.
        /// </summary>
        private System.Web.UI.Control AddCurrentFolderItems()
        {
            LiteralControl items = new LiteralControl();
            if (mCFolder != null)
            {
                StringBuilder sb = new StringBuilder();
                StringBuilder vd = new StringBuilder();
                StringBuilder vt = new StringBuilder(VIDEO_CONTAINER);
                int count = 0;
                bool isRoot = false;
                // The "Forms" subfolder is hidden only when the current folder counts as the list
                // root.
                if (mCFolder.Url.Equals(SPContext.Current.List.RootFolder.Url, StringComparison.OrdinalIgnoreCase))
                {
                    isRoot = true;
                }
                // On webs whose template is "MPS", the subfolder "/1" under the root also counts
                // as root. This comparison is ordinal and case-sensitive, unlike the one above.
                if (SPContext.Current.Web.WebTemplate.Equals("MPS", StringComparison.OrdinalIgnoreCase)
                    && mCFolder.Url.Equals(SPContext.Current.List.RootFolder.Url + "/1"))
                {
                    isRoot = true;
                }
                // Subfolders are processed before files, so folders appear first in the grid.
                foreach (SPFolder f in mCFolder.SubFolders)
                {
                    // Each item has its own try, so one failing item is logged and skipped, is not
                    // counted, and does not stop the rest.
                    try
                    {
                        if (isRoot && (f.Name.Equals("Forms", StringComparison.OrdinalIgnoreCase)))
                        {
                            continue;
                        }
                        sb.Append(GenericUinitItem(f));
                        count++;
                    }
                    catch (Exception ex)
                    {
                        mLog.Log(Ralmeno.FSDL.Common.JallaZa.Error, "ThumbnailView00180", new object[] { "Error happened when add folder item." + ex.ToString() });
                    }
                }

                foreach (SPFile f in mCFolder.Files)
                {
                    try
                    {
                        sb.Append(GenericUinitItem(f));
                        count++;
                    }
                    catch (Exception ex)
                    {
                        mLog.Log(Ralmeno.FSDL.Common.JallaZa.Error, "ThumbnailView00190", new object[] { "Error happened when generic video thumbnails view." + ex.ToString() });
                    }
                }

                if (count <= 0)
                {
                    items.Text =
                       "<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=\"100%\"><tr><td class=\"ms-vb\">" + FSDLResourceManager.GetString("VDL_View_NoItem").Replace("%LIST_TITLE%", SPHttpUtility.HtmlEncode(SPContext.Current.List.Title)) + "</td></tr></table>";
                }
                else
                {
                    // Nests the units: units go inside VIDEO_GRID, and that goes inside
                    // VIDEO_CONTAINER's inner div.
                    vd.Append(VIDEO_GRID.Replace("%VIDEO_GRID%", sb.ToString()));
                    vt.Replace("%VIDEO_CONTAINER%", vd.ToString());
                    items.Text = vt.ToString();
                }
            }
            return items;
        }
        /// <summary>
        /// Returns one grid unit for an SPFile or an SPFolder. Files use the string templates with
        /// placeholder replacement. Folders are assembled by appending fixed markup with a folder
        /// icon and a link that reopens this page on that folder.
        /// </summary>
        private String GenericUinitItem(object itemObj)
        {
            StringBuilder vi = new StringBuilder(VIDEO_UNIT);
            string thumbnailStyle = String.Empty;
            if (itemObj is SPFile)
            {
                SPFile f = itemObj as SPFile;
                SPListItem item = f.Item;

                string imgUrl = String.Empty;
                StringBuilder rating = new StringBuilder();
                double ratingCount = 0;
                string imgcss = "class=\"thumbnail-img\"";
                #region isimgurl
                // Three thumbnail cases. With no DesSnapshot value, the framed unit uses the
                // file-type icon as background. With a snapshot and IsVideo true, the framed unit
                // uses the snapshot handler as background. Otherwise, the plain unit uses the
                // snapshot handler directly as the img src. Both framed cases overlay
                // thumbnail.png.
                if (item["DesSnapshot"] == null)
                {
                    vi = new StringBuilder(VIDEO_UNIT_FRAME);
                    // IconUrl is appended to the current web's /_layouts/images/ path.
                    string styleVideoImgUrl = mCurrentWebUrl + "/_layouts/images/" + f.IconUrl;
                    vi.Replace("%VIDEO_BACKGROUND%", styleVideoImgUrl);
                    imgUrl = "/_layouts/images/RalmeNoSPMediaConnector/thumbnail.png";
                    imgcss = "class=\"VideoFrame\"";
                    thumbnailStyle = "style=\"border-color: Gray;width:120px; MARGIN-TOP:0px; HEIGHT:95px\"";
                }
                else if (IsVideo(f.Name))
                {
                    vi = new StringBuilder(VIDEO_UNIT_FRAME);
                    // The snapshot handler is addressed by the item ID plus the URL-encoded list
                    // GUID.
                    string videoImgUrl = mCurrentWebUrl + "/_layouts/RalmeNoSPMediaConnector/AveVideaLibrarySnapshot.ashx?ID=" + item.ID + "&List=" + SPHttpUtility.UrlKeyValueEncode(mListId.ToString());
                    vi.Replace("%VIDEO_BACKGROUND%", videoImgUrl);
                    imgUrl = "/_layouts/images/RalmeNoSPMediaConnector/thumbnail.png";
                    imgcss = "class=\"VideoFrame\"";
                    thumbnailStyle = "style=\"border-color: Gray;width:120px; MARGIN-TOP:0px; HEIGHT:95px\"";
                }
                else
                {
                    imgUrl = mCurrentWebUrl + "/_layouts/RalmeNoSPMediaConnector/AveVideaLibrarySnapshot.ashx?ID=" + item.ID + "&List=" + SPHttpUtility.UrlKeyValueEncode(mListId.ToString());
                    thumbnailStyle = "style=\"width:110px; MARGIN-TOP:3px; HEIGHT: 85px\"";
                }
                #endregion
                // An unparsable V3Rating leaves ratingCount at 0, which draws five white stars.
                if (item["V3Rating"] != null)
                {
                    try
                    {
                        ratingCount = Convert.ToDouble(item["V3Rating"].ToString());
                    }
                    catch { }
                }

                // Each whole point gives a black star, and a remainder in (0, 0.5] adds a half
                // star. For example, 3.2 falls in (3, 3.5] and gives black, black, black, half,
                // white, while 2.7 falls in (2.5, 3] and gives three black stars.
                if (ratingCount == 0)
                {
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                }
                else if (ratingCount > 0 && ratingCount <= 0.5)
                {
                    rating.Append(START_HALF);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                }
                else if (ratingCount > 0.5 && ratingCount <= 1)
                {
                    rating.Append(START_BLACK);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                }
                else if (ratingCount > 1 && ratingCount <= 1.5)
                {
                    rating.Append(START_BLACK);
                    rating.Append(START_HALF);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                }
                else if (ratingCount > 1.5 && ratingCount <= 2)
                {
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                }
                else if (ratingCount > 2 && ratingCount <= 2.5)
                {
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_HALF);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                }
                else if (ratingCount > 2.5 && ratingCount <= 3)
                {
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                }
                else if (ratingCount > 3 && ratingCount <= 3.5)
                {
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_HALF);
                    rating.Append(START_WHITE);
                }
                else if (ratingCount > 3.5 && ratingCount <= 4)
                {
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_WHITE);
                }
                else if (ratingCount > 4 && ratingCount <= 4.5)
                {
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_HALF);
                }
                else if (ratingCount > 4.5 && ratingCount <= 5)
                {
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                    rating.Append(START_BLACK);
                }
                else
                {
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                    rating.Append(START_WHITE);
                }

                string createUser = String.Empty;
                try
                {
                    if (item["Author"] != null)
                    {
                        createUser = item["Author"].ToString();
                        // A user field value has the form "id;#display name", so keeping the text
                        // after the last '#' leaves the display name. With no '#', LastIndexOf
                        // returns -1 and the whole string is kept.
                        createUser = createUser.Substring(createUser.LastIndexOf('#') + 1);
                    }
                }
                catch { }
                // A relative link to the item's display form, resolved against the current page's
                // path. Source carries the current URL, encoded, so the form can return to this
                // view.
                StringBuilder url = new StringBuilder();
                url.Append("Dispform.aspx?ID=");
                url.Append(item.ID);
                url.Append("&Source=");
                url.Append(SPHttpUtility.UrlKeyValueEncode(Request.Url.ToString()));
                vi.Replace("%ID%", item.ID.ToString());
                // The URL is HTML-encoded because it goes into attributes; for example, "&Source="
                // becomes "&amp;Source=".
                vi.Replace("%ALLVIDEO_URL%", SPHttpUtility.HtmlEncode(url.ToString()));
                vi.Replace("%IMAGE_SRC%", SPHttpUtility.HtmlEncode(imgUrl));
                vi.Replace("%RATE_STARS%", rating.ToString());
                vi.Replace("%THUMBNAIL_STYLE%", thumbnailStyle);
                vi.Replace("%IMAGE_CSS%", imgcss);
                vi.Replace("%SCRIPTY%", "");
                vi.Replace("%ROOTFOLDER%", SPHttpUtility.HtmlEncode(f.ServerRelativeUrl));
                vi.Replace("%CREATEUSER%", SPHttpUtility.HtmlEncode(createUser));
                // Names longer than 20 characters become their first 17 characters plus "...", so
                // the shown text is 20 characters at most; a 25-character name keeps only its
                // first 17.
                vi.Replace("%FILENAME_SHORT%", SPHttpUtility.HtmlEncode(f.Name.Length > 20 ? f.Name.Substring(0, 17) + "..." : f.Name));
                vi.Replace("%FILENAME%", SPHttpUtility.HtmlEncode(f.Name));
            }
            else if (itemObj is SPFolder)
            {
                // Starts a fresh builder, so the file template is not used for folders; the rating
                // div is left empty.
                SPFolder f = itemObj as SPFolder;
                vi = new StringBuilder();
                SPListItem item = f.Item;
                string createUser = String.Empty;
                try
                {
                    if (item["Author"] != null)
                    {
                        createUser = item["Author"].ToString();
                        createUser = createUser.Substring(createUser.LastIndexOf('#') + 1);
                    }
                }
                catch { }
                StringBuilder url = new StringBuilder();

                // Builds the folder link from the current request. Every existing query key is
                // copied with its value re-encoded, except RootFolder, which is set to this
                // folder's server-relative URL. With no query keys, only RootFolder is added.
                try
                {
                    StringBuilder sb = new StringBuilder();

                    if (Request.QueryString.Count > 0)
                    {
                        foreach (string key in Request.QueryString.AllKeys)
                        {
                            if (key.Equals("RootFolder", StringComparison.OrdinalIgnoreCase))
                            {
                                sb.Append(key + "=" + SPHttpUtility.UrlKeyValueEncode(f.ServerRelativeUrl) + "&");
                            }
                            else
                            {
                                sb.Append(key + "=" + SPHttpUtility.UrlKeyValueEncode(Request.QueryString[key]) + "&");
                            }
                        }

                    }
                    else
                    {
                        sb.Append("RootFolder=" + SPHttpUtility.UrlKeyValueEncode(f.ServerRelativeUrl));
                    }
                    // With no query string, the built part is appended after "?" to the full URL.
                    // Otherwise the URL is rebuilt from scheme, host and path, so the old query is
                    // dropped, and the trailing '&' left by the loop is trimmed.
                    if (String.IsNullOrEmpty(Request.Url.Query))
                    {
                        url.Append(Request.Url.ToString() + "?" + sb.ToString());
                    }
                    else
                    {
                        url.Append(Request.Url.GetLeftPart(UriPartial.Authority) + Request.Url.AbsolutePath + "?" + sb.ToString().TrimEnd('&'));
                    }
                }
                catch { }
                vi.Append("<div class=\"vertical-video-unit\" ><a id=\"picture-");
                vi.Append(item.ID.ToString());
                vi.Append("\" class=\"img-link\" folderurl=\"");
                vi.Append(SPHttpUtility.HtmlEncode(f.ServerRelativeUrl));
                vi.Append("\"  href=\"");
                vi.Append(SPHttpUtility.HtmlEncode(url.ToString()));
                vi.Append("\"><img ");

                // Folder icons use a fixed 80×96 size, unlike the file thumbnails.
                vi.Append("style=\"WIDTH: 80px; HEIGHT: 96px\" ");
                vi.Append(" title=\"");
                vi.Append(SPHttpUtility.HtmlEncode(f.Name));
                vi.Append("\"  alt=\"");
                vi.Append(SPHttpUtility.HtmlEncode(f.Name));
                vi.Append("\" src=\"");
                vi.Append("/_layouts/images/RalmeNoSPMediaConnector/ico_folder.png");
                vi.Append("\"/></a><span style=\"HEIGHT: auto\" class=\"vlim-title\"><a id=\"filename-");
                vi.Append(item.ID.ToString());
                vi.Append("\" title=\"");
                vi.Append(SPHttpUtility.HtmlEncode(f.Name));
                vi.Append("\" folderurl=\"");
                vi.Append(SPHttpUtility.HtmlEncode(f.ServerRelativeUrl));
                vi.Append("\" href=\"");
                vi.Append(SPHttpUtility.HtmlEncode(url.ToString()));
                vi.Append("\">");
                // Uses the same 20-character truncation as file names.
                vi.Append(SPHttpUtility.HtmlEncode(f.Name.Length > 20 ? f.Name.Substring(0, 17) + "..." : f.Name));
                vi.Append("</a></span><div style=\"width:auto\" ></div><span class=\"vlim-domain\">");
                vi.Append(SPHttpUtility.HtmlEncode(createUser));
                vi.Append("</span></div>");
            }
            return vi.ToString();
        }

        /// <summary>
        /// Returns true only when the lowercased extension without its dot (for example "Clip.MP4"
        /// becomes "mp4") is mapped by AveVideoCommon.GetMediaType to an AveVideoType value. Any
        /// other result, or any exception, gives false.
        /// </summary>
        private Boolean IsVideo(string fileName)
        {
            try
            {
                string exnName = Path.GetExtension(fileName).TrimStart('.').ToLower();
                object m_v = AveVideoCommon.GetMediaType(exnName);
                if (m_v is AveVideoType)
                {
                    return true;
                }
            }
            catch { }
            return false;
        }
    }
}
