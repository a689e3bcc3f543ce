/*
 * Renders an ASP.NET page that reports where a record can be opened, from query-string values.
 * Page_Load first calls LoadParameter, which reads the values and picks a language, so the text
 * fields are set before any label is filled. If "SharePointLink" is non-empty,
 * InitialPageWithMossLink fills every label and link. It can then redirect to that link when the
 * link resolves to the request's own host. Otherwise InitialPageWithoutMossLink fills a few labels
 * and points the "here" link at the "NotesLink" value.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace ValdeTro
{
    public class ValdeTro : System.Web.UI.Page
    {
        /// <summary>
        /// The label and link fields are read directly by the Initial methods, so each must be
        /// assigned, through its property or otherwise, before Page_Load runs; a null one throws
        /// NullReferenceException.
        /// </summary>
        private Label mLabelHere;
        private Label mLabelNotesLinkTrack;
        private Label mLabelTestSPLink;
        private Label mLabelRecord;
        private Label mLabelRecordView;
        private Label mLabelViewInSharePoint;
        private HyperLink mLabelSharePointLink;
        private HyperLink mLabelHereLink;
        private Label mLabelDetails;
        private Label mLabelViewInNotes;
        private HyperLink mLabelNotesLink;
        private Label mLabelCreateTime;
        private Label mLabelCreateTimeValue;
        private Label mLabelModifyTime;
        private Label mLabelModifyTimeValue;
        private Label mLabelSubject;
        private Label mLabelSubjectValue;
        #region Internal parameters
        /// <summary>
        /// These defaults match EnglishInfo. LoadParameter always calls EnglishInfo or
        /// JapaneseInfo, so every request overwrites them before they are shown.
        /// </summary>
        private string hasSharePointLink = "This record has been migrated to SharePoint. Click ";
        private string noSharePointLink = "This record has not been migrated to SharePoint. Click";
        private string hasView = " to view it now.";
        private string noView = " to view the original document in Notes Client.";
        private string details = "Detail : ";
        private string viewInNotes = "View it in Notes : ";
        private string viewInSharePoint = "View it in SharePoint : ";
        private string subject = "Subject : ";
        private string createTime = "Create Time : ";
        private string modifyTime = "Modify Time : ";
        private string hereValue = "here";
        private string notesLinkTrack = "NorreZo NotesLink Tracking";
        private string testSPLink = "Test SharePoint Link";
        #endregion
        /// <summary>
        /// Per-request values filled by LoadParameter; each defaults to an empty string rather than
        /// null, so SafeLinkUrl and HtmlEncode always get a string.
        /// </summary>
        private string notesLink = string.Empty;
        private string mossLink = string.Empty;
        private string subjectValue = string.Empty;
        private string modifyTimeValue = string.Empty;
        private string createTimeValue = string.Empty;
        /// <summary>
        /// Compared case-insensitively with "redirect" in Page_Load; defaults to "Info" when the
        /// LinkMode key is absent.
        /// </summary>
        private string mode = string.Empty;
        private string language = string.Empty;
        protected virtual string TestSP
        {
            get { return testSPLink; }
            set { testSPLink = value; }
        }
        protected virtual Label LabelHere
        {
            get { return mLabelHere; }
            set { mLabelHere = value; }
        }
        protected virtual Label LabelNotesLinkTrack1
        {
            get { return mLabelNotesLinkTrack; }
            set { mLabelNotesLinkTrack = value; }
        }
        /// <summary>
        /// Reads and writes the same field as LabelNotesLinkTrack1, so setting either property
        /// changes what both return.
        /// </summary>
        protected virtual Label LabelNotesLinkTrack2
        {
            get { return mLabelNotesLinkTrack; }
            set { mLabelNotesLinkTrack = value; }
        }
        protected virtual Label LabelTestSPLink
        {
            get { return mLabelTestSPLink; }
            set { mLabelTestSPLink = value; }
        }
        protected virtual Label LabelRecord
        {
            get { return mLabelRecord; }
            set { mLabelRecord = value; }
        }
        protected virtual Label LabelRecordView
        {
            get { return mLabelRecordView; }
            set { mLabelRecordView = value; }
        }
        protected virtual Label LabelViewInSharePoint
        {
            get { return mLabelViewInSharePoint; }
            set { mLabelViewInSharePoint = value; }
        }
        protected virtual HyperLink LabelSharePointLink
        {
            get { return mLabelSharePointLink; }
            set { mLabelSharePointLink = value; }
        }
        protected virtual HyperLink LabelHereLink
        {
            get { return mLabelHereLink; }
            set { mLabelHereLink = value; }
        }
        protected virtual Label LabelDetails
        {
            get { return mLabelDetails; }
            set { mLabelDetails = value; }
        }
        protected virtual Label LabelViewInNotes
        {
            get { return mLabelViewInNotes; }
            set { mLabelViewInNotes = value; }
        }
        protected virtual HyperLink LabelNotesLink
        {
            get { return mLabelNotesLink; }
            set { mLabelNotesLink = value; }
        }
        protected virtual Label LabelCreateTime
        {
            get { return mLabelCreateTime; }
            set { mLabelCreateTime = value; }
        }
        protected virtual Label LabelCreateTimeValue
        {
            get { return mLabelCreateTimeValue; }
            set { mLabelCreateTimeValue = value; }
        }
        protected virtual Label LabelModifyTime
        {
            get { return mLabelModifyTime; }
            set { mLabelModifyTime = value; }
        }
        protected virtual Label LabelModifyTimeValue
        {
            get { return mLabelModifyTimeValue; }
            set { mLabelModifyTimeValue = value; }
        }
        protected virtual Label LabelSubject
        {
            get { return mLabelSubject; }
            set { mLabelSubject = value; }
        }
        protected virtual Label LabelSubjectValue
        {
            get { return mLabelSubjectValue; }
            set { mLabelSubjectValue = value; }
        }
        private void InitialPageWithMossLink()
        {
            // User-supplied values are HTML-encoded before going into label text. Link targets
            // pass through SafeLinkUrl, so a blocked scheme leaves that link's NavigateUrl empty.
            mLabelRecord.Text = hasSharePointLink;
            mLabelRecordView.Text = hasView;
            mLabelViewInSharePoint.Text = viewInSharePoint;
            mLabelSharePointLink.Text = Server.HtmlEncode(mossLink);
            mLabelSharePointLink.NavigateUrl = SafeLinkUrl(mossLink);
            // The "here" link shares the SharePoint target here; the other branch points it at the
            // Notes link instead.
            mLabelHereLink.NavigateUrl = SafeLinkUrl(mossLink);
            mLabelDetails.Text = details;
            mLabelViewInNotes.Text = viewInNotes;
            mLabelNotesLink.Text = Server.HtmlEncode(notesLink);
            mLabelNotesLink.NavigateUrl = SafeLinkUrl(notesLink);
            mLabelCreateTime.Text = createTime;
            mLabelCreateTimeValue.Text = Server.HtmlEncode(createTimeValue);
            mLabelModifyTime.Text = modifyTime;
            mLabelModifyTimeValue.Text = Server.HtmlEncode(modifyTimeValue);
            mLabelSubject.Text = subject;
            mLabelSubjectValue.Text = Server.HtmlEncode(subjectValue);
            mLabelHere.Text = hereValue;
            mLabelNotesLinkTrack.Text = notesLinkTrack;
            // Emits a script, wrapped in script tags because the last argument is true, that sets
            // document.title to the localized tracking text. ASP.NET keeps one block per type and
            // key, so this registers once per page.
            this.ClientScript.RegisterClientScriptBlock(this.GetType(), "SetTitle", "function SetTitle(title) { document.title = title;} SetTitle(\"" + notesLinkTrack + "\");", true);
        }
        /// <summary>
        /// Returns url unchanged unless it starts with a javascript:, vbscript: or data: scheme, in
        /// which case it returns an empty string. The check runs on a copy with whitespace and
        /// control characters removed and letters lowercased. For example, " Java Script:x" becomes
        /// "javascript:x" and yields empty. Note that the returned value is the original, not the
        /// stripped copy.
        /// </summary>
        private static string SafeLinkUrl(string url)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in url)
            {
                if (!char.IsWhiteSpace(c) && !char.IsControl(c))
                {
                    sb.Append(c);
                }
            }
            string s = sb.ToString().ToLowerInvariant();
            if (s.StartsWith("javascript:") || s.StartsWith("vbscript:") || s.StartsWith("data:"))
            {
                return string.Empty;
            }
            return url;
        }
        private void InitialPageWithoutMossLink()
        {
            // Distinct keys "myscript" and "myscriptImage" let both startup scripts register. They
            // call HideButton and HideImage, which must be defined in the page markup.
            this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "myscript", "<script>HideButton();</script>");
            this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "myscriptImage", "<script>HideImage();</script>");
            mLabelRecord.Text = noSharePointLink;
            mLabelRecordView.Text = noView;
            // Only the record text, "here" link and tracking label are set in this branch; the
            // detail labels keep whatever the markup gives them.
            mLabelHereLink.NavigateUrl = SafeLinkUrl(notesLink);
            mLabelHere.Text = hereValue;
            mLabelNotesLinkTrack.Text = notesLinkTrack;
            this.ClientScript.RegisterClientScriptBlock(this.GetType(), "SetTitle", "function SetTitle(title) { document.title = title;} SetTitle(\"" + notesLinkTrack + "\");", true);
        }
        private void LoadParameter()
        {
            // A missing key reads as null from QueryString and is turned into an empty string.
            notesLink = (Request.QueryString["NotesLink"] == null) ? string.Empty : Request.QueryString["NotesLink"].ToString();
            mossLink = (Request.QueryString["SharePointLink"] == null) ? string.Empty : Request.QueryString["SharePointLink"].ToString();
            subjectValue = (Request.QueryString["Subject"] == null) ? string.Empty : Request.QueryString["Subject"].ToString();
            // Subject arrives as Base64 of UTF-16 little-endian bytes. For example, "SABpAA=="
            // decodes to 48 00 69 00, which is "Hi". A value that isn't valid Base64 makes
            // Convert.FromBase64String throw FormatException, which ends the page load.
            if (!string.IsNullOrEmpty(subjectValue))
            {
                subjectValue = Encoding.Unicode.GetString(Convert.FromBase64String(subjectValue));
            }
            modifyTimeValue = (Request.QueryString["ModifyTime"] == null) ? string.Empty : Request.QueryString["ModifyTime"].ToString();
            createTimeValue = (Request.QueryString["CreateTime"] == null) ? string.Empty : Request.QueryString["CreateTime"].ToString();
            mode = (Request.QueryString["LinkMode"] == null) ? "Info" : Request.QueryString["LinkMode"].ToString();
            language = (Request.QueryString["language"] == null) ? string.Empty : Request.QueryString["language"].ToString();
            // Only "1041" selects JapaneseInfo; "1033", an empty value and any other value all
            // fall to EnglishInfo. This must run before the Initial methods read the text fields.
            switch (language)
            {
                case "1033":
                    {
                        EnglishInfo();
                    }
                    break;
                case "1041":
                    {
                        JapaneseInfo();
                    }
                    break;
                default:
                    {
                        EnglishInfo();
                    }
                    break;
            }
        }
        private void JapaneseInfo()
        {
            // Replaces each display string with its Japanese counterpart. Keep this list in step
            // with EnglishInfo so no field keeps text from an earlier assignment.
            hasSharePointLink = "このアイテムは SharePoint へ移行されました。今すぐ表示するには ";
            noSharePointLink = "このアイテムは SharePoint へ移行されませんでした。元のドキュメントを Notes 側で表示するには";
            hasView = " をクリックしてください。";
            noView = " をクリックしてください。";
            details = "詳細 : ";
            viewInNotes = "Notes で表示する : ";
            viewInSharePoint = "SharePoint で表示する : ";
            subject = "件名 : ";
            createTime = "作成日時 : ";
            modifyTime = "更新日時 : ";
            hereValue = "ここ";
            notesLinkTrack = "NorreZo NotesLink トラッキング";
            testSPLink = " SharePoint リンクのテスト";
        }

        private void EnglishInfo()
        {
            hasSharePointLink = "This record has been migrated to SharePoint. Click ";
            noSharePointLink = "This record has not been migrated to SharePoint. Click";
            hasView = " to view it now.";
            noView = " to view the original document in Notes Client.";
            details = "Detail : ";
            viewInNotes = "View it in Notes : ";
            viewInSharePoint = "View it in SharePoint : ";
            subject = "Subject : ";
            createTime = "Create Time : ";
            modifyTime = "Modify Time : ";
            hereValue = "here";
            notesLinkTrack = "NorreZo NotesLink Tracking";
            testSPLink = "Test SharePoint Link";
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadParameter();
            // The branch depends only on whether SharePointLink is non-empty. Its content, even a
            // blocked scheme, doesn't change which initializer runs.
            if (!string.IsNullOrEmpty(mossLink))
            {
                InitialPageWithMossLink();
                Uri target;
                if (mode.ToLower().Equals("redirect") && Uri.TryCreate(Request.Url, mossLink, out target)
                    && string.Equals(target.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase))
                {
                    // Redirects to the raw mossLink string, not to the resolved target.
                    // Response.Redirect with one argument also ends the response, so the labels
                    // filled above are not rendered.
                    Response.Redirect(mossLink);
                }
            }
            else
            {
                InitialPageWithoutMossLink();
            }
        }
    }
}
