/*
 * Edits a permission configuration file, keeping for each of seven levels a full and a browse set
 * of permission values as decimal strings. The constructor derives a root directory from a
 * service's registry ImagePath, and InitDefaultData reads the file into fourteen static lists and
 * the check boxes. Choosing Full or Browse in a level's combo box fills the list view with
 * checkable rows built from the BasePermissions enum and records the level and mode in a hidden
 * tag label. lv_ShowInfo_ItemChecked uses that label to rebuild the matching list from the checked
 * rows, and bt_SaveConfig_Click writes the lists back, refusing if any is empty.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using Microsoft.Win32;

namespace PermissionManager
{
    /// <summary>
    /// Permission editor form. The seven levels go through parallel code paths that differ only in
    /// which combo box, tag label, icon label and pair of lists they touch, so a change to one
    /// level's path has to be made in the other six to keep them in step.
    /// </summary>
    public class PermissionConfig : Form
    {
        /// <summary>
        /// Event log written by every catch block in the form; entries go to the log named in the
        /// first argument on the local machine ('.') under the source named in the third.
        /// </summary>
        public static EventLog mLog = new EventLog("RalmeNo", ".", "ArchiveBrowser_PermissionManager");
        /// <summary>
        /// Each of these fourteen lists holds one level's full or browse permissions as decimal
        /// strings of BasePermissions values, such as "2048" for ManageLists (0x800). They are
        /// filled by InitDefaultData, replaced by lv_ShowInfo_ItemChecked and joined with commas by
        /// bt_SaveConfig_Click. Being static, they are shared by every instance of the form and
        /// outlive a disposed form.
        /// </summary>
        static ArrayList SiteFullPermissions = new ArrayList();
        /// <summary>
        /// Each browse list pairs with the full list above it; in the file the full set sits in the
        /// first child of the level's element and the browse set in the second.
        /// </summary>
        static ArrayList SiteBrowsePermissions = new ArrayList();
        static ArrayList WebFullPermissions = new ArrayList();
        static ArrayList WebBrowsePermissions = new ArrayList();
        static ArrayList ListFullPermissions = new ArrayList();
        static ArrayList ListBrowsePermissions = new ArrayList();
        static ArrayList FolderFullPermissions = new ArrayList();
        static ArrayList FolderBrowsePermissions = new ArrayList();
        static ArrayList ItemFullPermissions = new ArrayList();
        static ArrayList ItemBrowsePermissions = new ArrayList();
        static ArrayList DocumentFullPermissions = new ArrayList();
        static ArrayList DocumentBrowsePermissions = new ArrayList();
        static ArrayList VersionFullPermissions = new ArrayList();
        static ArrayList VersionBrowsePermissions = new ArrayList();

        /// <summary>
        /// Hidden labels used as state rather than display: the chosen level's label gets its level
        /// name as Text, and Enabled true for Full or false for Browse, while VisableOtherTags
        /// blanks the rest. Entries are added in site, web, list, folder, item, document, version
        /// order, matching IconLabs and ComboBoxLists index for index.
        /// </summary>
        static List<Label> TagLabs = new List<Label>();
        /// <summary>
        /// The level combo boxes in the same site-to-version order; ClearOtherComboxText walks it
        /// to blank all but the one just used.
        /// </summary>
        static List<ComboBox> ComboBoxLists = new List<ComboBox>();
        /// <summary>
        /// Icon labels marking which level is being edited; VisibleOtherIconLabel leaves at most
        /// the chosen one visible.
        /// </summary>
        static List<Label> IconLabs = new List<Label>();

        /// <summary>
        /// Holds "1" or "0" for check_CurrentPer: read from the currentPermission attribute on
        /// load, where any value other than "1", including a missing attribute (read as an empty
        /// string), leaves the box unchecked, and set from the box on save.
        /// </summary>
        static String currentPermission = String.Empty;
        /// <summary>
        /// Same "1"/"0" convention for check_SysFolder and the showSystemFolder attribute.
        /// </summary>
        static String showSystemFolder = String.Empty;
        /// <summary>
        /// Same convention for check_AdminOnly and the adminOnly attribute.
        /// </summary>
        static String adminOnly = String.Empty;

        /// <summary>
        /// True only after the list view has been clicked since the last level was loaded;
        /// lv_ShowInfo_ItemChecked does nothing while it is false and the list view lacks focus.
        /// </summary>
        static bool listviewClicked = false;

        /// <summary>
        /// Root directory set by GetRootDirectory; the configuration path is this plus
        /// \bin\sp2007arch\config\archiveBrowse.cfg. It is left unchanged when the registry lookup
        /// fails, so after a failure on first use it is empty and the path starts with a backslash.
        /// </summary>
        static string mRootDir = String.Empty;

        private System.ComponentModel.IContainer components;
        private ComboBox cb_SitePermission;
        private Label lab_site;
        private Label lab_web;
        private Label lab_list;
        private Label lab_folder;
        private Label lab_item;
        private Label lab_doc;
        private Label lab_version;
        private ComboBox cb_ItemPermission;
        private ComboBox cb_WebPermission;
        private ComboBox cb_ListPermission;
        private ComboBox cb_FolderPermission;
        private ComboBox cb_DocPermission;
        private ComboBox cb_VerPermission;
        private CheckBox check_CurrentPer;
        private CheckBox check_SysFolder;
        private CheckBox check_AdminOnly;
        private Button bt_SaveConfig;
        private Button bt_Empty;
        private Button bt_Cancel;
        private ListView lv_ShowInfo;
        private ColumnHeader lv_CheckBox;
        private ColumnHeader lv_Permission;
        private ColumnHeader lv_PerInfo;
        private Label lab_SiteTag;
        private Label lab_WebTag;
        private Label lab_ListTag;
        private Label lab_FolderTag;
        private Label lab_ItemTag;
        private Label lab_DocTag;
        private Label lab_VersionTag;
        private ColumnHeader lv_levelPermission;
        private Label lb_SiteIcon;
        private Label lb_WebIcon;
        private Label lb_ListIcon;
        private Label lb_FolderIcon;
        private Label lb_ItemIcon;
        private Label lb_DocIcon;
        private Label lb_VersionIcon;
        private Label lb_MarkPermission;

        /// <summary>
        /// Signature of AddListItem, so the row-filling loops can hand it to Control.Invoke.
        /// </summary>
        public delegate void AddListItemDelegate(ListViewItem item);

        /// <summary>
        /// Order matters here: the designer controls must exist before AddTagLabList stores them,
        /// IconLabs must be filled before InitDefaultData because it calls VisibleOtherIconLabel
        /// over that list, and mRootDir must be set before InitDefaultData builds the file path.
        /// </summary>
        public PermissionConfig()
        {
            InitializeComponent();
            GetRootDirectory();
            
            AddTagLabList();
            InitDefaultData();
            // ComboBoxLists is only read by the level selection handlers, so filling it after the
            // data load is enough.
            AddComboBoxsList();           
        }

        #region init
        /// <summary>
        /// Set the default values.
        /// </summary>
        private void InitDefaultData()
        {
            // The loading below only appends, so the static lists are cleared first or every entry
            // would be loaded twice (the form opened again, or Empty clicked).
            SiteFullPermissions.Clear();
            SiteBrowsePermissions.Clear();
            WebFullPermissions.Clear();
            WebBrowsePermissions.Clear();
            ListFullPermissions.Clear();
            ListBrowsePermissions.Clear();
            FolderFullPermissions.Clear();
            FolderBrowsePermissions.Clear();
            ItemFullPermissions.Clear();
            ItemBrowsePermissions.Clear();
            DocumentFullPermissions.Clear();
            DocumentBrowsePermissions.Clear();
            VersionFullPermissions.Clear();
            VersionBrowsePermissions.Clear();
            // On any load failure the result is null: the lists stay empty and the check boxes are
            // left as they were.
            XmlDocument xmlDoc = LoadConfigXml();
            if (xmlDoc != null)
            {
                // The document's first node's first child is the settings element: it carries the
                // three flag attributes and one child element per level. A file missing these
                // nodes makes the casts or ChildNodes indexing below throw, and this method does
                // not catch it.
                XmlNode firstLayer = xmlDoc.ChildNodes[0].ChildNodes[0];
                XmlElement firstNode = (XmlElement)firstLayer;
                // Kept in the static strings as read; bt_SaveConfig_Click recomputes them from the
                // check boxes before writing.
                currentPermission = firstNode.GetAttribute("currentPermission");
                showSystemFolder = firstNode.GetAttribute("showSystemFolder");
                adminOnly = firstNode.GetAttribute("adminOnly");

                // The marker label is set here as well as in check_CurrentPer_CheckedChanged
                // because that handler only runs when Checked actually changes value.
                if (currentPermission == "1")
                {
                    this.check_CurrentPer.Checked = true;
                    this.lb_MarkPermission.Text = "(Archive Data Permission)";
                }
                else
                {
                    this.check_CurrentPer.Checked = false;
                    this.lb_MarkPermission.Text = "(Sharepoint Data Permission)";
                }
                // showSystemFolder and adminOnly follow the same rule: only the exact string "1"
                // checks the box, so "true" or " 1" leave it unchecked.
                if (showSystemFolder == "1")
                {
                    this.check_SysFolder.Checked = true;
                }
                else
                {
                    this.check_SysFolder.Checked = false;
                }
                if (adminOnly == "1")
                {
                    this.check_AdminOnly.Checked = true;
                }
                else
                {
                    this.check_AdminOnly.Checked = false;
                }

                // Each level element's first child holds the full list and its second child the
                // browse list, both as a comma-separated 'value' attribute.
                XmlNode secondLayerSiteNode = firstLayer.SelectSingleNode("sitepermission");
                String tempSiteFull = ((XmlElement)secondLayerSiteNode.ChildNodes[0]).GetAttribute("value");
                string tempSiteBrowse = ((XmlElement)secondLayerSiteNode.ChildNodes[1]).GetAttribute("value");
                // Splitting "1,2048" adds "1" and "2048". A missing or empty attribute comes back
                // as "", and the else branch adds that empty string as one entry, so the list is
                // not empty afterwards.
                if (tempSiteFull.Contains(","))
                {
                    String[] siteFull = tempSiteFull.Split(',');
                    for (int i = 0; i < siteFull.Length; i++)
                    {
                        SiteFullPermissions.Add(siteFull[i]);
                    }

                }
                else
                {
                    SiteFullPermissions.Add(tempSiteFull);
                }

                // Entries are not trimmed, so values must be written without spaces: " 2048" would
                // be stored as is and match no list view row's Name.
                if (tempSiteBrowse.Contains(","))
                {
                    String[] siteBrowse = tempSiteBrowse.Split(',');
                    for (int j = 0; j < siteBrowse.Length; j++)
                    {
                        SiteBrowsePermissions.Add(siteBrowse[j]);
                    }
                }
                else
                {
                    SiteBrowsePermissions.Add(tempSiteBrowse);
                }


                // The web, list, folder, item, document and version blocks repeat the site parsing
                // against their own element names and lists.
                XmlNode secondLayerWebNode = firstLayer.SelectSingleNode("webpermission");
                String tempWebFull = ((XmlElement)secondLayerWebNode.ChildNodes[0]).GetAttribute("value");
                String tempWebBrowse = ((XmlElement)secondLayerWebNode.ChildNodes[1]).GetAttribute("value");
                if (tempWebFull.Contains(","))
                {
                    String[] webFull = tempWebFull.Split(',');
                    for (int i = 0; i < webFull.Length; i++)
                    {
                        WebFullPermissions.Add(webFull[i]);
                    }

                }
                else
                {
                    WebFullPermissions.Add(tempWebFull);
                }

                if (tempWebBrowse.Contains(","))
                {
                    String[] webBrowse = tempWebBrowse.Split(',');
                    for (int j = 0; j < webBrowse.Length; j++)
                    {
                        WebBrowsePermissions.Add(webBrowse[j]);
                    }
                }
                else
                {
                    WebBrowsePermissions.Add(tempWebBrowse);
                }

                // Level elements are looked up by name with SelectSingleNode, so their order under
                // the settings element does not matter, but inside each one the full and browse
                // children are taken by position.
                XmlNode secondLayerListNode = firstLayer.SelectSingleNode("listpermission");
                String tempListFull = ((XmlElement)secondLayerListNode.ChildNodes[0]).GetAttribute("value");
                String tempListBrowse = ((XmlElement)secondLayerListNode.ChildNodes[1]).GetAttribute("value");
                if (tempListFull.Contains(","))
                {
                    String[] listFull = tempListFull.Split(',');
                    for (int i = 0; i < listFull.Length; i++)
                    {
                        ListFullPermissions.Add(listFull[i]);
                    }

                }
                else
                {
                    ListFullPermissions.Add(tempListFull);
                }

                if (tempListBrowse.Contains(","))
                {
                    String[] listBrowse = tempListBrowse.Split(',');
                    for (int j = 0; j < listBrowse.Length; j++)
                    {
                        ListBrowsePermissions.Add(listBrowse[j]);
                    }
                }
                else
                {
                    ListBrowsePermissions.Add(tempListBrowse);
                }

                XmlNode secondLayerFolderNode = firstLayer.SelectSingleNode("folderpermission");
                String tempFolderFull = ((XmlElement)secondLayerFolderNode.ChildNodes[0]).GetAttribute("value");
                String tempFolderBrowse = ((XmlElement)secondLayerFolderNode.ChildNodes[1]).GetAttribute("value");
                if (tempFolderFull.Contains(","))
                {
                    String[] folderFull = tempFolderFull.Split(',');
                    for (int i = 0; i < folderFull.Length; i++)
                    {
                        FolderFullPermissions.Add(folderFull[i]);
                    }

                }
                else
                {
                    FolderFullPermissions.Add(tempFolderFull);
                }

                if (tempFolderBrowse.Contains(","))
                {
                    String[] folderBrowse = tempFolderBrowse.Split(',');
                    for (int j = 0; j < folderBrowse.Length; j++)
                    {
                        FolderBrowsePermissions.Add(folderBrowse[j]);
                    }
                }
                else
                {
                    FolderBrowsePermissions.Add(tempFolderBrowse);
                }

                XmlNode secondLayerItemNode = firstLayer.SelectSingleNode("itempermission");
                String tempItemFull = ((XmlElement)secondLayerItemNode.ChildNodes[0]).GetAttribute("value");
                String tempItemBrowse = ((XmlElement)secondLayerItemNode.ChildNodes[1]).GetAttribute("value");
                if (tempItemFull.Contains(","))
                {
                    String[] itemFull = tempItemFull.Split(',');
                    for (int i = 0; i < itemFull.Length; i++)
                    {
                        ItemFullPermissions.Add(itemFull[i]);
                    }

                }
                else
                {
                    ItemFullPermissions.Add(tempItemFull);
                }

                if (tempItemBrowse.Contains(","))
                {
                    String[] itemBrowse = tempItemBrowse.Split(',');
                    for (int j = 0; j < itemBrowse.Length; j++)
                    {
                        ItemBrowsePermissions.Add(itemBrowse[j]);
                    }
                }
                else
                {
                    ItemBrowsePermissions.Add(tempItemBrowse);
                }

                XmlNode secondLayerDocumentNode = firstLayer.SelectSingleNode("documentpermission");
                String tempDocumentFull = ((XmlElement)secondLayerDocumentNode.ChildNodes[0]).GetAttribute("value");
                String tempDocumentBrowse = ((XmlElement)secondLayerDocumentNode.ChildNodes[1]).GetAttribute("value");
                if (tempDocumentFull.Contains(","))
                {
                    String[] documentFull = tempDocumentFull.Split(',');
                    for (int i = 0; i < documentFull.Length; i++)
                    {
                        DocumentFullPermissions.Add(documentFull[i]);
                    }

                }
                else
                {
                    DocumentFullPermissions.Add(tempDocumentFull);
                }

                if (tempDocumentBrowse.Contains(","))
                {
                    String[] documentBrowse = tempDocumentBrowse.Split(',');
                    for (int j = 0; j < documentBrowse.Length; j++)
                    {
                        DocumentBrowsePermissions.Add(documentBrowse[j]);
                    }
                }
                else
                {
                    DocumentBrowsePermissions.Add(tempDocumentBrowse);
                }

                XmlNode secondLayerVersionNode = firstLayer.SelectSingleNode("versionpermission");
                String tempVersionFull = ((XmlElement)secondLayerVersionNode.ChildNodes[0]).GetAttribute("value");
                String tempVersionBrowse = ((XmlElement)secondLayerVersionNode.ChildNodes[1]).GetAttribute("value");
                if (tempVersionFull.Contains(","))
                {
                    String[] versionFull = tempVersionFull.Split(',');
                    for (int i = 0; i < versionFull.Length; i++)
                    {
                        VersionFullPermissions.Add(versionFull[i]);
                    }

                }
                else
                {
                    VersionFullPermissions.Add(tempVersionFull);
                }

                if (tempVersionBrowse.Contains(","))
                {
                    String[] versionBrowse = tempVersionBrowse.Split(',');
                    for (int j = 0; j < versionBrowse.Length; j++)
                    {
                        VersionBrowsePermissions.Add(versionBrowse[j]);
                    }
                }
                else
                {
                    VersionBrowsePermissions.Add(tempVersionBrowse);
                }

            }
            // Hides every icon but the site one; lb_SiteIcon itself is not touched here and keeps
            // its current visibility.
            VisibleOtherIconLabel(lb_SiteIcon);
            // Disabled last because assigning Checked above can raise the check boxes'
            // CheckedChanged handlers, each of which enables the button; the form therefore opens,
            // and resets, with Save off.
            bt_SaveConfig.Enabled = false;
        }

        /// <summary>
        /// Fills TagLabs and IconLabs in site, web, list, folder, item, document, version order,
        /// the same order AddComboBoxsList uses.
        /// </summary>
        private void AddTagLabList()
        {
            TagLabs.Add(lab_SiteTag);
            TagLabs.Add(lab_WebTag);
            TagLabs.Add(lab_ListTag);
            TagLabs.Add(lab_FolderTag);
            TagLabs.Add(lab_ItemTag);
            TagLabs.Add(lab_DocTag);
            TagLabs.Add(lab_VersionTag);

            IconLabs.Add(lb_SiteIcon);
            IconLabs.Add(lb_WebIcon);
            IconLabs.Add(lb_ListIcon);
            IconLabs.Add(lb_FolderIcon);
            IconLabs.Add(lb_ItemIcon);
            IconLabs.Add(lb_DocIcon);
            IconLabs.Add(lb_VersionIcon);
        }

        /// <summary>
        /// Same site-to-version order as TagLabs, so index i names the same level in all three
        /// lists.
        /// </summary>
        private void AddComboBoxsList()
        {
            ComboBoxLists.Add(cb_SitePermission);
            ComboBoxLists.Add(cb_WebPermission);
            ComboBoxLists.Add(cb_ListPermission);
            ComboBoxLists.Add(cb_FolderPermission);
            ComboBoxLists.Add(cb_ItemPermission);
            ComboBoxLists.Add(cb_DocPermission);
            ComboBoxLists.Add(cb_VerPermission);
        }
        #endregion

        #region OperationClass Permissions
        /****************************************Clear other labels text call by different levels**************************************/
        private static void VisableOtherTags(Label lab)
        {
            // Hides, blanks and disables every tag label except lab. Blanking the text is what
            // lets lv_ShowInfo_ItemChecked find the active level: only the label passed here keeps
            // a non-empty Text, so only its branch there can match.
            for (int i = 0; i < TagLabs.Count; i++)
            {
                if (lab != TagLabs[i])
                {
                    TagLabs[i].Visible = false;
                    TagLabs[i].Text = "";
                    TagLabs[i].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Hides every icon label except lab; it never shows lab, so each caller sets lab.Visible
        /// itself.
        /// </summary>
        private static void VisibleOtherIconLabel(Label lab)
        {
            for (int i = 0; i < IconLabs.Count; i++)
            {
                if (lab != IconLabs[i])
                {
                    IconLabs[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Empties the text of all level combo boxes except cmb, so only the level being edited
        /// shows Full or Browse.
        /// </summary>
        private static void ClearOtherComboxText(ComboBox cmb)
        {
            for (int i = 0; i < ComboBoxLists.Count; i++)
            {
                if (cmb != ComboBoxLists[i])
                {
                    ComboBoxLists[i].Text = "";
                }
            }
        }

        #endregion

        #region ConfigXML
        /// <summary>
        /// Get the root directory from the service registry entry.
        /// </summary>

        private static void GetRootDirectory()
        {
            // Derives mRootDir from a service's ImagePath by cutting at the second-to-last
            // backslash and dropping a leading quote. For C:\A\bin\s.exe the last backslash is at
            // 8, the search from 7 finds the one at 4, and mRootDir becomes C:\A; quoted, the same
            // steps give "C:\A and the quote is then removed.
            RegistryKey key = null;
            try
            {
                // Both keys are opened read-only; the second name is tried only when the first key
                // is absent.
                key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\RalmeNo - NorreZo CE Client Service", false);
                if (key == null)
                {
                    key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\NorreZo Communication Service", false);
                }

                // If neither key exists, key is null and this call throws into the catch below; an
                // absent ImagePath gives null and the next line throws the same way. Either way
                // mRootDir is left unassigned.
                string result = (string)key.GetValue("ImagePath");

                int index = result.LastIndexOf('\\');
                if (index > 0)
                {
                    index--;
                    // Searches backwards from just before the last backslash over index positions,
                    // which stops at position 1; with only one backslash, as in C:\s.exe, it
                    // returns -1 and mRootDir is not assigned.
                    index = result.LastIndexOf('\\', index, index);
                }
                if (index > 0)
                {
                    mRootDir = result.Substring(0, index);
                }
                // A quoted ImagePath leaves its opening quote at the start of the cut; the closing
                // quote lay after the last backslash and is already gone.
                if (mRootDir.StartsWith("\""))
                {
                    mRootDir = mRootDir.Substring(1);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged as an error and swallowed, so the form still opens with
                // whatever mRootDir held before.
                mLog.WriteEntry("GetRootDirctory error:" + ex.Message, EventLogEntryType.Error);
            }
        }
        /// <summary>
        /// Loads the configuration file fresh from disk on every call; both InitDefaultData and
        /// bt_SaveConfig_Click use it. When loading fails, for example a missing file or malformed
        /// XML, it logs the message and returns null instead of throwing.
        /// </summary>
        private static XmlDocument LoadConfigXml()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver set to null, external resources the file refers to, such as a DTD,
            // are not fetched during Load.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(mRootDir + @"\bin\sp2007arch\config\archiveBrowse.cfg");                
            }
            catch (Exception ex)
            {
                mLog.WriteEntry(ex.Message);
                xmlDoc = null;
            }

            return xmlDoc;
        }

        #endregion

        #region Select comboBox events function

        /// <summary>
        /// Loads the site level into the list view: rebuilds the columns, switches the icon and
        /// combo boxes to this level, records the mode in lab_SiteTag, then adds one row per enum
        /// field after the first, checking those whose value is in SiteFullPermissions for Full or
        /// SiteBrowsePermissions otherwise. The six other level handlers follow the same steps with
        /// their own controls and lists.
        /// </summary>
        private void cb_SitePermission_SelectedIndexChanged(object sender, EventArgs e)
        {
            lv_ShowInfo.Clear();
            // This is reset before filling so that rows added already checked are not taken as
            // user edits. The lists change again only after the list view has been clicked or
            // while it has focus.
            listviewClicked = false;
            // Clear drops the columns along with the rows, so they are added back each time, in
            // the order that matches each row's parts: the empty row text under Check, then level
            // heading, permission name and description.
            lv_ShowInfo.Columns.AddRange(new ColumnHeader[] { lv_CheckBox, lv_levelPermission, lv_Permission, lv_PerInfo });
            lb_SiteIcon.Visible = true;
            VisibleOtherIconLabel(lb_SiteIcon);
            ClearOtherComboxText(cb_SitePermission);

            // Focus is pointed away from the list view before rows are added, so
            // lv_ShowInfo.Focused is false while pre-checked rows raise ItemChecked and those
            // events are ignored. Enabling Save here lets the user save after only viewing a
            // level.
            this.bt_SaveConfig.Focus();
            this.bt_SaveConfig.Enabled = true;
            // Reflection over the enum's public fields supplies the rows; the loop below reads
            // them in array order, which also decides the heading each row gets.
            FieldInfo[] fieldInfos = typeof(BasePermissions).GetFields();
            // Only the text "Full", in any letter case, selects the full list; "Browse", an empty
            // text or "Select Permission" all take the browse branch.
            if (cb_SitePermission.Text.Equals("Full", StringComparison.OrdinalIgnoreCase))
            {
                // The tag label records the mode for lv_ShowInfo_ItemChecked: Text names the level
                // and Enabled true means Full. It is kept hidden, so it carries state only.
                lab_SiteTag.Enabled = true;
                lab_SiteTag.Text = "Site";
                lab_SiteTag.Visible = false;
                VisableOtherTags(lab_SiteTag);
                // Starts at 1, skipping the first field GetFields returns; every later field
                // becomes a row.
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    // Headings come from position alone: 1 to 12 are list permissions, 13 to 32
                    // site permissions and 33 to 36 personal permissions. Reordering or adding
                    // enum members shifts the heading each permission gets, and past 36 no heading
                    // subitem is added.
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    // The member's name is parsed back to its value and written as a decimal
                    // string: ManageLists (0x800) becomes "2048", ViewListItems (0x1) "1",
                    // CreateAlerts (0x8000000000) "549755813888" and EmptyMask "0". This string is
                    // the form the lists and the file use.
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    // The value string becomes the row's Name, which lv_ShowInfo_ItemChecked
                    // copies into the lists when rows are checked.
                    item.Name = strInfos[0];
                    // The description shown is the member's first DescriptionAttribute, or its
                    // name when it has none.
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    // ArrayList.Contains compares with Equals, so a row is checked when its value
                    // string matches a stored entry exactly: "2048" matches "2048" but not " 2048"
                    // or "0x800".
                    if (SiteFullPermissions.Contains(strInfos[0]))
                    {

                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    // Control.Invoke runs AddListItem on the thread that owns the form's handle
                    // and waits for it to finish; called from this event handler that is the
                    // current thread, so each row is in the list view before the next is built.
                    this.Invoke(d, new object[] { item });

                }


            }
            else
            {

                // Browse mode: the same label text, but Enabled false tells
                // lv_ShowInfo_ItemChecked to update the browse list instead of the full one.
                lab_SiteTag.Text = "Site";
                lab_SiteTag.Visible = false;
                lab_SiteTag.Enabled = false;
                VisableOtherTags(lab_SiteTag);
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);
                    // Rows are pre-checked from the browse list; rows whose value is not stored
                    // start unchecked.
                    if (SiteBrowsePermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate s = new AddListItemDelegate(AddListItem);

                    this.Invoke(s, new object[] { item });
                }
            }
        }

        /// <summary>
        /// Adds one row. A row added with Checked already set raises ItemChecked, which that
        /// handler ignores while listviewClicked is false and the list view is unfocused.
        /// </summary>
        private void AddListItem(ListViewItem itemValue)
        {
            lv_ShowInfo.Items.Add(itemValue);
        }

        /// <summary>
        /// Web level: the same steps as the site handler, using cb_WebPermission, lb_WebIcon, the
        /// tag text "Web" and WebFullPermissions or WebBrowsePermissions.
        /// </summary>
        private void cb_WebPermission_SelectedIndexChanged(object sender, EventArgs e)
        {
            lv_ShowInfo.Clear();
            listviewClicked = false;
            lv_ShowInfo.Columns.AddRange(new ColumnHeader[] { lv_CheckBox, lv_levelPermission, lv_Permission, lv_PerInfo });
            lb_WebIcon.Visible = true;
            VisibleOtherIconLabel(lb_WebIcon);
            ClearOtherComboxText(cb_WebPermission);

            this.bt_SaveConfig.Focus();
            this.bt_SaveConfig.Enabled = true;

            FieldInfo[] fieldInfos = typeof(BasePermissions).GetFields();
            // For example, with "Full" chosen and WebFullPermissions holding "1" and "65536", only
            // the ViewListItems (0x1) and Open (0x10000) rows start checked.
            if (cb_WebPermission.Text.Equals("Full", StringComparison.OrdinalIgnoreCase))
            {
                lab_WebTag.Enabled = true;
                lab_WebTag.Text = "Web";
                lab_WebTag.Visible = false;
                VisableOtherTags(lab_WebTag);
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (WebFullPermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
            else
            {
                lab_WebTag.Text = "Web";
                lab_WebTag.Visible = false;
                lab_WebTag.Enabled = false;
                VisableOtherTags(lab_WebTag);
               
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (WebBrowsePermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }
                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
        }

        /// <summary>
        /// List level: the same steps with cb_ListPermission, lb_ListIcon, the tag text "List" and
        /// ListFullPermissions or ListBrowsePermissions.
        /// </summary>
        private void cb_ListPermission_SelectedIndexChanged(object sender, EventArgs e)
        {
            lv_ShowInfo.Clear();
            listviewClicked = false;
            lv_ShowInfo.Columns.AddRange(new ColumnHeader[] { lv_CheckBox, lv_levelPermission, lv_Permission, lv_PerInfo });
            lb_ListIcon.Visible = true;
            VisibleOtherIconLabel(lb_ListIcon);
            ClearOtherComboxText(cb_ListPermission);

            this.bt_SaveConfig.Focus();
            this.bt_SaveConfig.Enabled = true;


            FieldInfo[] fieldInfos = typeof(BasePermissions).GetFields();
            // Choosing Browse with ListBrowsePermissions holding "4096" checks only the
            // ViewFormPages row, since 0x1000 is 4096.
            if (cb_ListPermission.Text.Equals("Full", StringComparison.OrdinalIgnoreCase))
            {
                lab_ListTag.Enabled = true;
                lab_ListTag.Text = "List";
                lab_ListTag.Visible = false;
                VisableOtherTags(lab_ListTag);
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (ListFullPermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
            else
            {
                lab_ListTag.Text = "List";
                lab_ListTag.Visible = false;
                lab_ListTag.Enabled = false;
                VisableOtherTags(lab_ListTag);

                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (ListBrowsePermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
        }

        /// <summary>
        /// Folder level: the same steps with cb_FolderPermission, lb_FolderIcon, the tag text
        /// "Folder" and FolderFullPermissions or FolderBrowsePermissions.
        /// </summary>
        private void cb_FolderPermission_SelectedIndexChanged(object sender, EventArgs e)
        {
            lv_ShowInfo.Clear();
            listviewClicked = false;
            lv_ShowInfo.Columns.AddRange(new ColumnHeader[] { lv_CheckBox, lv_levelPermission, lv_Permission, lv_PerInfo });
            lb_FolderIcon.Visible = true;
            VisibleOtherIconLabel(lb_FolderIcon);
            ClearOtherComboxText(cb_FolderPermission);

            this.bt_SaveConfig.Focus();
            this.bt_SaveConfig.Enabled = true;


            FieldInfo[] fieldInfos = typeof(BasePermissions).GetFields();
            // With "Full" chosen and FolderFullPermissions holding "33554432", the
            // ManagePermissions row (0x02000000) starts checked.
            if (cb_FolderPermission.Text.Equals("Full", StringComparison.OrdinalIgnoreCase))
            {
                lab_FolderTag.Enabled = true;
                lab_FolderTag.Text = "Folder";
                lab_FolderTag.Visible = false;
                VisableOtherTags(lab_FolderTag);
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (FolderFullPermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
            else
            {
                lab_FolderTag.Text = "Folder";
                lab_FolderTag.Visible = false;
                lab_FolderTag.Enabled = false;
                VisableOtherTags(lab_FolderTag);
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (FolderBrowsePermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
        }
        /// <summary>
        /// Item level: the same steps with cb_ItemPermission, lb_ItemIcon, the tag text "Item" and
        /// ItemFullPermissions or ItemBrowsePermissions.
        /// </summary>
        private void cb_ItemPermission_SelectedIndexChanged(object sender, EventArgs e)
        {
            lv_ShowInfo.Clear();
            listviewClicked = false;
            lv_ShowInfo.Columns.AddRange(new ColumnHeader[] { lv_CheckBox, lv_levelPermission, lv_Permission, lv_PerInfo });
            lb_ItemIcon.Visible = true;
            VisibleOtherIconLabel(lb_ItemIcon);
            ClearOtherComboxText(cb_ItemPermission);

            this.bt_SaveConfig.Focus();
            this.bt_SaveConfig.Enabled = true;


            FieldInfo[] fieldInfos = typeof(BasePermissions).GetFields();
            // ViewVersions (0x40) is stored as "64", so an ItemFullPermissions entry "64" checks
            // that row.
            if (cb_ItemPermission.Text.Equals("Full", StringComparison.OrdinalIgnoreCase))
            {
                lab_ItemTag.Enabled = true;
                lab_ItemTag.Text = "Item";
                lab_ItemTag.Visible = false;
                VisableOtherTags(lab_ItemTag);
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (ItemFullPermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
            else
            {
                lab_ItemTag.Text = "Item";
                lab_ItemTag.Visible = false;
                lab_ItemTag.Enabled = false;
                VisableOtherTags(lab_ItemTag);

                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (ItemBrowsePermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
        }

        /// <summary>
        /// Document level: the same steps with cb_DocPermission, lb_DocIcon and
        /// DocumentFullPermissions or DocumentBrowsePermissions.
        /// </summary>
        private void cb_DocPermission_SelectedIndexChanged(object sender, EventArgs e)
        {
            lv_ShowInfo.Clear();
            listviewClicked = false;
            lv_ShowInfo.Columns.AddRange(new ColumnHeader[] { lv_CheckBox, lv_levelPermission, lv_Permission, lv_PerInfo });
            lb_DocIcon.Visible = true;
            VisibleOtherIconLabel(lb_DocIcon);
            ClearOtherComboxText(cb_DocPermission);

            this.bt_SaveConfig.Focus();
            this.bt_SaveConfig.Enabled = true;
            
            
            FieldInfo[] fieldInfos = typeof(BasePermissions).GetFields();
            if (cb_DocPermission.Text.Equals("Full", StringComparison.OrdinalIgnoreCase))
            {
                lab_DocTag.Enabled = true;
                // The tag text "Document" must match the string lv_ShowInfo_ItemChecked compares
                // against, even though the combo and icon names use Doc.
                lab_DocTag.Text = "Document";
                lab_DocTag.Visible = false;
                VisableOtherTags(lab_DocTag);
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    // DeleteVersions (0x80) and CancelCheckout (0x100) are matched here as "128"
                    // and "256".
                    if (DocumentFullPermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
            else
            {
                lab_DocTag.Text = "Document";
                lab_DocTag.Visible = false;
                lab_DocTag.Enabled = false;
                VisableOtherTags(lab_DocTag);
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (DocumentBrowsePermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
        }
        /// <summary>
        /// Version level: the same steps with cb_VerPermission, lb_VersionIcon, the tag text
        /// "Version" and VersionFullPermissions or VersionBrowsePermissions.
        /// </summary>
        private void cb_VerPermission_SelectedIndexChanged(object sender, EventArgs e)
        {
            lv_ShowInfo.Clear();
            listviewClicked = false;
            lv_ShowInfo.Columns.AddRange(new ColumnHeader[] { lv_CheckBox, lv_levelPermission, lv_Permission, lv_PerInfo });
            lb_VersionIcon.Visible = true;
            VisibleOtherIconLabel(lb_VersionIcon);
            ClearOtherComboxText(cb_VerPermission);

            this.bt_SaveConfig.Focus();
            this.bt_SaveConfig.Enabled = true;


            FieldInfo[] fieldInfos = typeof(BasePermissions).GetFields();
            if (cb_VerPermission.Text.Equals("Full", StringComparison.OrdinalIgnoreCase))
            {
                lab_VersionTag.Enabled = true;
                lab_VersionTag.Text = "Version";
                lab_VersionTag.Visible = false;
                VisableOtherTags(lab_VersionTag);
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    // FullMask (0x7FFFFFFFFFFFFFFF) is matched as "9223372036854775807"; it
                    // appears as a row like any other member.
                    if (VersionFullPermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
            else
            {
                lab_VersionTag.Text = "Version";
                lab_VersionTag.Visible = false;
                lab_VersionTag.Enabled = false;
                VisableOtherTags(lab_VersionTag);
              
                for (int i = 1, j = fieldInfos.Length; i < j; i++)
                {
                    ListViewItem item = new ListViewItem();
                    string[] strInfos = new string[3];
                    FieldInfo subFieldInfo = fieldInfos[i];
                    if (i <= 12)
                        item.SubItems.Add("List Permissions:");
                    if (i > 12 && i <= 32)
                        item.SubItems.Add("Site Permissions:");
                    if (i > 32 && i <= 36)
                        item.SubItems.Add("Personal Permissions:");
                    strInfos[1] = subFieldInfo.Name;
                    item.SubItems.Add(strInfos[1]);
                    strInfos[0] = ((ulong)Enum.Parse(typeof(BasePermissions), strInfos[1])).ToString();
                    item.Name = strInfos[0];
                    object[] attrs = subFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs == null || attrs.Length == 0)
                    {
                        strInfos[2] = subFieldInfo.Name;
                    }
                    else
                    {
                        DescriptionAttribute DescriptionAttr = (DescriptionAttribute)attrs[0];
                        strInfos[2] = DescriptionAttr.Description;
                    }
                    item.SubItems.Add(strInfos[2]);

                    if (VersionBrowsePermissions.Contains(strInfos[0]))
                    {
                        item.Checked = true;
                    }

                    AddListItemDelegate d = new AddListItemDelegate(AddListItem);

                    this.Invoke(d, new object[] { item });
                }
            }
        }

        #endregion

        #region bt_method
        /// <summary>
        /// Copies the three check boxes into the flag strings, reloads the file, overwrites the
        /// flag attributes and each level's full and browse value attributes from the static lists,
        /// and saves to the same path. If any list is empty it shows a message and returns before
        /// Save, so nothing is written, not even the levels already updated in memory.
        /// </summary>
        private void bt_SaveConfig_Click(object sender, EventArgs e)
        {

            // Checked maps to "1" and unchecked to "0", the convention InitDefaultData reads.
            if (check_CurrentPer.Checked)
            {
                currentPermission = "1";
            }
            else
            {
                currentPermission = "0";
            }

            if (check_SysFolder.Checked)
            {
                showSystemFolder = "1";
            }
            else
            {
                showSystemFolder = "0";
            }
            if (check_AdminOnly.Checked)
            {
                adminOnly = "1";
            }
            else
            {
                adminOnly = "0";
            }

            try
            {
                // The file is read again rather than kept from startup, so the document written
                // back is whatever is on disk now with only these attributes replaced; other nodes
                // and attributes stay as they are.
                XmlDocument xmlDoc = LoadConfigXml();
                if (xmlDoc != null)
                {
                    // Same node path as on load; a file whose structure no longer fits makes this
                    // throw into the catch below.
                    XmlNode firstLayer = xmlDoc.ChildNodes[0].ChildNodes[0];
                    XmlElement firstNode = (XmlElement)firstLayer;
                    // SetAttribute overwrites each attribute, or adds it if the element lacks it.
                    firstNode.SetAttribute("currentPermission", currentPermission);
                    firstNode.SetAttribute("showSystemFolder", showSystemFolder);
                    firstNode.SetAttribute("adminOnly", adminOnly);

                    XmlNode secondLayerSiteNode = firstLayer.SelectSingleNode("sitepermission");
                    string siteFull = String.Empty;
                    string siteBrowse = String.Empty;
                    // Joins with a trailing comma that is trimmed below: ["1", "2048"] builds
                    // "1,2048," and is written as "1,2048". A list holding one empty string, from
                    // an empty attribute on load, builds ",", passes the empty check and writes an
                    // empty value.
                    for (int i = 0; i < SiteFullPermissions.Count; i++)
                    {
                        siteFull = siteFull + SiteFullPermissions[i] + ",";
                    }
                    for (int j = 0; j < SiteBrowsePermissions.Count; j++)
                    {
                        siteBrowse = siteBrowse + SiteBrowsePermissions[j] + ",";
                    }
                    // An empty list stops the whole save here. Checks run site, web, list, folder,
                    // item, document, version, each full before browse, so only the first empty
                    // list is reported.
                    if (siteFull != "")
                    {
                        ((XmlElement)secondLayerSiteNode.ChildNodes[0]).SetAttribute("value", siteFull.Substring(0, siteFull.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Full permission in the site level is null.Please select one permission at least.");
                        return;
                    }
                    if (siteBrowse != "")
                    {
                        ((XmlElement)secondLayerSiteNode.ChildNodes[1]).SetAttribute("value", siteBrowse.Substring(0, siteBrowse.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Browse permission in the site level is null.Please select one permission at least.");
                        return;
                    }

                    // Web through version repeat this join-and-check pattern against their own
                    // element names and lists.
                    XmlNode secondLayerWebNode = firstLayer.SelectSingleNode("webpermission");
                    string webFull = String.Empty;
                    string webBrowse = String.Empty;
                    for (int i = 0; i < WebFullPermissions.Count; i++)
                    {
                        webFull = webFull + WebFullPermissions[i] + ",";
                    }
                    for (int j = 0; j < WebBrowsePermissions.Count; j++)
                    {
                        webBrowse = webBrowse + WebBrowsePermissions[j] + ",";
                    }
                    if (webFull != "")
                    {
                        ((XmlElement)secondLayerWebNode.ChildNodes[0]).SetAttribute("value", webFull.Substring(0, webFull.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Full permission in the web level is null.Please select one permission at least.");
                        return;
                    }
                    if (webBrowse != "")
                    {
                        ((XmlElement)secondLayerWebNode.ChildNodes[1]).SetAttribute("value", webBrowse.Substring(0, webBrowse.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Browse permission in the web level is null.Please select one permission at least.");
                        return;
                    }

                    XmlNode secondLayerListNode = firstLayer.SelectSingleNode("listpermission");
                    string listFull = String.Empty;
                    string listBrowse = String.Empty;
                    for (int i = 0; i < ListFullPermissions.Count; i++)
                    {
                        listFull = listFull + ListFullPermissions[i] + ",";
                    }
                    for (int j = 0; j < ListBrowsePermissions.Count; j++)
                    {
                        listBrowse = listBrowse + ListBrowsePermissions[j] + ",";
                    }
                    if (listFull != "")
                    {
                        ((XmlElement)secondLayerListNode.ChildNodes[0]).SetAttribute("value", listFull.Substring(0, listFull.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Full permission in the list level is null.Please select one permission at least.");
                        return;
                    }
                    if (listBrowse != "")
                    {
                        ((XmlElement)secondLayerListNode.ChildNodes[1]).SetAttribute("value", listBrowse.Substring(0, listBrowse.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Browse permission in the list level is null.Please select one permission at least.");
                        return;
                    }

                    XmlNode secondLayerFolderNode = firstLayer.SelectSingleNode("folderpermission");
                    string folderFull = String.Empty;
                    string folderBrowse = String.Empty;
                    for (int i = 0; i < FolderFullPermissions.Count; i++)
                    {
                        folderFull = folderFull + FolderFullPermissions[i] + ",";
                    }
                    for (int j = 0; j < FolderBrowsePermissions.Count; j++)
                    {
                        folderBrowse = folderBrowse + FolderBrowsePermissions[j] + ",";
                    }
                    if (folderFull != "")
                    {
                        ((XmlElement)secondLayerFolderNode.ChildNodes[0]).SetAttribute("value", folderFull.Substring(0, folderFull.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Full permission in the folder level is null.Please select one permission at least.");
                        return;
                    }
                    if (folderBrowse != "")
                    {
                        ((XmlElement)secondLayerFolderNode.ChildNodes[1]).SetAttribute("value", folderBrowse.Substring(0, folderBrowse.Length - 1));
                    }
                    else
                    {
                        MessageBox.Show("Browse permission in the folder level is null.Please select one permission at least.");
                        return;
                    }

                    XmlNode secondLayerItemNode = firstLayer.SelectSingleNode("itempermission");
                    string itemFull = String.Empty;
                    string itemBrowse = String.Empty;
                    for (int i = 0; i < ItemFullPermissions.Count; i++)
                    {
                        itemFull = itemFull + ItemFullPermissions[i] + ",";
                    }
                    for (int j = 0; j < ItemBrowsePermissions.Count; j++)
                    {
                        itemBrowse = itemBrowse + ItemBrowsePermissions[j] + ",";
                    }
                    if (itemFull != "")
                    {
                        ((XmlElement)secondLayerItemNode.ChildNodes[0]).SetAttribute("value", itemFull.Substring(0, itemFull.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Full permission in the item level is null.Please select one permission at least.");
                        return;
                    }
                    if (itemBrowse != "")
                    {
                        ((XmlElement)secondLayerItemNode.ChildNodes[1]).SetAttribute("value", itemBrowse.Substring(0, itemBrowse.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Browse permission in the item level is null.Please select one permission at least.");
                        return;
                    }

                    XmlNode secondLayerDocumentNode = firstLayer.SelectSingleNode("documentpermission");
                    string documentFull = String.Empty;
                    string documentBrowser = String.Empty;
                    for (int i = 0; i < DocumentFullPermissions.Count; i++)
                    {
                        documentFull = documentFull + DocumentFullPermissions[i] + ",";
                    }
                    for (int j = 0; j < DocumentBrowsePermissions.Count; j++)
                    {
                        documentBrowser = documentBrowser + DocumentBrowsePermissions[j] + ",";
                    }
                    if (documentFull != "")
                    {
                        ((XmlElement)secondLayerDocumentNode.ChildNodes[0]).SetAttribute("value", documentFull.Substring(0, documentFull.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Full permission in the document level is null.Please select one permission at least.");
                        return;
                    }
                    if (documentBrowser != "")
                    {
                        ((XmlElement)secondLayerDocumentNode.ChildNodes[1]).SetAttribute("value", documentBrowser.Substring(0, documentBrowser.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Browse permission in the document level is null.Please select one permission at least.");
                        return;
                    }

                    // The version level is checked last; only when it passes does control reach
                    // Save.
                    XmlNode secondLayerVersionNode = firstLayer.SelectSingleNode("versionpermission");
                    string versionFull = String.Empty;
                    string versionBrowser = String.Empty;
                    for (int i = 0; i < VersionFullPermissions.Count; i++)
                    {
                        versionFull = versionFull + VersionFullPermissions[i] + ",";
                    }
                    for (int j = 0; j < VersionBrowsePermissions.Count; j++)
                    {
                        versionBrowser = versionBrowser + VersionBrowsePermissions[j] + ",";
                    }
                    if (versionFull != "")
                    {
                        ((XmlElement)secondLayerVersionNode.ChildNodes[0]).SetAttribute("value", versionFull.Substring(0, versionFull.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Full permission in the version level is null.Please select one permission at least.");
                        return;
                    }
                    if (versionBrowser != "")
                    {
                        ((XmlElement)secondLayerVersionNode.ChildNodes[1]).SetAttribute("value", versionBrowser.Substring(0, versionBrowser.Length - 1));

                    }
                    else
                    {
                        MessageBox.Show("Browse permission in the version level is null.Please select one permission at least.");
                        return;
                    }
                }

                // Saves to the same path LoadConfigXml read; the success message shows only after
                // Save returns.
                xmlDoc.Save(mRootDir + @"\bin\sp2007arch\config\archiveBrowse.cfg");
                MessageBox.Show("Config Succeed");
            }
            catch (Exception ex)
            {
                // Exceptions from loading, node access or Save are logged with their message only
                // and no message box is shown, so a failed save gives no feedback in the form.
                mLog.WriteEntry(ex.Message);
            }
        }

        /// <summary>
        /// Keeps the static lists in step with the check boxes. For a user-made change it finds the
        /// tag label whose Text names a level, reads Enabled to choose full or browse, and replaces
        /// that list with the Names of all currently checked rows. Each change rebuilds the whole
        /// list, so unchecking the last row leaves it empty, which bt_SaveConfig_Click then refuses
        /// to save.
        /// </summary>
        private void lv_ShowInfo_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // CheckedItems is the whole checked set, not just the row whose state changed.
            ListView.CheckedListViewItemCollection sic = this.lv_ShowInfo.CheckedItems;
            
            for (int i = 0; i < TagLabs.Count; i++)
            {
                // Check changes are ignored until the list has been clicked or has focus, so rows
                // checked while a level is being filled do not replace the lists.
                if (listviewClicked || lv_ShowInfo.Focused)
                {
                    // Labels with empty Text match no branch, so before any level is chosen every
                    // change is dropped; after a choice only the chosen level's label can match.
                    if (TagLabs[i].Text.Equals("Site", StringComparison.OrdinalIgnoreCase) && TagLabs[i].Enabled)
                    {
                        // Clear then refill: with rows "1" and "2048" checked, SiteFullPermissions
                        // becomes exactly ["1", "2048"] whatever it held before.
                        SiteFullPermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                SiteFullPermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Site", StringComparison.OrdinalIgnoreCase) && !TagLabs[i].Enabled)
                    {
                        SiteBrowsePermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                SiteBrowsePermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Web", StringComparison.OrdinalIgnoreCase) && TagLabs[i].Enabled)
                    {
                        WebFullPermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                WebFullPermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Web",StringComparison.OrdinalIgnoreCase)&& !TagLabs[i].Enabled)
                    {
                        WebBrowsePermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                WebBrowsePermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("List", StringComparison.OrdinalIgnoreCase) && TagLabs[i].Enabled)
                    {
                        ListFullPermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                ListFullPermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("List", StringComparison.OrdinalIgnoreCase) && !TagLabs[i].Enabled)
                    {
                        ListBrowsePermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                ListBrowsePermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Folder", StringComparison.OrdinalIgnoreCase) && TagLabs[i].Enabled)
                    {
                        FolderFullPermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                FolderFullPermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Folder", StringComparison.OrdinalIgnoreCase) && !TagLabs[i].Enabled)
                    {
                        FolderBrowsePermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                FolderBrowsePermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Item", StringComparison.OrdinalIgnoreCase) && TagLabs[i].Enabled)
                    {
                        ItemFullPermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                ItemFullPermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Item", StringComparison.OrdinalIgnoreCase) && !TagLabs[i].Enabled)
                    {
                        ItemBrowsePermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                ItemBrowsePermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Document", StringComparison.OrdinalIgnoreCase) && TagLabs[i].Enabled)
                    {
                        DocumentFullPermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                DocumentFullPermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Document", StringComparison.OrdinalIgnoreCase) && !TagLabs[i].Enabled)
                    {
                        DocumentBrowsePermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                DocumentBrowsePermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Version", StringComparison.OrdinalIgnoreCase) && TagLabs[i].Enabled)
                    {
                        VersionFullPermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                VersionFullPermissions.Add(sic[j].Name);
                            }
                        }
                    }
                    else if (TagLabs[i].Text.Equals("Version", StringComparison.OrdinalIgnoreCase) && !TagLabs[i].Enabled)
                    {
                        VersionBrowsePermissions.Clear();
                        if (sic.Count != 0)
                        {
                            for (int j = 0; j < sic.Count; j++)
                            {
                                VersionBrowsePermissions.Add(sic[j].Name);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the list view as user-touched, letting later ItemChecked events update the lists
        /// even after focus moves away; each level handler resets it.
        /// </summary>
        private void lv_ShowInfo_Click(object sender, EventArgs e)
        {
            listviewClicked = true;
        }

        /// <summary>
        /// Discards unsaved edits: InitDefaultData reloads every list and check box from the file,
        /// the site level is loaded in browse mode and its rows are cleared again, leaving an empty
        /// list view with the site tag set to browse.
        /// </summary>
        private void bt_Empty_Click(object sender, EventArgs e)
        {
            InitDefaultData();

            // "Select Permission" is not "Full", so the handler call below takes the browse
            // branch, sets the site tag and blanks the other combo boxes.
            this.cb_SitePermission.Text = "Select Permission";
            cb_SitePermission_SelectedIndexChanged(sender, e);
            
            // The rows just added are removed and the columns re-added, since Clear drops them;
            // the lists keep the values from the file.
            this.lv_ShowInfo.Clear();
            lv_ShowInfo.Columns.AddRange(new ColumnHeader[] { lv_CheckBox, lv_levelPermission, lv_Permission, lv_PerInfo });

            cb_SitePermission.Focus();
            // Disabled last because the handler call above enabled it.
            bt_SaveConfig.Enabled = false;

        }

        /// <summary>
        /// Disposes the form without saving. Edits in the static lists stay until InitDefaultData
        /// clears them on the next load.
        /// </summary>
        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            this.Dispose(true);
        }
        #endregion


        #region CheckBox Select
        /// <summary>
        /// Any check box change enables Save; this one also switches the red marker label between
        /// its two wordings.
        /// </summary>
        private void check_CurrentPer_CheckedChanged(object sender, EventArgs e)
        {
            bt_SaveConfig.Enabled = true;
            if (check_CurrentPer.Checked)
            {
                lb_MarkPermission.Text = "(Archive Data Permission)";
            }
            else
            {
                lb_MarkPermission.Text = "(Sharepoint Data Permission)";
            }
        }

        /// <summary>
        /// Only enables Save; the box's value is read when saving.
        /// </summary>
        private void check_SysFolder_CheckedChanged(object sender, EventArgs e)
        {
            bt_SaveConfig.Enabled = true;
        }

        /// <summary>
        /// Only enables Save; the box's value is read when saving.
        /// </summary>
        private void check_AdminOnly_CheckedChanged(object sender, EventArgs e)
        {
            bt_SaveConfig.Enabled = true;
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer's components container when disposing, then runs the base Form
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events. The designer adds the columns
        /// as Check, Permission, PermissionInfo, LevelPermission with display indexes 0, 2, 3, 1;
        /// the level handlers later rebuild them in Check, LevelPermission, Permission,
        /// PermissionInfo order. Only cb_SitePermission starts with text, "Select Permission".
        /// CheckBoxes on the list view is what lets rows be checked and raise ItemChecked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PermissionConfig));
            this.cb_SitePermission = new System.Windows.Forms.ComboBox();
            this.lab_site = new System.Windows.Forms.Label();
            this.lab_web = new System.Windows.Forms.Label();
            this.lab_list = new System.Windows.Forms.Label();
            this.lab_folder = new System.Windows.Forms.Label();
            this.lab_item = new System.Windows.Forms.Label();
            this.lab_doc = new System.Windows.Forms.Label();
            this.lab_version = new System.Windows.Forms.Label();
            this.cb_ItemPermission = new System.Windows.Forms.ComboBox();
            this.cb_WebPermission = new System.Windows.Forms.ComboBox();
            this.cb_ListPermission = new System.Windows.Forms.ComboBox();
            this.cb_FolderPermission = new System.Windows.Forms.ComboBox();
            this.cb_DocPermission = new System.Windows.Forms.ComboBox();
            this.cb_VerPermission = new System.Windows.Forms.ComboBox();
            this.check_CurrentPer = new System.Windows.Forms.CheckBox();
            this.check_SysFolder = new System.Windows.Forms.CheckBox();
            this.check_AdminOnly = new System.Windows.Forms.CheckBox();
            this.bt_SaveConfig = new System.Windows.Forms.Button();
            this.bt_Empty = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.lv_ShowInfo = new System.Windows.Forms.ListView();
            this.lv_CheckBox = new System.Windows.Forms.ColumnHeader();
            this.lv_Permission = new System.Windows.Forms.ColumnHeader();
            this.lv_PerInfo = new System.Windows.Forms.ColumnHeader();
            this.lv_levelPermission = new System.Windows.Forms.ColumnHeader();
            this.lab_SiteTag = new System.Windows.Forms.Label();
            this.lab_WebTag = new System.Windows.Forms.Label();
            this.lab_ListTag = new System.Windows.Forms.Label();
            this.lab_FolderTag = new System.Windows.Forms.Label();
            this.lab_ItemTag = new System.Windows.Forms.Label();
            this.lab_DocTag = new System.Windows.Forms.Label();
            this.lab_VersionTag = new System.Windows.Forms.Label();
            this.lb_SiteIcon = new System.Windows.Forms.Label();
            this.lb_WebIcon = new System.Windows.Forms.Label();
            this.lb_ListIcon = new System.Windows.Forms.Label();
            this.lb_FolderIcon = new System.Windows.Forms.Label();
            this.lb_ItemIcon = new System.Windows.Forms.Label();
            this.lb_DocIcon = new System.Windows.Forms.Label();
            this.lb_VersionIcon = new System.Windows.Forms.Label();
            this.lb_MarkPermission = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.cb_SitePermission.FormattingEnabled = true;
            this.cb_SitePermission.Items.AddRange(new object[] {
            "Full",
            "Browse"});
            this.cb_SitePermission.Location = new System.Drawing.Point(165, 44);
            this.cb_SitePermission.Name = "cb_SitePermission";
            this.cb_SitePermission.Size = new System.Drawing.Size(104, 21);
            this.cb_SitePermission.TabIndex = 0;
            this.cb_SitePermission.Text = "Select Permission";
            this.cb_SitePermission.SelectedIndexChanged += new System.EventHandler(this.cb_SitePermission_SelectedIndexChanged);

            this.lab_site.AutoSize = true;
            this.lab_site.Location = new System.Drawing.Point(34, 47);
            this.lab_site.Name = "lab_site";
            this.lab_site.Size = new System.Drawing.Size(110, 13);
            this.lab_site.TabIndex = 1;
            this.lab_site.Text = "Site Level  Permission";

            this.lab_web.AutoSize = true;
            this.lab_web.Location = new System.Drawing.Point(34, 87);
            this.lab_web.Name = "lab_web";
            this.lab_web.Size = new System.Drawing.Size(115, 13);
            this.lab_web.TabIndex = 2;
            this.lab_web.Text = "Web Level  Permission";

            this.lab_list.AutoSize = true;
            this.lab_list.Location = new System.Drawing.Point(34, 127);
            this.lab_list.Name = "lab_list";
            this.lab_list.Size = new System.Drawing.Size(105, 13);
            this.lab_list.TabIndex = 3;
            this.lab_list.Text = "List Level Permission";

            this.lab_folder.AutoSize = true;
            this.lab_folder.Location = new System.Drawing.Point(34, 171);
            this.lab_folder.Name = "lab_folder";
            this.lab_folder.Size = new System.Drawing.Size(118, 13);
            this.lab_folder.TabIndex = 4;
            this.lab_folder.Text = "Folder Level Permission";

            this.lab_item.AutoSize = true;
            this.lab_item.Location = new System.Drawing.Point(335, 44);
            this.lab_item.Name = "lab_item";
            this.lab_item.Size = new System.Drawing.Size(109, 13);
            this.lab_item.TabIndex = 5;
            this.lab_item.Text = "Item Level Permission";

            this.lab_doc.AutoSize = true;
            this.lab_doc.Location = new System.Drawing.Point(335, 87);
            this.lab_doc.Name = "lab_doc";
            this.lab_doc.Size = new System.Drawing.Size(141, 13);
            this.lab_doc.TabIndex = 6;
            this.lab_doc.Text = "Document Level  Permission";

            this.lab_version.AutoSize = true;
            this.lab_version.Location = new System.Drawing.Point(335, 130);
            this.lab_version.Name = "lab_version";
            this.lab_version.Size = new System.Drawing.Size(127, 13);
            this.lab_version.TabIndex = 7;
            this.lab_version.Text = "Version Level Permission";

            this.cb_ItemPermission.FormattingEnabled = true;
            this.cb_ItemPermission.Items.AddRange(new object[] {
            "Full",
            "Browse"});
            this.cb_ItemPermission.Location = new System.Drawing.Point(490, 44);
            this.cb_ItemPermission.Name = "cb_ItemPermission";
            this.cb_ItemPermission.Size = new System.Drawing.Size(112, 21);
            this.cb_ItemPermission.TabIndex = 10;
            this.cb_ItemPermission.SelectedIndexChanged += new System.EventHandler(this.cb_ItemPermission_SelectedIndexChanged);

            this.cb_WebPermission.FormattingEnabled = true;
            this.cb_WebPermission.Items.AddRange(new object[] {
            "Full",
            "Browse"});
            this.cb_WebPermission.Location = new System.Drawing.Point(165, 84);
            this.cb_WebPermission.Name = "cb_WebPermission";
            this.cb_WebPermission.Size = new System.Drawing.Size(104, 21);
            this.cb_WebPermission.TabIndex = 11;
            this.cb_WebPermission.SelectedIndexChanged += new System.EventHandler(this.cb_WebPermission_SelectedIndexChanged);

            this.cb_ListPermission.FormattingEnabled = true;
            this.cb_ListPermission.Items.AddRange(new object[] {
            "Full",
            "Browse"});
            this.cb_ListPermission.Location = new System.Drawing.Point(165, 124);
            this.cb_ListPermission.Name = "cb_ListPermission";
            this.cb_ListPermission.Size = new System.Drawing.Size(104, 21);
            this.cb_ListPermission.TabIndex = 12;
            this.cb_ListPermission.SelectedIndexChanged += new System.EventHandler(this.cb_ListPermission_SelectedIndexChanged);

            this.cb_FolderPermission.FormattingEnabled = true;
            this.cb_FolderPermission.Items.AddRange(new object[] {
            "Full",
            "Browse"});
            this.cb_FolderPermission.Location = new System.Drawing.Point(165, 168);
            this.cb_FolderPermission.Name = "cb_FolderPermission";
            this.cb_FolderPermission.Size = new System.Drawing.Size(104, 21);
            this.cb_FolderPermission.TabIndex = 13;
            this.cb_FolderPermission.SelectedIndexChanged += new System.EventHandler(this.cb_FolderPermission_SelectedIndexChanged);

            this.cb_DocPermission.FormattingEnabled = true;
            this.cb_DocPermission.Items.AddRange(new object[] {
            "Full",
            "Browse"});
            this.cb_DocPermission.Location = new System.Drawing.Point(490, 84);
            this.cb_DocPermission.Name = "cb_DocPermission";
            this.cb_DocPermission.Size = new System.Drawing.Size(112, 21);
            this.cb_DocPermission.TabIndex = 14;
            this.cb_DocPermission.SelectedIndexChanged += new System.EventHandler(this.cb_DocPermission_SelectedIndexChanged);

            this.cb_VerPermission.FormattingEnabled = true;
            this.cb_VerPermission.Items.AddRange(new object[] {
            "Full",
            "Browse"});
            this.cb_VerPermission.Location = new System.Drawing.Point(490, 127);
            this.cb_VerPermission.Name = "cb_VerPermission";
            this.cb_VerPermission.Size = new System.Drawing.Size(112, 21);
            this.cb_VerPermission.TabIndex = 15;
            this.cb_VerPermission.SelectedIndexChanged += new System.EventHandler(this.cb_VerPermission_SelectedIndexChanged);

            this.check_CurrentPer.AutoSize = true;
            this.check_CurrentPer.Location = new System.Drawing.Point(42, 12);
            this.check_CurrentPer.Name = "check_CurrentPer";
            this.check_CurrentPer.Size = new System.Drawing.Size(110, 17);
            this.check_CurrentPer.TabIndex = 16;
            this.check_CurrentPer.Text = "Permission Priority";
            this.check_CurrentPer.UseVisualStyleBackColor = true;
            this.check_CurrentPer.CheckedChanged += new System.EventHandler(this.check_CurrentPer_CheckedChanged);

            this.check_SysFolder.AutoSize = true;
            this.check_SysFolder.Location = new System.Drawing.Point(338, 12);
            this.check_SysFolder.Name = "check_SysFolder";
            this.check_SysFolder.Size = new System.Drawing.Size(119, 17);
            this.check_SysFolder.TabIndex = 17;
            this.check_SysFolder.Text = "Show SystemFolder";
            this.check_SysFolder.UseVisualStyleBackColor = true;
            this.check_SysFolder.CheckedChanged += new System.EventHandler(this.check_SysFolder_CheckedChanged);

            this.check_AdminOnly.AutoSize = true;
            this.check_AdminOnly.Location = new System.Drawing.Point(490, 12);
            this.check_AdminOnly.Name = "check_AdminOnly";
            this.check_AdminOnly.Size = new System.Drawing.Size(79, 17);
            this.check_AdminOnly.TabIndex = 18;
            this.check_AdminOnly.Text = "Admin Only";
            this.check_AdminOnly.UseVisualStyleBackColor = true;
            this.check_AdminOnly.CheckedChanged += new System.EventHandler(this.check_AdminOnly_CheckedChanged);

            this.bt_SaveConfig.Location = new System.Drawing.Point(37, 403);
            this.bt_SaveConfig.Name = "bt_SaveConfig";
            this.bt_SaveConfig.Size = new System.Drawing.Size(130, 23);
            this.bt_SaveConfig.TabIndex = 19;
            this.bt_SaveConfig.Text = "Save Config";
            this.bt_SaveConfig.UseVisualStyleBackColor = true;
            this.bt_SaveConfig.Click += new System.EventHandler(this.bt_SaveConfig_Click);

            this.bt_Empty.Location = new System.Drawing.Point(267, 403);
            this.bt_Empty.Name = "bt_Empty";
            this.bt_Empty.Size = new System.Drawing.Size(113, 23);
            this.bt_Empty.TabIndex = 20;
            this.bt_Empty.Text = "Reset";
            this.bt_Empty.UseVisualStyleBackColor = true;
            this.bt_Empty.Click += new System.EventHandler(this.bt_Empty_Click);

            this.bt_Cancel.Location = new System.Drawing.Point(490, 403);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(126, 23);
            this.bt_Cancel.TabIndex = 21;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);

            this.lv_ShowInfo.CheckBoxes = true;
            this.lv_ShowInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lv_CheckBox,
            this.lv_Permission,
            this.lv_PerInfo,
            this.lv_levelPermission});
            this.lv_ShowInfo.FullRowSelect = true;
            this.lv_ShowInfo.GridLines = true;
            this.lv_ShowInfo.Location = new System.Drawing.Point(25, 195);
            this.lv_ShowInfo.Name = "lv_ShowInfo";
            this.lv_ShowInfo.Size = new System.Drawing.Size(604, 202);
            this.lv_ShowInfo.TabIndex = 22;
            this.lv_ShowInfo.UseCompatibleStateImageBehavior = false;
            this.lv_ShowInfo.View = System.Windows.Forms.View.Details;
            this.lv_ShowInfo.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lv_ShowInfo_ItemChecked);
            this.lv_ShowInfo.Click += new System.EventHandler(this.lv_ShowInfo_Click);

            this.lv_CheckBox.Text = "Check";
            this.lv_CheckBox.Width = 47;

            this.lv_Permission.DisplayIndex = 2;
            this.lv_Permission.Text = "Permission";
            this.lv_Permission.Width = 134;

            this.lv_PerInfo.DisplayIndex = 3;
            this.lv_PerInfo.Text = "PermissionInfo";
            this.lv_PerInfo.Width = 1200;

            this.lv_levelPermission.DisplayIndex = 1;
            this.lv_levelPermission.Text = "LevelPermission";
            this.lv_levelPermission.Width = 106;

            this.lab_SiteTag.AutoSize = true;
            this.lab_SiteTag.Location = new System.Drawing.Point(275, 47);
            this.lab_SiteTag.Name = "lab_SiteTag";
            this.lab_SiteTag.Size = new System.Drawing.Size(0, 13);
            this.lab_SiteTag.TabIndex = 23;

            this.lab_WebTag.AutoSize = true;
            this.lab_WebTag.Location = new System.Drawing.Point(275, 87);
            this.lab_WebTag.Name = "lab_WebTag";
            this.lab_WebTag.Size = new System.Drawing.Size(0, 13);
            this.lab_WebTag.TabIndex = 24;

            this.lab_ListTag.AutoSize = true;
            this.lab_ListTag.Location = new System.Drawing.Point(277, 128);
            this.lab_ListTag.Name = "lab_ListTag";
            this.lab_ListTag.Size = new System.Drawing.Size(0, 13);
            this.lab_ListTag.TabIndex = 25;

            this.lab_FolderTag.AutoSize = true;
            this.lab_FolderTag.Location = new System.Drawing.Point(275, 171);
            this.lab_FolderTag.Name = "lab_FolderTag";
            this.lab_FolderTag.Size = new System.Drawing.Size(0, 13);
            this.lab_FolderTag.TabIndex = 26;

            this.lab_ItemTag.AutoSize = true;
            this.lab_ItemTag.Location = new System.Drawing.Point(620, 47);
            this.lab_ItemTag.Name = "lab_ItemTag";
            this.lab_ItemTag.Size = new System.Drawing.Size(0, 13);
            this.lab_ItemTag.TabIndex = 27;
            this.lab_ItemTag.Visible = false;

            this.lab_DocTag.AutoSize = true;
            this.lab_DocTag.Location = new System.Drawing.Point(620, 87);
            this.lab_DocTag.Name = "lab_DocTag";
            this.lab_DocTag.Size = new System.Drawing.Size(0, 13);
            this.lab_DocTag.TabIndex = 28;

            this.lab_VersionTag.AutoSize = true;
            this.lab_VersionTag.Location = new System.Drawing.Point(620, 130);
            this.lab_VersionTag.Name = "lab_VersionTag";
            this.lab_VersionTag.Size = new System.Drawing.Size(0, 13);
            this.lab_VersionTag.TabIndex = 29;

            this.lb_SiteIcon.AutoSize = true;
            this.lb_SiteIcon.Image = ((System.Drawing.Image)(resources.GetObject("lb_SiteIcon.Image")));
            this.lb_SiteIcon.Location = new System.Drawing.Point(275, 47);
            this.lb_SiteIcon.Name = "lb_SiteIcon";
            this.lb_SiteIcon.Size = new System.Drawing.Size(25, 13);
            this.lb_SiteIcon.TabIndex = 30;
            this.lb_SiteIcon.Text = "      ";

            this.lb_WebIcon.AutoSize = true;
            this.lb_WebIcon.Image = ((System.Drawing.Image)(resources.GetObject("lb_WebIcon.Image")));
            this.lb_WebIcon.Location = new System.Drawing.Point(275, 87);
            this.lb_WebIcon.Name = "lb_WebIcon";
            this.lb_WebIcon.Size = new System.Drawing.Size(25, 13);
            this.lb_WebIcon.TabIndex = 31;
            this.lb_WebIcon.Text = "      ";

            this.lb_ListIcon.AutoSize = true;
            this.lb_ListIcon.Image = ((System.Drawing.Image)(resources.GetObject("lb_ListIcon.Image")));
            this.lb_ListIcon.Location = new System.Drawing.Point(275, 127);
            this.lb_ListIcon.Name = "lb_ListIcon";
            this.lb_ListIcon.Size = new System.Drawing.Size(25, 13);
            this.lb_ListIcon.TabIndex = 32;
            this.lb_ListIcon.Text = "      ";

            this.lb_FolderIcon.AutoSize = true;
            this.lb_FolderIcon.Image = ((System.Drawing.Image)(resources.GetObject("lb_FolderIcon.Image")));
            this.lb_FolderIcon.Location = new System.Drawing.Point(275, 171);
            this.lb_FolderIcon.Name = "lb_FolderIcon";
            this.lb_FolderIcon.Size = new System.Drawing.Size(25, 13);
            this.lb_FolderIcon.TabIndex = 33;
            this.lb_FolderIcon.Text = "      ";

            this.lb_ItemIcon.AutoSize = true;
            this.lb_ItemIcon.Image = ((System.Drawing.Image)(resources.GetObject("lb_ItemIcon.Image")));
            this.lb_ItemIcon.Location = new System.Drawing.Point(608, 47);
            this.lb_ItemIcon.Name = "lb_ItemIcon";
            this.lb_ItemIcon.Size = new System.Drawing.Size(25, 13);
            this.lb_ItemIcon.TabIndex = 34;
            this.lb_ItemIcon.Text = "      ";

            this.lb_DocIcon.AutoSize = true;
            this.lb_DocIcon.Image = ((System.Drawing.Image)(resources.GetObject("lb_DocIcon.Image")));
            this.lb_DocIcon.Location = new System.Drawing.Point(608, 87);
            this.lb_DocIcon.Name = "lb_DocIcon";
            this.lb_DocIcon.Size = new System.Drawing.Size(25, 13);
            this.lb_DocIcon.TabIndex = 35;
            this.lb_DocIcon.Text = "      ";

            this.lb_VersionIcon.AutoSize = true;
            this.lb_VersionIcon.Image = ((System.Drawing.Image)(resources.GetObject("lb_VersionIcon.Image")));
            this.lb_VersionIcon.Location = new System.Drawing.Point(608, 132);
            this.lb_VersionIcon.Name = "lb_VersionIcon";
            this.lb_VersionIcon.Size = new System.Drawing.Size(25, 13);
            this.lb_VersionIcon.TabIndex = 36;
            this.lb_VersionIcon.Text = "      ";

            this.lb_MarkPermission.AutoSize = true;
            this.lb_MarkPermission.ForeColor = System.Drawing.Color.Red;
            this.lb_MarkPermission.Location = new System.Drawing.Point(149, 13);
            this.lb_MarkPermission.Name = "lb_MarkPermission";
            this.lb_MarkPermission.Size = new System.Drawing.Size(128, 13);
            this.lb_MarkPermission.TabIndex = 37;
            this.lb_MarkPermission.Text = "(Archive Data Permission)";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 444);
            this.Controls.Add(this.lb_MarkPermission);
            this.Controls.Add(this.lb_VersionIcon);
            this.Controls.Add(this.lb_DocIcon);
            this.Controls.Add(this.lb_ItemIcon);
            this.Controls.Add(this.lb_FolderIcon);
            this.Controls.Add(this.lb_ListIcon);
            this.Controls.Add(this.lb_WebIcon);
            this.Controls.Add(this.lb_SiteIcon);
            this.Controls.Add(this.lab_VersionTag);
            this.Controls.Add(this.lab_DocTag);
            this.Controls.Add(this.lab_ItemTag);
            this.Controls.Add(this.lab_FolderTag);
            this.Controls.Add(this.lab_ListTag);
            this.Controls.Add(this.lab_WebTag);
            this.Controls.Add(this.lab_SiteTag);
            this.Controls.Add(this.lv_ShowInfo);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_Empty);
            this.Controls.Add(this.bt_SaveConfig);
            this.Controls.Add(this.check_AdminOnly);
            this.Controls.Add(this.check_SysFolder);
            this.Controls.Add(this.check_CurrentPer);
            this.Controls.Add(this.cb_VerPermission);
            this.Controls.Add(this.cb_DocPermission);
            this.Controls.Add(this.cb_FolderPermission);
            this.Controls.Add(this.cb_ListPermission);
            this.Controls.Add(this.cb_WebPermission);
            this.Controls.Add(this.cb_ItemPermission);
            this.Controls.Add(this.lab_version);
            this.Controls.Add(this.lab_doc);
            this.Controls.Add(this.lab_item);
            this.Controls.Add(this.lab_folder);
            this.Controls.Add(this.lab_list);
            this.Controls.Add(this.lab_web);
            this.Controls.Add(this.lab_site);
            this.Controls.Add(this.cb_SitePermission);
            this.MaximizeBox = false;
            this.Name = "PermissionConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Permission Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Permissions Descriptions
        /// <summary>
        /// Permission flags whose public fields feed the list view rows: the name fills the
        /// Permission column, the Description attribute the PermissionInfo column, and the value,
        /// as a decimal string, the key stored in the lists and the file. Field order decides the
        /// heading each row gets, so the members run as the list, site and personal groups in that
        /// order.
        /// </summary>
        [Flags]
        enum BasePermissions : ulong
        {
            /// <summary>
            /// Create and delete lists, add or remove columns in a list, and add or remove public views of a list.
            /// </summary>
            [Description("Create and delete lists, add or remove columns in a list, and add or remove public views of a list.")]
            ManageLists = 0x00000800UL,
            /// <summary>
            /// Discard or check in a document which is checked out to another user.
            /// </summary>
            [Description("Discard or check in a document which is checked out to another user.")]
            CancelCheckout = 0x00000100UL,
            /// <summary>
            /// Add items to lists, add documents to document libraries, and add Web discussion comments.
            /// </summary>
            [Description("Add items to lists, add documents to document libraries, and add Web discussion comments.")]
            AddListItems = 0x00000002UL,
            /// <summary>
            /// Edit items in lists, edit documents in document libraries, edit Web discussion comments in documents, and customize Web Part Pages in document libraries.
            /// </summary>
            [Description("Edit items in lists, edit documents in document libraries, edit Web discussion comments in documents, and customize Web Part Pages in document libraries.")]
            EditListItems = 0x00000004UL,
           
            /// <summary>
            /// Delete items from a list, documents from a document library, and Web discussion comments in documents.
            /// </summary>
            [Description("Delete items from a list, documents from a document library, and Web discussion comments in documents.")]
            DeleteListItems = 0x00000008UL,
            /// <summary>
            /// View items in lists, documents in document libraries, and view Web discussion comments.
            /// </summary>
            [Description("View items in lists, documents in document libraries, and view Web discussion comments.")]
            ViewListItems = 0x00000001UL,
            /// <summary>
            /// Approve a minor version of a list item or document.
            /// </summary>
            [Description("Approve a minor version of a list item or document.")]
            ApproveItems = 0x00000010UL,
            /// <summary>
            /// View the source of documents with server-side file handlers.
            /// </summary>
            [Description("View the source of documents with server-side file handlers.")]
            OpenItems = 0x00000020UL,
            /// <summary>
            /// View past versions of a list item or document.
            /// </summary>
            [Description("View past versions of a list item or document.")]
            ViewVersions = 0x00000040UL,
            /// <summary>
            /// Delete past versions of a list item or document.
            /// </summary>
            [Description("Delete past versions of a list item or document.")]
            DeleteVersions = 0x00000080UL,
            /// <summary>
            /// Create e-mail alerts.
            /// </summary>
            [Description("Create e-mail alerts.")]
            CreateAlerts = 0x8000000000UL,
            /// <summary>
            /// View forms, views, and application pages. Enumerate lists.
            /// </summary>
            [Description("View forms, views, and application pages. Enumerate lists.")]
            ViewFormPages = 0x00001000UL,
            /// <summary>
            /// Create and change permission levels on the Web site and assign permissions to users and groups.
            /// </summary>
            [Description("Create and change permission levels on the Web site and assign permissions to users and groups.")]
            ManagePermissions = 0x02000000UL,
            /// <summary>
            /// View reports on Web site usage.
            /// </summary>
            [Description("View reports on Web site usage.")]
            ViewUsageData = 0x00200000UL,
            /// <summary>
            /// Create subsites such as team sites, Meeting Workspace sites, and Document Workspace sites. Activate, deactivate, or edit properties of site collection-scoped Features.
            /// Note   Through the user interface, to browse to the Site Collection Features page and activate or deactivate site collection-scoped Features, you must be the site collection administrator.
            /// </summary>
            [Description("Create subsites such as team sites, Meeting Workspace sites, and Document Workspace sites. Activate, deactivate, or edit properties of site collection-scoped Features. Note   Through the user interface, to browse to the Site Collection Features page and activate or deactivate site collection-scoped Features, you must be the site collection administrator.")]
            ManageSubwebs = 0x00800000UL,
            /// <summary>
            /// Grants the ability to perform all administration tasks for the Web site as well as manage content.
            /// </summary>
            [Description("Grants the ability to perform all administration tasks for the Web site as well as manage content.")]
            ManageWeb = 0x40000000UL,
            /// <summary>
            /// Add, change, or delete HTML pages or Web Part Pages, and edit the Web site using a Windows SharePoint Services-compatible editor.
            /// </summary>
            [Description("Add, change, or delete HTML pages or Web Part Pages, and edit the Web site using a Windows SharePoint Services-compatible editor.")]
            AddAndCustomizePages = 0x00040000UL,
            /// <summary>
            /// Apply a theme or borders to the entire Web site.
            /// </summary>
            [Description("Apply a theme or borders to the entire Web site.")]
            ApplyThemeAndBorder = 0x00080000UL,
            /// <summary>
            /// Apply a style sheet (.CSS file) to the Web site.
            /// </summary>
            [Description("Apply a style sheet (.CSS file) to the Web site.")]
            ApplyStyleSheets = 0x00100000UL,
            /// <summary>
            /// Create a group of users that can be used anywhere within the site collection.
            /// </summary>
            [Description("Create a group of users that can be used anywhere within the site collection.")]
            CreateGroups = 0x01000000UL,
            /// <summary>
            /// Enumerate files and folders in a Web site using Microsoft SharePoint Designer and Web DAV interfaces.
            /// </summary>
            [Description("Enumerate files and folders in a Web site using Microsoft SharePoint Designer and Web DAV interfaces.")]
            BrowseDirectories = 0x04000000UL,
            /// <summary>
            /// Create a Web site using Self-Service Site Creation.
            /// </summary>
            [Description("Create a Web site using Self-Service Site Creation.")]
            CreateSSCSite = 0x00400000UL,
            /// <summary>
            /// View pages in a Web site.
            /// </summary>
            [Description("View pages in a Web site.")]
            ViewPages = 0x00020000UL,
            /// <summary>
            /// Enumerate permissions on the Web site, list, folder, document, or list item.
            /// </summary>
            [Description("Enumerate permissions on the Web site, list, folder, document, or list item.")]
            EnumeratePermissions = 0x4000000000000000UL,
            /// <summary>
            /// View information about users of the Web site.
            /// </summary>
            [Description("View information about users of the Web site.")]
            BrowseUserInfo = 0x08000000UL,
            /// <summary>
            /// Manage alerts for all users of the Web site.
            /// </summary>
            [Description("Manage alerts for all users of the Web site.")]
            ManageAlerts = 0x4000000000UL,
            /// <summary>
            /// Use SOAP, Web DAV, or Microsoft SharePoint Designer interfaces to access the Web site.
            /// </summary>
            [Description("Use SOAP, Web DAV, or Microsoft SharePoint Designer interfaces to access the Web site.")]
            UseRemoteAPIs = 0x2000000000UL,
            /// <summary>
            ///  Use features which launch client applications. Without this permission, users will have to work on documents locally and upload their changes.
            /// </summary>
            [Description(" Use features which launch client applications. Without this permission, users will have to work on documents locally and upload their changes.")]
            UseClientIntegration = 0x1000000000UL,
            /// <summary>
            /// Allows users to open a Web site, list, or folder in order to access items inside that container.
            /// </summary>
            [Description("Allows users to open a Web site, list, or folder in order to access items inside that container.")]
            Open = 0x00010000UL,
            /// <summary>
            /// Allows a user to change his or her own user information, such as adding a picture.
            /// </summary>
            [Description("Allows a user to change his or her own user information, such as adding a picture.")]
            EditMyUserInfo = 0x10000000000UL,
            /// <summary>
            /// Has no permissions on the Web site. Not available through the user interface.
            /// </summary>
            [Description("Has no permissions on the Web site. Not available through the user interface.")]
            EmptyMask = 0x00000000UL,
            /// <summary>
            /// Has all permissions on the Web site. Not available through the user interface.
            /// </summary>
            [Description("Has all permissions on the Web site. Not available through the user interface.")]
            FullMask = 0x7FFFFFFFFFFFFFFFUL,
            /// <summary>
            /// Create, change, and delete personal views of lists.
            /// </summary>
            [Description("Create, change, and delete personal views of lists.")]
            ManagePersonalViews = 0x00000200UL,
            /// <summary>
            /// Add or remove personal Web Parts on a Web Part Page.
            /// </summary>
            [Description("Add or remove personal Web Parts on a Web Part Page.")]
            AddDelPrivateWebParts = 0x10000000UL,
            /// <summary>
            /// Update Web Parts to display personalized information.
            /// </summary>
            [Description("Update Web Parts to display personalized information.")]
            UpdatePersonalWebParts = 0x20000000UL,
        }
        #endregion
    }
}
