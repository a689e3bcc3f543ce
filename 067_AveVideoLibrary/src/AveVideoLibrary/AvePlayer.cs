/*
 * Declares the state of an ASP.NET page built around one SharePoint list item. The item is
 * identified by a list Guid and an item id, and the resolved SPList and SPListItem are kept
 * alongside them.
 */
using System;
using System.Web;
using System.Web.UI;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Diagnostics;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Client;
using Microsoft.SharePoint.WebPartPages;

using Ralmeno.FSDL.Common;


namespace AveVideoLibrary
{
    public class AvePlayer : Page
    {

        /// <summary>
        /// Because mLog is static, one logger is shared by every page instance and every request.
        /// </summary>
        private static AveConLogger mLog;
        private int mItemId;
        private Guid mListId;
        private SPList mList;
        private SPListItem mItem;
        private string mMediaType;
        private bool mIsUseSilverlight;
        private bool mIsFromPreview;
        private bool mIsAutoStart;
        /// <summary>
        /// The window width and height are per-instance ints rather than constants.
        /// </summary>
        private int VIDEO_WINDOW_WIDTH;
        private int VIDEO_WINDOW_HEIGHT;
        private SPContentTypeId LinkToDocumentId;
        private string mWMSServerName;
        private string mPublishingPointName;
    }
}
