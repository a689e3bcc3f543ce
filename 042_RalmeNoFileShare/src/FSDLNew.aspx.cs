/*
 * Serves a SharePoint layouts page that creates a file-share or media connector library in the
 * current web. Page_Load reads the ListTemplate request value into mListBaseTemlete and
 * mIsFileShare and loads the server and license status into hidden fields. On the first request it
 * also activates the feature and fills the title texts and both dropdowns. On save,
 * mSaveButton_Click validates the alias and name, creates the list, sets its options and root
 * folder media type, records it in the web's AVEFSDLWEBLISTS XML property, then redirects to the
 * connector's settings page. Errors are logged and shown on the page rather than thrown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Text;
using Microsoft.SharePoint.Utilities;
using Ralmeno.FSDL.Common;


namespace RalmeNo.FileShare
{
    public partial class FSDLNew : LayoutsPageBase
    {
        #region Constants
        private const string PageName = "Page:FSDLNew:";
        /// <summary>
        /// Any of these characters rejects a list name; for example "Docs#1" fails because of '#'.
        /// </summary>
        private const string INVALID_LIST_CHARS = "\\/:*?\"<>|#{}%~&";
        #endregion

        #region Class members
        /// <summary>
        /// One logger shared by all instances, created for the type that declares the static
        /// initializer, which is FSDLNew.
        /// </summary>
        private static AveConLogger mLog = AveConLogger.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Controls
        // Labels
        protected EncodedLiteral PageTitle;
        protected EncodedLiteral PageOtherTitle;
        protected EncodedLiteral PageDescription;
        protected TextBox NameText;
        protected TextBox ListDescription;
        /// <summary>
        /// The save handler reads only the Yes button of the quick launch and email pairs and only
        /// the No button of the versioning pair. So if neither button of a pair is checked, quick
        /// launch and email count as off and versioning counts as on.
        /// </summary>
        protected RadioButton DisplayOnQuiklaunchYes;
        protected RadioButton DisplayOnQuiklaunchNo;
        protected RadioButton CreateVersionYes;
        protected RadioButton CreateVersionNo;
        protected EncodedLiteral FSDLTempleteDecription;
        protected EncodedLiteral FSDLTempleteTitle;
        protected Label FSDLTempleteLabel;
        protected DropDownList FSDLTemplete;
        protected DropDownList DocumentTemplete;
        protected Label NameTextCheck;
        protected Button SaveButton;
        protected RequiredFieldValidator NameTextCheck1;
        protected SiteMapPath ContentMap;
        protected RadioButton EnableEmailYes;
        protected RadioButton EnableEmailNo;
        protected TextBox EmailAlias;
        /// <summary>
        /// The save handler turns this validator on and sets IsValid false itself, both for a blank
        /// alias and for the email-related SharePoint error.
        /// </summary>
        protected CustomValidator EmailAliasCheck;
        #endregion

        #region Page load stuff
        /// <summary>
        /// Sets the resource language from the current web before base initialization, so strings
        /// looked up later in the page's life follow the site language. If the context or web is
        /// unavailable, the failure is only logged and the page keeps going.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            try
            {
                FSDLResourceManager.Language = Microsoft.SharePoint.SPContext.Current.Web.Language;
            }
            catch (Exception x)
            {
                mLog.Log(JallaZa.Warn, "FSDLNew00068", new object[] { x.ToString() });
            }
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The environment is initialized first because its mRootDir is used later to build
                // CONFIGPATH in the save handler.
                this.env.initialize();
                #region Get service status
                
                // A ListTemplate value of 32888 switches the page out of file-share mode; any
                // other value keeps mIsFileShare at its default true.
                if (Request.Params["ListTemplate"] == "32888")
                {
                    mIsFileShare = false;
                }
                // Convert.ToInt32 returns 0 for a missing parameter, which matches neither the
                // FSDL nor the VDL base type. A non-numeric value throws, and the outer catch logs
                // it and skips the rest of the load.
                mListBaseTemlete = Convert.ToInt32(Request.Params["ListTemplate"]);
    
                // The status is fetched on a first load, or when nothing is stored yet, and kept
                // in a static field. Postbacks reuse whatever the most recent fetch stored instead
                // of querying again.
                if (!IsPostBack || serverAndLicenseStatus == null)
                {
                    serverAndLicenseStatus = AveFileUtilities.LicenseAndServerInfo(mListBaseTemlete);
                }
                miserverAlive = serverAndLicenseStatus.IsServerAlive;
                mIsErrorHappend = serverAndLicenseStatus.IsErrorHappened;
                mIsTimeOut = serverAndLicenseStatus.IsTimeOut;
                // Worked cases: if the server is alive with no timeout or error, the license flag
                // is copied. A timeout or error forces expired to true. A dead server with no
                // timeout or error leaves expired at its default false.
                if (miserverAlive && !mIsTimeOut && !mIsErrorHappend)
                {
                    misLicenseExpired = serverAndLicenseStatus.IsLicenseExpired;
                }
                if (mIsTimeOut || mIsErrorHappend)
                {
                    misLicenseExpired = true;
                }
                #endregion

                #region Translate the navigation tree on the top of page
                // Replaces the breadcrumb node whose text is the key NewContentLibrary with the
                // localized title for the current mode, stopping after the first match.
                if (ContentMap != null)
                {
                    foreach (SiteMapNodeItem item in ContentMap.Controls)
                    {
                        if (item.Controls.Count > 0 && item.Controls[0] is Literal)
                        {
                            Literal mLiteral = (Literal)item.Controls[0];
                            if (mLiteral.Text.Equals("NewContentLibrary", StringComparison.OrdinalIgnoreCase))
                            {
                                if (mIsFileShare)
                                {
                                    mLiteral.Text = FSDLResourceManager.GetString("New_Page_OtherTitle");
                                    break;
                                }
                                else
                                {
                                    mLiteral.Text = FSDLResourceManager.GetString("VDL_ListNew_Title");
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion

                // Passes the four status flags to the rendered page as lowercase "true"/"false"
                // strings.
                IsServerAlive.Value = (miserverAlive) ? "true" : "false";
                IsLicenseExpired.Value = (misLicenseExpired) ? "true" : "false";
                IsErrorHappened.Value = (mIsErrorHappend) ? "true" : "false";
                IsTimeOut.Value = (mIsTimeOut) ? "true" : "false";

                #region Process on page
                // The handler is attached on every load, postbacks included, because ASP.NET does
                // not keep event subscriptions between requests; without it the Save click would
                // run nothing.
                SaveButton.Click += new EventHandler(mSaveButton_Click);
                if (!IsPostBack)
                {
                    // Feature activation and control filling run only on the first request; on
                    // postback the dropdowns keep their items through view state.
                    AveFileUtilities.ActiveFeature(mListBaseTemlete, Microsoft.SharePoint.SPContext.Current.Web);
                    LoadBaseControl();
                    AddDocumentLibraryTemplete();
                    AddFSDLTemplete();
                }
                #endregion

                #region Stop here if the request's old or license has expired
                if (!miserverAlive || misLicenseExpired)
                {
                    return;
                }
                #endregion
            }
            catch (Exception x)
            {
                mLog.Log(JallaZa.Warn, "FSDLNew00098", new object[] { x.ToString() });
            }
        }

        private void AddFSDLTemplete()
        {
            try
            {
                // Builds the media type choices: UNC path and the two cloud file types always,
                // plus WMS only for the VDL base type. Each item's value is the enum name, which
                // the save handler stores as MEDIATYPE.
                FSDLTemplete.Items.Clear();
                ListItem AFileSystem = new ListItem();
                AFileSystem.Value = FSDLMediaType.UNCPath.ToString();
                AFileSystem.Text = FSDLResourceManager.GetString("FSDL_MediaType_UncPath");
                this.FSDLTemplete.Items.Add(AFileSystem);
                //Add Cloudfile
                AFileSystem = new ListItem();
                AFileSystem.Value = FSDLMediaType.CloudFiles.ToString();
                AFileSystem.Text = FSDLResourceManager.GetString("FSDL_MediaType_CloudFiles_Rackspace");
                FSDLTemplete.Items.Add(AFileSystem);
                // Add Azure
                AFileSystem = new ListItem();
                AFileSystem.Value = FSDLMediaType.AzureFiles.ToString();
                AFileSystem.Text = FSDLResourceManager.GetString("FSDL_MediaType_CloudFiles_Azure");
                FSDLTemplete.Items.Add(AFileSystem);
                if (mListBaseTemlete == AveFileUtilities.LIST_BASETYPE_VDL)
                {
                    AFileSystem = new ListItem();
                    AFileSystem.Value = FSDLMediaType.WMSUNCPath.ToString();
                    AFileSystem.Text = FSDLResourceManager.GetString("MediaType_WMS");
                    FSDLTemplete.Items.Add(AFileSystem);
                }
                // Makes the UNC path entry the default choice.
                this.FSDLTemplete.SelectedIndex = 0;
            }
            catch (Exception x)
            {
                mLog.Log(JallaZa.Warn, "FSDLNew00120", new object[] { x.ToString() });
            }
        }

        private void LoadBaseControl()
        {
            try
            {
                // Picks file-share or VDL resource strings for the titles and template texts; the
                // name-required message is the same in both modes.
                if (mIsFileShare)
                {
                    this.PageTitle.Text = FSDLResourceManager.GetString("New_Page_OtherTitle");
                    this.PageOtherTitle.Text = FSDLResourceManager.GetString("New_Page_OtherTitle");
                    this.FSDLTempleteTitle.Text = FSDLResourceManager.GetString("New_Page_FSDLTempleteTitle");
                    this.FSDLTempleteDecription.Text = FSDLResourceManager.GetString("New_Page_FSDLTempleteDescription");
                    this.FSDLTempleteLabel.Text = FSDLResourceManager.GetString("New_Page_FSDLTempleteTitle");
                    this.NameTextCheck1.ErrorMessage = FSDLResourceManager.GetString("New_Page_Error_ListNameRequired");
                }
                else
                {
                    this.PageTitle.Text = FSDLResourceManager.GetString("VDL_ListNew_Title");
                    this.PageOtherTitle.Text = FSDLResourceManager.GetString("VDL_ListNew_Title");
                    this.FSDLTempleteTitle.Text = FSDLResourceManager.GetString("VDL_ListTemplate_Title");
                    this.FSDLTempleteDecription.Text = FSDLResourceManager.GetString("VDL_Template_Description");
                    this.FSDLTempleteLabel.Text = FSDLResourceManager.GetString("VDL_ListTemplate_Title");
                    this.NameTextCheck1.ErrorMessage = FSDLResourceManager.GetString("New_Page_Error_ListNameRequired");
                }
            }
            catch (Exception x)
            {
                mLog.Log(JallaZa.Warn, "FSDLNew00169", new object[] { x.ToString() });
            }
        }
        #endregion

        #region Process event
        private void mSaveButton_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the SPException handler can delete a list that was
            // already created.
            SPList mList = null;
            // Stays empty unless creation runs to the end, and that alone decides whether the page
            // redirects at the end.
            String returnUrl = String.Empty;
            try
            {
                #region Validate email alias
                // If email is enabled but the alias is blank or whitespace, the save stops here
                // and the alias error is shown.
                if (EnableEmailYes.Checked && String.IsNullOrEmpty(EmailAlias.Text.Trim()))
                {
                    EmailAliasCheck.Enabled = true;
                    EmailAliasCheck.ErrorMessage = FSDLResourceManager.GetString("New_Page_Check_EmailAlias");
                    EmailAliasCheck.IsValid = false;
                    EmailAlias.Enabled = true;
                    EmailAlias.Focus();
                    return;
                }
                #endregion

                // The name checks run in order: duplicate title, then invalid characters. Each
                // writes a red message into NameTextCheck and returns before anything is created.
                if (IsListNameBeenUsed(NameText.Text.Trim()))
                {
                    NameTextCheck.Text = "<span class=\"ms-authoringcontrols\" style=\"color: Red; display: inline;\">" + FSDLResourceManager.GetString("New_Page_Error_ListNameBeenUsed") + "</span>";
                    return;
                }

                if (IsNameContainInvalidChar(NameText.Text.Trim()))
                {
                    NameTextCheck.Text = "<span class=\"ms-authoringcontrols\" style=\"color: Red; display: inline;\">" + FSDLResourceManager.GetString("New_Page_Error_ListNameInvalid") + "</span>";
                    return;
                }

                Guid nListGuid = Guid.Empty;
                string documentId = string.Empty;
                #region Set parameters
                // File-share mode passes the chosen document template type, falling back to the
                // first item when index 0 or no item is selected. An empty dropdown throws and
                // ends in the generic failure message. Other modes always pass the fixed value
                // "101".
                if (mIsFileShare)
                {
                    if (DocumentTemplete.SelectedIndex > 0)
                    {
                        documentId = DocumentTemplete.SelectedValue;
                    }
                    else
                    {
                        documentId = DocumentTemplete.Items[0].Value;
                    }
                }
                else
                {
                    documentId = "101";
                }
                // Read now because it is split after creation into the media type and an optional
                // config name.
                string selectTempleteType = FSDLTemplete.SelectedValue;
                #endregion

                #region Create library
                // Four Lists.Add calls cover quick launch on or off for each mode. The trimmed
                // name is used as both title and URL, the GUID string is the template's feature
                // id, and the base type picks FSDL or VDL.
                if (DisplayOnQuiklaunchYes.Checked)
                {
                    if (mIsFileShare)
                    {
                        nListGuid = Microsoft.SharePoint.SPContext.Current.Web.Lists.Add(NameText.Text.Trim(), ListDescription.Text.Trim(), NameText.Text.Trim(),
                  "{4B4D59EA-D376-4f4a-B7CF-130A5EB26F50}", AveFileUtilities.LIST_BASETYPE_FSDL, documentId, Microsoft.SharePoint.SPListTemplate.QuickLaunchOptions.On);
                    }
                    else
                    {
                        nListGuid = Microsoft.SharePoint.SPContext.Current.Web.Lists.Add(NameText.Text.Trim(), ListDescription.Text.Trim(), NameText.Text.Trim(),
                  "{E7A14D5A-37E3-42e4-B5F2-1D774E3D37CB}", AveFileUtilities.LIST_BASETYPE_VDL, documentId, Microsoft.SharePoint.SPListTemplate.QuickLaunchOptions.On);
                    }
                }
                else
                {
                    if (mIsFileShare)
                    {
                        nListGuid = Microsoft.SharePoint.SPContext.Current.Web.Lists.Add(NameText.Text.Trim(), ListDescription.Text.Trim(), NameText.Text.Trim(),
                  "{4B4D59EA-D376-4f4a-B7CF-130A5EB26F50}", AveFileUtilities.LIST_BASETYPE_FSDL, documentId, Microsoft.SharePoint.SPListTemplate.QuickLaunchOptions.Off);
                    }
                    else
                    {
                        nListGuid = Microsoft.SharePoint.SPContext.Current.Web.Lists.Add(NameText.Text.Trim(), ListDescription.Text.Trim(), NameText.Text.Trim(),
                  "{E7A14D5A-37E3-42e4-B5F2-1D774E3D37CB}", AveFileUtilities.LIST_BASETYPE_VDL, documentId, Microsoft.SharePoint.SPListTemplate.QuickLaunchOptions.Off);
                    }
                }

                // Looks up the new list by its returned id so its settings can be changed.
                mList = Microsoft.SharePoint.SPContext.Current.Web.Lists[nListGuid];
                if (mList != null)
                {
                    // Only an explicit No disables versioning; any other state turns it on.
                    if (CreateVersionNo.Checked)
                    {
                        mList.EnableVersioning = false;
                    }
                    else
                    {
                        mList.EnableVersioning = true;
                    }

                    if (EnableEmailYes.Checked)
                    {
                        mList.EnableAssignToEmail = true;
                        mList.EmailAlias = EmailAlias.Text.Trim();
                    }
                    // For the WMS media type, adds a localized play option to the list's localized
                    // player choice field and saves the field before the list update.
                    if (FSDLTemplete.SelectedValue.Equals("WMSUNCPath", StringComparison.OrdinalIgnoreCase))
                    {
                        SPFieldChoice mField = (SPFieldChoice)mList.Fields[FSDLResourceManager.GetString("VDL_Player")];
                        mField.Choices.Add(FSDLResourceManager.GetString("WMS_PlayWMS"));
                        mField.Update(true);
                    }
                    mList.Update();
                    #region Set template type
                    SPFolder folder = mList.RootFolder;
                    // The selected value is split on '?'. The first part becomes MEDIATYPE, and a
                    // second part, if present, names a config file. For "UNCPath" only MEDIATYPE
                    // is written. For "UNCPath?Cfg" in FSDL mode, CONFIGNAME is "Cfg" and
                    // CONFIGPATH is the root dir, then the WebConfigsPath resource, then "FSDL\",
                    // the web application id and "\Cfg.xml".
                    string[] arrTemplete = selectTempleteType.Split(new char[] { '?' });
                    folder.Properties.Add("MEDIATYPE", arrTemplete[0]);
                    // Folder segment of the config path: FSDL by default, and VDL only for the VDL
                    // base type.
                    string tmpTkpath = "FSDL";
                    if (mListBaseTemlete == AveFileUtilities.LIST_BASETYPE_FSDL)
                    {
                        tmpTkpath = "FSDL";
                    }
                    else if (mListBaseTemlete == AveFileUtilities.LIST_BASETYPE_VDL)
                    {
                        tmpTkpath = "VDL";
                    }
                    if (arrTemplete.Length > 1)
                    {
                        String configPath = env.mRootDir.TrimEnd('\\') + ConnectorPathResourceManager.GetString("WebConfigsPath")
                                + tmpTkpath + "\\" + Microsoft.SharePoint.SPContext.Current.Web.Site.WebApplication.Id.ToString()
                                + "\\" + arrTemplete[1] + ".xml";
                        folder.Properties.Add("CONFIGPATH", configPath);
                        folder.Properties.Add("CONFIGNAME", arrTemplete[1]);
                    }

                    // Saves the root folder property bag; without this call MEDIATYPE and the
                    // config entries are not stored.
                    folder.Update();
                    #endregion

                    #region Note the config file on WebProperties
                    // The AVEFSDLWEBLISTS web property holds an <fsdllists> XML registry of
                    // created libraries. Each save appends one <list> element with id, parent web
                    // URL, title, an empty info and libtype, without looking for an existing
                    // entry.
                    XmlDocument mDoc = new XmlDocument();
                    // Without a resolver, any external entity or DTD reference in the stored XML
                    // is not fetched while loading.
                    mDoc.XmlResolver = null;
                    if (Microsoft.SharePoint.SPContext.Current.Web.Properties.ContainsKey("AVEFSDLWEBLISTS"))
                    {
                        mDoc.LoadXml(Microsoft.SharePoint.SPContext.Current.Web.Properties["AVEFSDLWEBLISTS"]);
                    }
                    else
                    {
                        mDoc.LoadXml("<fsdllists/>");
                    }
                    XmlElement mElement = mDoc.CreateElement("list");
                    mElement.SetAttribute("id", mList.ID.ToString());
                    mElement.SetAttribute("pwurl", mList.ParentWebUrl);
                    mElement.SetAttribute("lstname", mList.Title);
                    mElement.SetAttribute("info", "");

                    // libtype is left out when the base type is neither FSDL nor VDL.
                    if (mListBaseTemlete == AveFileUtilities.LIST_BASETYPE_FSDL)
                    {
                        mElement.SetAttribute("libtype", "fsdl");
                    }
                    else if (mListBaseTemlete == AveFileUtilities.LIST_BASETYPE_VDL)
                    {
                        mElement.SetAttribute("libtype", "vdl");
                    }

                    mDoc.DocumentElement.AppendChild(mElement);
                    // Add is used the first time and the indexer afterwards. Both the property bag
                    // and the web are then updated so the registry is persisted.
                    if (!Microsoft.SharePoint.SPContext.Current.Web.Properties.ContainsKey("AVEFSDLWEBLISTS"))
                    {
                        Microsoft.SharePoint.SPContext.Current.Web.Properties.Add("AVEFSDLWEBLISTS", mDoc.DocumentElement.OuterXml);
                    }
                    else
                    {
                        Microsoft.SharePoint.SPContext.Current.Web.Properties["AVEFSDLWEBLISTS"] = mDoc.DocumentElement.OuterXml;
                    }
                    Microsoft.SharePoint.SPContext.Current.Web.Properties.Update();
                    Microsoft.SharePoint.SPContext.Current.Web.Update();

                    // The default view URL becomes the Source parameter, letting the settings page
                    // return to the new library. FSDL lists go to the file connector settings page
                    // and every other base type to the media connector page, with both parameters
                    // URL-encoded.
                    string mSource = Microsoft.SharePoint.SPContext.Current.Web.Url.TrimEnd('/') + "/" + mList.DefaultView.Url;
                    if (mListBaseTemlete == AveFileUtilities.LIST_BASETYPE_FSDL)
                    {
                        returnUrl = Microsoft.SharePoint.SPContext.Current.Web.Url.TrimEnd('/') + "/_layouts/RalmeNoSPFileConnector/FileShareSetting.aspx?List={" + SPHttpUtility.UrlKeyValueEncode(mList.ID.ToString()) + "}&Source=" + SPHttpUtility.UrlKeyValueEncode(mSource);
                    }
                    else
                    {
                        returnUrl = Microsoft.SharePoint.SPContext.Current.Web.Url.TrimEnd('/') + "/_layouts/RalmeNoSPMediaConnector/FileShareSetting.aspx?List={" + SPHttpUtility.UrlKeyValueEncode(mList.ID.ToString()) + "}&Source=" + SPHttpUtility.UrlKeyValueEncode(mSource);
                    }
                    #endregion
                }
                #endregion

                #region Exception
            }
            catch (SPException ex)
            {
                // This error code is reported at the email alias field. The list is deleted first,
                // so a rejected save does not leave the created library behind.
                if (ex.ErrorCode == -2146232832)
                {
                    if (mList != null)
                    {
                        mList.Delete();
                    }
                    EmailAlias.Enabled = true;
                    EmailAlias.Focus();
                    EmailAliasCheck.Enabled = true;
                    EmailAliasCheck.ErrorMessage = ex.Message;
                    EmailAliasCheck.IsValid = false;
                }
                else
                {
                    // "We can't create the list, please check the log for more details."
                    NameTextCheck.Text = "<span class=\"ms-authoringcontrols\" style=\"color: Red; display: inline;\">" + FSDLResourceManager.GetString("New_Page_Error_CreateListFailed") + "</span>";
                    // Other SharePoint errors, like the general exceptions below, show the generic
                    // failure text and log the full exception.
                    mLog.Log(JallaZa.Error, "FSDLNew00388", new object[] { "Error happened when create list." + "Reason:" + ex.ToString() });
                }
            }
            catch (Exception x)
            {
                // "We can't create the list, please check the log for more details."
                NameTextCheck.Text = "<span class=\"ms-authoringcontrols\" style=\"color: Red; display: inline;\">" + FSDLResourceManager.GetString("New_Page_Error_CreateListFailed") + "</span>";
                mLog.Log(JallaZa.Error, "FSDLNew00394", new object[] { "Error happened when create list." + "Reason:" + x.ToString() });
            }
            #endregion
            // The redirect is a script written into the response and runs only after a fully
            // successful save; otherwise the page re-renders with its messages.
            if (!String.IsNullOrEmpty(returnUrl))
            {
                Response.Write("<Script type='text/javascript'>window.location.href='" + returnUrl + "';</Script>");
            }
        }

        private bool IsNameContainInvalidChar(string listname)
        {
            try
            {
                // Returns true when any INVALID_LIST_CHARS character appears; an exception while
                // checking counts as a valid name.
                if (listname.IndexOfAny(INVALID_LIST_CHARS.ToCharArray()) >= 0)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        private bool IsListNameBeenUsed(string listname)
        {
            try
            {
                // The SPListCollection string indexer throws when no list has that title. The
                // empty catch turns that not-found case, and any other error, into false.
                if (Microsoft.SharePoint.SPContext.Current.Web.Lists[listname] != null)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
        #endregion

        #region Log
        private void AddDocumentLibraryTemplete()
        {
            try
            {
                if (DocumentTemplete != null)
                {
                    DocumentTemplete.Items.Clear();
                    bool seen = false;
                    string Xpath;
                    // Reads the web's document template schema and lists each DocumentTemplate
                    // without an XMLForm attribute. DisplayName becomes the text and the numeric
                    // Type becomes the value, which the save handler passes to Lists.Add.
                    string xmlDoc = Microsoft.SharePoint.SPContext.Current.Web.DocTemplates.SchemaXml;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(xmlDoc);
                    XmlNode parent = doc.SelectSingleNode("/DocumentTemplates");

                    Xpath = "DocumentTemplate[not(@XMLForm)]";
                    foreach (XmlNode template in parent.SelectNodes(Xpath))
                    {
                        XmlAttributeCollection attribs = template.Attributes;
                        string name = attribs.GetNamedItem("DisplayName").Value;
                        // A missing or non-numeric Type throws, and the catch leaves only the
                        // items added so far.
                        int type = Convert.ToInt32(attribs.GetNamedItem("Type").Value);
                        XmlNode defaultNode = attribs.GetNamedItem("Default");
                        bool def = defaultNode != null && defaultNode.Value == "TRUE";
                        ListItem liTemplate = new ListItem();
                        liTemplate.Value = type.ToString();
                        liTemplate.Text = name;

                        // seen lets only the first template with Default="TRUE" be selected, since
                        // a DropDownList with several selected items throws when rendered.
                        if (def && !seen)
                            liTemplate.Selected = true;

                        DocumentTemplete.Items.Add(liTemplate);

                        seen |= def;
                    }
                }
            }
            catch (Exception x)
            {
                mLog.Log(JallaZa.Warn, "FSDLNew00385", new object[] { x.ToString() });
            }
        }
        #endregion

        #region FSDLServiceEnvironment
        /// <summary>
        /// These defaults apply until Page_Load overwrites them: server assumed alive, file-share
        /// mode and the FSDL base type.
        /// </summary>
        private bool miserverAlive = true;
        private bool misLicenseExpired;
        private bool mIsErrorHappend;
        private bool mIsTimeOut;
        private bool mIsFileShare = true;
        private int mListBaseTemlete = AveFileUtilities.LIST_BASETYPE_FSDL;
        private FSDLServiceEnvironment env = new FSDLServiceEnvironment();
        protected HiddenField IsLicenseExpired;
        protected HiddenField IsServerAlive;
        protected HiddenField IsTimeOut;
        protected HiddenField IsErrorHappened;
        /// <summary>
        /// Static, so one status object is shared by all requests to this page type within the
        /// application domain.
        /// </summary>
        private static ServerAndLicenseStatus serverAndLicenseStatus = null;
        #endregion
    }
}
