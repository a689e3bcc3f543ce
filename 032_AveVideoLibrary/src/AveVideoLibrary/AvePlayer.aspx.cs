/*
 * Renders an inline media viewer for one SharePoint list item, picked by the ID and List query
 * parameters. Page_Load reads the request flags and the list's root-folder properties (player
 * size, autoplay, WMS server) into instance fields. It then finds the item's file extension and
 * builds a source URL, and hands that URL to DealWithMedia. DealWithMedia clears the response and
 * writes raw HTML for an image, a player object, a redirect or a download script. The Get*Html
 * helpers all read the same size and autoplay fields, so those fields must be set before any
 * helper runs. Last, WriteScriptForForm appends a script that resizes the parent dialog to the
 * chosen window size.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using System.IO;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Client;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using System.Drawing;
using System.Net;
using System.Text;
using System.Reflection;
using Ralmeno.FSDL.Common;
using Microsoft.SharePoint.Administration;
using RalmeNo.FileShare;

namespace AveVideoLibrary
{
    public class AvePlayer : System.Web.UI.Page
    {
        #region Fields
        /// <summary>
        /// One logger is shared by every request of this page type; it records failures that the
        /// page otherwise swallows.
        /// </summary>
        private static AveConLogger mLog = AveConLogger.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Item id from the ID parameter. Convert.ToInt32 turns a missing parameter (null) into 0.
        /// </summary>
        private int mItemId;
        private Guid mListId = Guid.Empty;
        private string mMediaType = string.Empty;
        /// <summary>
        /// Default player width in pixels. The AVEPLAYERSIZE list setting or preview mode replaces
        /// it, and every generated player, image frame and resize script reads the final value.
        /// </summary>
        private int VIDEO_WINDOW_WIDTH = 600;
        /// <summary>
        /// Default player height in pixels, set the same way as the width. The resize scripts add
        /// 32 or 24 to it for dialog chrome.
        /// </summary>
        private int VIDEO_WINDOW_HEIGHT = 480;
        /// <summary>
        /// Items whose content type's parent id equals this value keep their media address in the
        /// URL field instead of a stored file, and several branches below test for this case.
        /// </summary>
        private SPContentTypeId LinkToDocumentId = new SPContentTypeId("0x01010A");
        private SPList mList;
        private SPListItem mItem;
        private string mWMSServerName = string.Empty;
        private string mPublishingPointName = string.Empty;
        /// <summary>
        /// Set from the issilverlight parameter; no code in this class reads it after that.
        /// </summary>
        private bool mIsUseSilverlight = false;
        /// <summary>
        /// True when Source=Disp. Preview mode forces a 400x300 player, suppresses the resize
        /// script and shows a clickable icon instead of redirecting.
        /// </summary>
        private bool mIsFromPreview = false;
        /// <summary>
        /// From the AVEAUTOPLAY list property. It is written into each player's autostart setting
        /// as "True"/"False", or as 1/0 for the Flash player.
        /// </summary>
        private bool mIsAutoStart = false;
        #endregion
        #region Methead
        /// <summary>
        /// Runs the whole request. Any exception not caught by the inner handlers is logged, and
        /// the response keeps whatever was already written.
        /// </summary>
        public void Page_Load(object sender, EventArgs e)
        {
            try
            {
                mItemId = Convert.ToInt32(Request.Params["ID"]);
                if (Request.Params["List"] != null)
                {
                    // An explicit List parameter wins. It must be a valid Guid string, or the
                    // outer catch ends processing.
                    mListId = new Guid(Request.Params["List"]);
                }
                else
                {
                    // Without a List parameter the list comes from the current SharePoint context.
                    mListId = SPContext.Current.ListId;
                }

                if (Request.Params["issilverlight"] != null)
                {
                    try
                    {
                        // An unparsable flag is ignored and the default false is kept.
                        mIsUseSilverlight = Convert.ToBoolean(Request.Params["issilverlight"]);
                    }
                    catch { }
                }

                if (Request.Params["Source"] != null)
                {
                    string strParam = Request.Params["Source"];
                    // "View" matches in any case, but "Disp" must match exactly. Any other value
                    // leaves preview mode off.
                    if (strParam.Equals("View", StringComparison.OrdinalIgnoreCase))
                    {
                        mIsFromPreview = false;
                    }
                    else if (strParam.Equals("Disp"))
                    {
                        mIsFromPreview = true;
                    }
                }

                //检查并设置播放器大小
                mList = SPContext.Current.Web.Lists[mListId];

                try
                {
                    // AVEPLAYERSIZE holds an XML fragment whose root element carries height and
                    // width attributes, e.g. height="360" width="640" gives a 640x360 player.
                    if (mList.RootFolder.Properties.ContainsKey("AVEPLAYERSIZE"))
                    {
                        string playersize = mList.RootFolder.Properties["AVEPLAYERSIZE"].ToString();
                        if (!string.IsNullOrEmpty(playersize))
                        {
                            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                            xd.LoadXml(playersize);
                            VIDEO_WINDOW_HEIGHT = Convert.ToInt32(xd.DocumentElement.GetAttribute("height"));
                            VIDEO_WINDOW_WIDTH = Convert.ToInt32(xd.DocumentElement.GetAttribute("width"));
                        }
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "AvePlayer000119", ex.ToString());
                    // Malformed XML or non-numeric attributes fall back to 400x300 for preview and
                    // 600x480 otherwise.
                    VIDEO_WINDOW_HEIGHT = mIsFromPreview ? 300 : 480;
                    VIDEO_WINDOW_WIDTH = mIsFromPreview ? 400 : 600;
                }
                // Preview always uses 400x300, even when AVEPLAYERSIZE gave other values.
                VIDEO_WINDOW_HEIGHT = mIsFromPreview ? 300:VIDEO_WINDOW_HEIGHT;
                VIDEO_WINDOW_WIDTH = mIsFromPreview ? 400 : VIDEO_WINDOW_WIDTH;
                
                //检查并获取是否自动播放信息
                try
                {
                    // Autoplay and WMS settings share one try block. A failing AVEAUTOPLAY
                    // conversion therefore also skips the WMS read, and both are left at their
                    // defaults.
                    if (mList.RootFolder.Properties["AVEAUTOPLAY"] != null)
                    {
                        mIsAutoStart = Convert.ToBoolean(mList.RootFolder.Properties["AVEAUTOPLAY"]);
                    }
                    //检查并获取WMS服务器设置信息
                    string settings = mList.RootFolder.Properties["AVEWMSINFO"].ToString();
                    if (!string.IsNullOrEmpty(settings))
                    {
                        // The value is "server|point", split at the first '|'; "wms01|live" gives
                        // server "wms01" and point "live". With no '|', Substring(0, -1) throws
                        // before either field is set.
                        mWMSServerName = settings.Substring(0, settings.IndexOf("|"));
                        mPublishingPointName = settings.Substring(settings.IndexOf("|") + 1);
                    }
                }
                catch { }

                mItem = mList.GetItemById(mItemId);

                string strurl = string.Empty;
                // For these items the URL field is read up to its first comma, so the display text
                // after the comma is dropped. The media type comes from the last path segment of
                // that address.
                if (mItem.ContentType.Parent.Id.Equals(LinkToDocumentId))
                {
                    strurl = mItem["URL"].ToString().Substring(0, mItem["URL"].ToString().IndexOf(","));
                    string mediaName = strurl.Substring(strurl.LastIndexOf("/") + 1);
                    string mediaSuffix = Path.GetExtension(mediaName).TrimStart('.');
                    // The extension is lowercased without its dot, e.g. "Clip.MP4" gives "mp4". A
                    // name with no extension gives "unknown", which then falls to DealWithMedia's
                    // non-image, non-video branch.
                    mMediaType = string.IsNullOrEmpty(mediaSuffix) ? "unknown" : mediaSuffix.ToLower();
                }
                else
                {
                    string mediaSuffix = Path.GetExtension(mItem.Name).TrimStart('.');
                    mMediaType = string.IsNullOrEmpty(mediaSuffix) ? "unknown" : mediaSuffix.ToLower();
                    // Stored files are served through a download page under _layouts. That page
                    // gets the item's unique id, the encoded current URL, the encoded parent
                    // folder path and the item id.
                    strurl = SPContext.Current.Web.Url.TrimEnd('/') + "/_layouts/RalmeNoSPMediaConnector/FSDLDownload.aspx?SourceUniqueId=" + mItem.UniqueId + "&Source=" + SPHttpUtility.UrlKeyValueEncode(Request.Url.ToString()) + "&FldUrl=" + SPHttpUtility.UrlKeyValueEncode(mItem.File.ParentFolder.ServerRelativeUrl) + "&ItemId=" + mItemId;
                }
                // DealWithMedia runs before the resize script is added. It clears the response and
                // writes the player markup straight to the output.
                DealWithMedia(strurl);

                WriteScriptForForm();
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.SystemError, "AvePlayer00052", ex.ToString());
            }
        }

        /// <summary>
        /// Adds a script as a literal control, and only outside preview. On window load the script
        /// sizes the parent dialog's inner elements to the player size, or else resizes the
        /// parent's AveVideoContainer element. Errors while building it are logged and no script is
        /// added.
        /// </summary>
        private void WriteScriptForForm()
        {
            try
            {
                if (!mIsFromPreview)
                {
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine("<script>")
                        .AppendLine("if(window.addEventListener){window.addEventListener('load', ReSetVidioContainerSzie, false);}")
                        .AppendLine("else if(window.attachEvent){window.attachEvent('onload', ReSetVidioContainerSzie);}")
                        .AppendLine("function ReSetVidioContainerSzie(){")
                        .AppendLine("   if(parent){")
                        .AppendLine("       if(parent.gvideoDlgResult){")
                        .AppendLine("           try{")
                        .AppendLine("               parent.gvideoDlgResult.$2_0.style.width='" + VIDEO_WINDOW_WIDTH + "';")
                        .AppendLine("               parent.gvideoDlgResult.$2_0.style.height='" + (VIDEO_WINDOW_HEIGHT + 32) + "';")
                        .AppendLine("               parent.gvideoDlgResult.$18_0.style.width='" + VIDEO_WINDOW_WIDTH + "';")
                        .AppendLine("               parent.gvideoDlgResult.$18_0.style.height='" + (VIDEO_WINDOW_HEIGHT + 32) + "';")
                        .AppendLine("               parent.gvideoDlgResult.$4_0.style.width='" + VIDEO_WINDOW_WIDTH + "';")
                        .AppendLine("               parent.gvideoDlgResult.$4_0.style.height='" + (VIDEO_WINDOW_HEIGHT + 32) + "';")
                        .AppendLine("           }catch(e){}")
                        .AppendLine("       }else{")
                        .AppendLine("           parent.document.getElementById('AveVideoContainer').style.width='" + VIDEO_WINDOW_WIDTH + "';")
                        .AppendLine("           parent.document.getElementById('AveVideoContainer').style.height='" + (VIDEO_WINDOW_HEIGHT + 24) + "';")
                        .AppendLine("       }")
                        .AppendLine("   }")
                        .AppendLine("}")
                        .AppendLine("</script>");
                    Controls.Add(new LiteralControl(sb.ToString()));
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.SystemError, "AvePlayer000179", ex.ToString());
            }
        }

        /// <summary>
        /// Chooses the output by the category that AveVideoCommon.GetMediaType returns for
        /// mMediaType: image markup, a player selected by name, or a download or icon fallback for
        /// anything else.
        /// </summary>
        private void DealWithMedia(string url)
        {
            // Clears any buffered output so that only the markup written below goes into the
            // response.
            Response.Clear();
            object mt = AveVideoCommon.GetMediaType(mMediaType);
            if (mt is AveImageType)
            {
                SPContentTypeId id = mItem.ContentType.Parent.Id;
                // Stored images are linked by their server-relative file URL, not through the
                // download page address built in Page_Load.
                if (!id.Equals(LinkToDocumentId))
                {                    
                    url = mItem.File.ServerRelativeUrl;
                }
                Response.Write(GetImageHtml(url));
            }
            else if (mt is AveVideoType)
            {
                try
                {
                    string webPlayer = string.Empty;
                    SPContentTypeId id = mItem.ContentType.Parent.Id;
                    // 执行链接文档转换的操作
                    if (id.Equals(LinkToDocumentId))
                    {
                        // The player is chosen from the decoded address's text after its last '.',
                        // lowercased, e.g. "movie.RMVB" gives "rmvb" and so "Real Player".
                        // Unmatched extensions use the item's Player field.
                        string fileName = SPHttpUtility.UrlKeyValueDecode(url).Substring(SPHttpUtility.UrlKeyValueDecode(url).LastIndexOf(".") + 1).ToLower();
                        if (AveVideoCommon.FlashTypes.Contains(fileName))
                        { webPlayer = "Flash Player"; }
                        else if (fileName.Equals("rmvb") || fileName.Equals("rm"))
                        { webPlayer = "Real Player"; }
                        else if (fileName.Equals("avi"))
                        { webPlayer = RalmeNo.FileShare.FSDLResourceManager.GetString("VDL_Player_Choice_DownLoadPlay"); }
                        else if (fileName.Equals("mov", StringComparison.OrdinalIgnoreCase))
                        { webPlayer = "QuickTime Player"; }
                        else if (fileName.Equals("pdf", StringComparison.OrdinalIgnoreCase))
                        { webPlayer = "PDF Reader"; }
                        else { webPlayer = mItem["Player"].ToString(); }
                    }
                    else { webPlayer = mItem["Player"].ToString(); }

                    // Each branch compares webPlayer with an exact string, and a value that
                    // matches none falls to the final branch.
                    if (webPlayer == "Flash Player")
                    {
                        Response.Write(GetFlashPlayerHtml(SPContext.Current.Web.Url.TrimEnd('/') + "/_layouts/RalmeNoSPMediaConnector/players/FlashPlayer/FlashPlayer.swf", url));
                    }
                    else if (webPlayer == "Windows Media Player")
                    {
                        Response.Write(GetMediaPlayerHtml(url));
                    }
                    else if (webPlayer == "QuickTime Player")
                    {
                        Response.Write(GetQuickTimeHtml(url));
                    }
                    else if (webPlayer == "Silverlight Player")
                    {
                        Response.Write(GetSilverlightHtml(url));
                    }
                    else if (webPlayer == "Real Player")
                    {
                        if (!mItem.ContentType.Parent.Id.Equals(LinkToDocumentId))
                        {
                            // The Real player gets the file's direct web address (web URL + "/" +
                            // item URL) instead of the download page.
                            url = SPContext.Current.Web.Url + "/" + mItem.Url;
                        }
                        Response.Write(GetRealPlayerHtml(url));
                    }
                    else if (webPlayer == "PDF Reader")
                    {
                        Response.Write(GetPDFReader(url));
                    }
                    else if (webPlayer == RalmeNo.FileShare.FSDLResourceManager.GetString("VDL_Player_Choice_DownLoadPlay"))
                    {
                        if (mIsFromPreview)
                        {
                            // In preview the item's icon becomes a link to the address. The URL is
                            // encoded for JavaScript first and then for HTML, because it sits in a
                            // script string inside an attribute.
                            Response.Write("<img width=\"100%\" height=\"100%\" onmouseover=\"this.style.cursor='hand'\" onmouseout=\"this.style.cursor='normal'\" onclick='window.location.href=\"" + SPHttpUtility.HtmlEncode(SPHttpUtility.EcmaScriptStringLiteralEncode(url)) + "\";' src=\"/_layouts/Images/" + mItem.File.IconUrl + "\" class=\"VideoThumbnail\"></img>");
                        }
                        else
                        {
                            Response.Write(GetDefaultDownLoadHtml(url));
                        }                        
                    }
                    else if (webPlayer == RalmeNo.FileShare.FSDLResourceManager.GetString("WMS_PlayWMS"))
                    {
                        string path = GetFolderDiskPath(mItem.File.ParentFolder);
                        string name = GetFileDiskName(mItem.File);
                        url = "mms://" + mWMSServerName + "/" + mPublishingPointName + "/" + path + "/" + name;
                        
                        if (mIsFromPreview)
                        {
                            Response.Write("<img width=\"100%\" height=\"100%\" onmouseover=\"this.style.cursor='hand'\" onmouseout=\"this.style.cursor='normal'\" onclick='window.location.href=\"" + SPHttpUtility.HtmlEncode(SPHttpUtility.EcmaScriptStringLiteralEncode(url)) + "\";' src=\"/_layouts/Images/" + mItem.File.IconUrl + "\" class=\"VideoThumbnail\"></img>");
                        }
                        else
                        {
                            Response.Write(GetDefaultDownLoadHtml(url));
                        }
                    }
                    else
                    {
                        // Any other Player value falls back to the embedded media player object.
                        Response.Write(GetMediaPlayerHtml(url));
                    }
                }
                catch
                {
                    // Any exception while choosing or building a player shows the clickable icon
                    // instead, in preview and non-preview alike.
                    Response.Write("<img width=\"100%\" height=\"100%\" onmouseover=\"this.style.cursor='hand'\" onmouseout=\"this.style.cursor='normal'\" onclick=\"window.location.href='" + SPHttpUtility.HtmlEncode(SPHttpUtility.EcmaScriptStringLiteralEncode(url)) + "';\" src=\"/_layouts/Images/" + mItem.File.IconUrl + "\" class=\"VideoThumbnail\"></img>");
                }
            }
            else
            {
                if (!mIsFromPreview)
                {
                    Response.Write(GetDefaultDownLoadHtml(url));
                }
                else
                {
                    //得不到视频信息时,将播放器返回为自定义类型图片
                    Response.Write("<img width=\"100%\" height=\"100%\" onmouseover=\"this.style.cursor='hand'\" onmouseout=\"this.style.cursor='normal'\" onclick=\"window.location.href='" + SPHttpUtility.HtmlEncode(SPHttpUtility.EcmaScriptStringLiteralEncode(url)) + "';\" src=\"/_layouts/Images/" + mItem.File.IconUrl + "\" class=\"VideoThumbnail\"></img>");
                }
            }
        }

        /// <summary>
        /// 得到WMS中文件的实际名称
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private string GetFileDiskName(SPFile file)
        {
            // Starts with the SharePoint file name, which is returned when the DiskName field is
            // missing or null (the ToString call then throws and is logged as a warning).
            string diskName = file.Name;
            try
            {
                diskName = file.Item["DiskName"].ToString();                
            }
            catch (Exception ex)
            {                
                mLog.Warn(string.Format("Get file's disk name occur exception, the reason is [{0}]", ex.ToString()));                
            }
            return diskName;
        }

        /// <summary>
        /// 抽取WMS中新上传的文档的路径
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        private string GetFolderDiskPath(SPFolder folder)
        {
            // Stays empty if deserialization or the property lookup fails, so the mms address then
            // has no folder segment.
            string path = string.Empty;
            try
            {
                // The folder's AVEROOTFOLDER setting gives its own media path. The list root
                // folder's setting gives the base, or the folder's own setting when the folder has
                // no list item.
                string mediaPath = AveFileUtilities.Deserialize(folder.Properties["AVEROOTFOLDER"].ToString()).MediaPath;
                string relativeMediaPath = AveFileUtilities.Deserialize(folder.Item == null ? folder.Properties["AVEROOTFOLDER"].ToString() : folder.Item.ParentList.RootFolder.Properties["AVEROOTFOLDER"].ToString()).MediaPath;
                if (mediaPath.Equals(relativeMediaPath, StringComparison.OrdinalIgnoreCase))
                {
                    path = string.Empty;
                }
                else
                {
                    // Strips the base and one separator, e.g. "D:\Media\Lib\Sub\A" under
                    // "D:\Media\Lib" gives "Sub\A", which the return turns into "Sub/A".
                    path = mediaPath.Substring(relativeMediaPath.Length + 1);
                }
            }
            catch (Exception ex)
            {
                mLog.Warn(string.Format("Get folder's disk name occur exception, the reason is [{0}]", ex.ToString()));
            }
            return path.Replace("\\", "/");
        }

        /// <summary>
        /// 将字符串还原后转换为流
        /// </summary>
        /// <param name="source">要转换的字符串</param>
        /// <returns></returns>
        private Stream ConvertStringToStream(StringBuilder source)
        {
            // Returns null when RecoverSnapShot throws, because the stream is created only after
            // the recovery succeeds.
            Stream stream = null;
            try
            {
                source = RecoverSnapShot(source);
                stream = new MemoryStream();
                for (int i = 0; i < source.Length; i++)
                {
                    // Each char is cast to a byte, so only the low 8 bits of each character are
                    // written; one byte per char.
                    stream.WriteByte((byte)source[i]);
                }
                // Rewinds the stream so callers read from the start.
                stream.Position = 0;
            }
            catch { }
            return stream;
        }

        /// <summary>
        /// 还原对象映像，将对象中的空变成字符串对象
        /// </summary>
        /// <param name="sourceBuilder"></param>
        /// <returns></returns>
        private StringBuilder RecoverSnapShot(StringBuilder sourceBuilder)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                string source = sourceBuilder.ToString();
                int indexOfCharplace = source.LastIndexOf('|');
                string indexString = source.Substring(indexOfCharplace + 1);
                int indexOfIndex = Convert.ToInt32(indexString);

                // Trace for "abXc|2|4": the last '|' is at 6 and the length is 4, so the body is
                // "abXc". The text from 5 with length 2 is "2|", which splits to ["2"], so index 2
                // becomes NUL, giving "ab\0c".
                builder.Append(source.Substring(0, indexOfIndex));
                string[] charplace = source.Substring(indexOfIndex + 1, indexOfCharplace - indexOfIndex).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                int charshouldreplace;
                foreach (string s in charplace)
                {
                    charshouldreplace = Convert.ToInt32(s);
                    builder[charshouldreplace] = (char)0;
                }
            }
            catch
            {
                throw;
            }
            return builder;
        }

        /// <summary>
        /// For address-field items the script reloads the parent page and opens the address in a
        /// new window. For stored files it hides the parent dialog parts, or calls hidePopWin, and
        /// then moves this frame to the address.
        /// </summary>
        private string GetDefaultDownLoadHtml(string url)
        {
            StringBuilder sb = new StringBuilder();
            if (mItem.ContentType.Parent.Id.Equals(LinkToDocumentId))
            {
                sb.Append("<script type=\"text/javascript\">window.parent.location.reload();window.open('");
                // Encoded as a JavaScript string literal because the URL goes inside quotes in
                // script.
                sb.Append(SPHttpUtility.EcmaScriptStringLiteralEncode(url));
                sb.Append("'); </script>");
            }
            else
            {
                sb.AppendLine("<script type=\"text/javascript\">")
                    .AppendLine("if(parent){")
                    .AppendLine("   if(parent.gvideoDlgResult){")
                    .AppendLine("       try{")
                    .AppendLine("           parent.gvideoDlgResult.$2_0.style.display = 'none';")
                    .AppendLine("           parent.gvideoDlgResult.$18_0.style.display = 'none';")
                    .AppendLine("           parent.gvideoDlgResult.$4_0.style.display = 'none';")
                    .AppendLine("           parent.SP.UI.Dialog.get_$X_0().style.display = 'none';")
                    .AppendLine("       }catch(e){}")
                    .AppendLine("   }else{if(parent.hidePopWin){parent.hidePopWin();}}")
                    .AppendLine("}")
                    .AppendLine("window.location.href='" + SPHttpUtility.EcmaScriptStringLiteralEncode(url) + "';</script>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns a script that, on window load, fills PlayerBody with a black cell of the window
        /// size. Centered in it is a white box with the picture at its fitted size, linked to the
        /// full image in a new window.
        /// </summary>
        private string GetImageHtml(string url)
        {
            StringBuilder sb = new StringBuilder();
            Size picSize = GetPictureSize();
            string fileName = string.Empty;            
            if (mItem.ContentType.Parent.Id.Equals(LinkToDocumentId))
            {
                // For address-field items the alt text is the decoded address's last path segment;
                // stored items use the item name.
                fileName = SPHttpUtility.UrlKeyValueDecode(url).Substring(SPHttpUtility.UrlKeyValueDecode(url).LastIndexOf("/") + 1);
            }
            else
            {
                fileName = mItem.Name;
            }

            sb.Append("<script type=\"text/javascript\">window.onload = InitializeSettings; function InitializeSettings() {document.getElementById(\"PlayerBody\").innerHTML='");
            sb.Append("    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" ><tr><td align=\"center\" valign=\"middle\" style=\"background-color:Black; height:" + VIDEO_WINDOW_HEIGHT.ToString() + "px; width:" + VIDEO_WINDOW_WIDTH.ToString() + "px;\">");
            sb.Append("<div style=\"background-color:White; height:" + picSize.Height + "px; width:" + picSize.Width + "px;vertical-align:middle; text-align: center;\">");
            // HTML-encoded for the attributes and then encoded for JavaScript, because the markup
            // is built inside a single-quoted innerHTML string.
            string urlText = SPHttpUtility.EcmaScriptStringLiteralEncode(SPHttpUtility.HtmlEncode(url));
            string nameText = SPHttpUtility.EcmaScriptStringLiteralEncode(SPHttpUtility.HtmlEncode(fileName));
            sb.Append("<a target=\"blank\" href=\"" + urlText + "\"><img src=\"" + urlText + "\" alt=\"" + nameText + "\" style=\"border:0;\" width=\"" + picSize.Width + "\" height=\"" + picSize.Height + "\" /></a>");
            sb.Append("</div></td></tr></table>';}</script>");
            return sb.ToString();
        }

        /// <summary>
        /// Starts from the window size and fits the picture into it when the Resolution field is
        /// present. Missing or malformed values are logged and leave the window size.
        /// </summary>
        private Size GetPictureSize()
        {
            Size targetSize = new Size(VIDEO_WINDOW_WIDTH, VIDEO_WINDOW_HEIGHT);           
            try
            {
                if (mItem["Resolution"] != null)
                {
                    string pictureResolution = mItem["Resolution"].ToString();
                    // Resolution is read as "WIDTHxHEIGHT", e.g. "1024x768"; a lowercase 'x'
                    // separator is required.
                    string[] defaultSize = pictureResolution.Split(new char[] { 'x' }, StringSplitOptions.RemoveEmptyEntries);
                    Size sourceSize = new Size(Convert.ToInt32(defaultSize[0]), Convert.ToInt32(defaultSize[1]));
                    targetSize = ScaleToFit(targetSize, sourceSize);
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.SystemError, "AvePlayer00119", ex.ToString());
            }
            return targetSize;
        }

        /// <summary>
        /// Fits the source into the target while keeping its aspect ratio, with integer division,
        /// and never enlarges. Window 600x480 with source 1024x768: 480*1024 &gt; 600*768, so
        /// height = 600*768/1024 = 450, giving 600x450.
        /// </summary>
        private Size ScaleToFit(Size targetSize, Size sourceSize)
        {
            if (((targetSize.Height * sourceSize.Width) > (targetSize.Width * sourceSize.Height)))
            {
                // Stretch Y 
                targetSize.Height =
                (targetSize.Width * sourceSize.Height) / sourceSize.Width;
            }
            else
            {
                //else Stretch X
                targetSize.Width =
                (targetSize.Height * sourceSize.Width) / sourceSize.Height;
            }
            // For a source 300x200 the fit gives 600x400, which is larger than the source, so
            // 300x200 is returned unscaled.
            if ((targetSize.Width > sourceSize.Width) || (targetSize.Height > sourceSize.Height))
            {
                return sourceSize;
            }
            else
            {
                return targetSize;
            }
        }

        /// <summary>
        /// Streams the item's file into the response as image/jpeg in 16 KB chunks, unbuffered and
        /// publicly cacheable, opening it with the virus scan skipped. Errors are logged and end
        /// the output.
        /// </summary>
        private void ResponseImage()
        {
            try
            {
                Response.ContentType = "image/jpeg";
                Response.Cache.SetCacheability(HttpCacheability.Public);
                Response.BufferOutput = false;
                SPFile file = mItem.File;
                if (file != null)
                {
                    using (Stream strm = file.OpenBinaryStream(SPOpenBinaryOptions.SkipVirusScan))
                    {
                        byte[] buf = new byte[16384];
                        int read = strm.Read(buf, 0, 16384);
                        while (read > 0)
                        {
                            Response.OutputStream.Write(buf, 0, read);
                            read = strm.Read(buf, 0, 16384);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.SystemError, "AvePlayer00163", ex.ToString());
            }
        }

        private string GetSilverlightHtml(string url)
        {
            StringBuilder sb = new StringBuilder();
            // Redirects the frame to the Silverlight player page with the encoded media URL. auto
            // carries the bool's text form, "True" or "False".
            sb.Append("<script type=\"text/javascript\">window.location.href=\"" + SPContext.Current.Web.Url.TrimEnd('/') + "/_layouts/RalmeNoSPMediaConnector/players/silverlightplayer/silverlightplayer.aspx?source=" + SPHttpUtility.UrlKeyValueEncode(url) + "&auto=" + mIsAutoStart + "\";</script>");
            return sb.ToString();
        }

        /// <summary>
        /// Builds an ActiveX object of the player window size with an embed element inside it as
        /// fallback. Both get the HTML-encoded URL and the autoplay setting.
        /// </summary>
        private string GetMediaPlayerHtml(string url)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" <object id=\"avewmplayer\" height=\"" + VIDEO_WINDOW_HEIGHT.ToString() + "px\" width=\"" + VIDEO_WINDOW_WIDTH.ToString() + "px\" classid=\"CLSID:{6BF52A52-394A-11d3-B153-00C04F79FAA6}\">  ");
            sb.Append("<param name=\"AutoStart\" value=\"" + mIsAutoStart + "\">");
            sb.Append(" <param NAME=\"Balance\" VALUE=\"0\">");
            sb.Append("<param name=\"enabled\" value=\"-1\">  ");
            sb.Append("<param NAME=\"EnableContextMenu\" VALUE=\"-1\">");
            sb.Append("<param NAME=\"url\" VALUE=\"" + SPHttpUtility.HtmlEncode(url) + "\">  ");
            sb.Append("<param NAME=\"PlayCount\" VALUE=\"1\">  ");
            sb.Append("<param name=\"rate\" value=\"1\"> ");
            sb.Append("<param name=\"currentPosition\" value=\"0\"> ");
            sb.Append("<param name=\"currentMarker\" value=\"0\"> ");
            sb.Append("<param name=\"defaultFrame\" value=\"\"> ");
            sb.Append("<param name=\"invokeURLs\" value=\"0\"> ");
            sb.Append("<param name=\"baseURL\" value=\"\"> ");
            sb.Append("<param name=\"stretchToFit\" value=\"0\"> ");
            sb.Append("<param name=\"volume\" value=\"50\"> ");
            sb.Append("<param name=\"mute\" value=\"0\"> ");
            sb.Append("<param name=\"uiMode\" value=\"Full\"> ");
            sb.Append("<param name=\"windowlessVideo\" value=\"0\"> ");
            sb.Append("<param name=\"fullScreen\" value=\"0\">   ");
            sb.Append("<param name=\"enableErrorDialogs\" value=\"-1\">   ");
            sb.Append("<embed style=\"FILTER: xray\" pluginspage=\"http://www.microsoft.com/Windows/Downloads/Contents/Products/MediaPlayer/\" src=\"" + SPHttpUtility.HtmlEncode(url) + "\" height=\"" + VIDEO_WINDOW_HEIGHT.ToString() + "px\" width=\"" + VIDEO_WINDOW_WIDTH.ToString() + "px\" type=\"application/x-mplayer2\" autostart=\"" + mIsAutoStart + "\" autosize=\"true\" showcontrols=\"true\" ShowStatusBar=\"1\" loop=\"undefined\" EnableContextMenu=\"0\">");
            sb.Append("</embed>");

            sb.Append("</object>");

            return sb.ToString();
        }

        private string GetQuickTimeHtml(string url)
        {
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            StringBuilder sb = new StringBuilder();


            // Sized to the player window. The autoplay param takes mIsAutoStart as "True"/"False",
            // and the embed fallback repeats the HTML-encoded source.
            sb.Append("<object classid=\"clsid:4063BE15-3B08-470D-A0D5-B37161CFFD69\" codebase=\"http://www.apple.com/qtactivex/qtplugin.cab\" width=\"" + VIDEO_WINDOW_WIDTH.ToString() + "px\" height=\"" + VIDEO_WINDOW_HEIGHT.ToString() + "px\">");
            sb.Append("<param name=\"autoplay\" value=\"" + mIsAutoStart + "\" />");
            sb.Append("<param name=\"controller\" value=\"true\" />");
            sb.Append("<param name=\"quality\" value=\"high\" />");
            sb.Append("<param name=\"scale\" value=\"aspect\" />");
            sb.Append("<param name=\"allowFullScreen\" value=\"true\" />");
            sb.Append("<param name=\"kioskmode\" value=\"true\" />");
            sb.Append("<param name=\"src\" value=\"" + SPHttpUtility.HtmlEncode(url) + "\" />");
            sb.Append("<embed src=\"" + SPHttpUtility.HtmlEncode(url) + "\" scale=\"aspect\" type=\"video/quicktime\" controller=true allowFullScreen=true width=\"" + VIDEO_WINDOW_WIDTH.ToString() + "px\" height=\"" + VIDEO_WINDOW_HEIGHT.ToString() + "px\"/></object>");

            return sb.ToString();
        }

        /// <summary>
        /// The Flash player fills its container (100% by 100%) rather than using the window size.
        /// The media URL goes in FlashVars as vcastr_file, URL-encoded and then HTML-encoded.
        /// </summary>
        private string GetFlashPlayerHtml(string playerUrl, string url)
        {
            // This player takes autoplay as 1 or 0, not the "True"/"False" text the other players
            // get.
            string autoStart = "0";
            if (mIsAutoStart)
            {
                autoStart = "1";
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("<object classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" codebase=\"http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=7,0,19,0\" width=\"100%\" height=\"100%\">");
            sb.Append("<param name=\"movie\" value=" + playerUrl + " />");
            sb.Append("<param name=\"quality\" value=\"high\" />");
            sb.Append("<param name=\"allowFullScreen\" value=\"true\" />");
            sb.Append("<param name=\"FlashVars\" value=\"vcastr_file=" + SPHttpUtility.HtmlEncode(SPHttpUtility.UrlKeyValueEncode(url)) + "&LogoText=RalmeNo&BufferTime=3&IsAutoPlay=" + autoStart + "\" />");
            sb.Append("<embed src=" + playerUrl + " allowfullscreen=\"true\" flashvars=\"vcastr_file=" + SPHttpUtility.HtmlEncode(SPHttpUtility.UrlKeyValueEncode(url)) + "&LogoText=RalmeNo&BufferTime=3&IsAutoPlay=" + autoStart + "\" quality=\"high\" pluginspage=\"http://www.macromedia.com/go/getflashplayer\" type=\"application/x-shockwave-flash\" width=\"100%\" height=\"100%\"></embed>");
            sb.Append("</object>");
            return sb.ToString();
        }

        /// <summary>
        /// The Real player object and its embed fallback fill the container. Both get the
        /// HTML-encoded URL and mIsAutoStart as "True"/"False".
        /// </summary>
        private string GetRealPlayerHtml(string url)
        {
            StringBuilder sb = new StringBuilder();


            sb.Append("<object  id=RP  classid=\"clsid:CFCDAA03-8BE4-11CF-B84B-0020AFBBCCFA\" width=\"100%\" height=\"100%\">");
            sb.Append("<param name=\"_ExtentX\" value=\"8467\">");
            sb.Append("<param name=\"_ExtentY\" value=\"6350\">");
            sb.Append("<param name=\"SRC\" value=\"" + SPHttpUtility.HtmlEncode(url) + "\">");
            sb.Append("<param name=\"AUTOSTART\" value=\"" + mIsAutoStart + "\">");
            sb.Append("<param name=\"SHUFFLE\" value=\"0\">");
            sb.Append("<param name=\"PREFETCH\" value=\"0\">");
            sb.Append("<param name=\"NOLABELS\" value=\"0\">");
            sb.Append("<param name=\"CONTROLS\" value=\"ImageWindow,ControlPanel\">");
            sb.Append("<param name=\"CONSOLE\" value=\"AveClip\">");
            sb.Append("<param name=\"LOOP\" value=\"0\">");
            sb.Append("<param name=\"NUMLOOP\" value=\"0\">");
            sb.Append("<param name=\"CENTER\" value=\"0\">");
            sb.Append("<param name=\"MAINTAINASPECT\" value=\"0\">");
            sb.Append("<embed src=\"" + SPHttpUtility.HtmlEncode(url) + "\" type=\"audio/x-pn-realaudio-plugin\" CONSOLE=\"AveClip\" CONTROLS=\"ImageWindow,ControlPanel\" width=\"100%\" height=\"100%\" AUTOSTART=\"" + mIsAutoStart + "\">");
            sb.Append("</embed>");
            sb.Append("</object>");
            return sb.ToString();
        }

        /// <summary>
        /// Embeds the document in an ActiveX object sized to the player window, with an
        /// application/pdf embed element as fallback.
        /// </summary>
        private string GetPDFReader(string url)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<object classid=\"clsid:CA8A9780-280D-11CF-A24D-444553540000\" width=\"" + VIDEO_WINDOW_WIDTH + "\" height=\"" + VIDEO_WINDOW_HEIGHT + "\">");
            sb.Append("<param name=\"SRC\" value=\"" + SPHttpUtility.HtmlEncode(url) + "\">");
            sb.Append("<param name=\"_StockProps\" value=\"0\">");
            sb.Append("<param name=\"_Version\" value=\"65539\">");
            sb.Append("<param name=\"_ExtentX\" value=\"20108\">");
            sb.Append("<param name=\"_ExtentY\" value=\"10866\">");
            sb.Append(" <embed src=\"" + SPHttpUtility.HtmlEncode(url) + "\" type=\"application/pdf\" width=\"" + VIDEO_WINDOW_WIDTH + "\" height=\"" + VIDEO_WINDOW_HEIGHT + "\">");
            sb.Append("</embed>");
            sb.Append("</object>");
            return sb.ToString();
        }
        #endregion
    }
}
