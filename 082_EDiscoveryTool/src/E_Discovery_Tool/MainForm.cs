/*
 * Windows Forms front end that lets a user pick a SharePoint web application, site collection and
 * site, lists that site's columns beside their crawled and managed search properties, and writes
 * chosen column-to-property mappings into an XML map file. Startup first works out file paths from
 * the registry and picks a resource language from Env.cfg. Only then are the controls built and
 * the web applications loaded through MapWorker. Each combo box selection loads the next level,
 * and choosing a site fills three row-aligned CooperateListView lists whose selection and
 * scrolling are mirrored. The status label text doubles as a state flag that several handlers
 * check before acting. Create Map parses the selected rows back into names, creates missing
 * managed properties through ManageProperty, and merges the result into the map file per SSP.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.Win32;

using System.Xml;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Resources;

using eDiscovery_Tool;

namespace E_Discovery_Tool
{
    /// <summary>
    /// Holds one in-memory SSP element between Create Map clicks; CreatePropertyMap fills it and it
    /// is emptied after each click, so mappings never carry over from one click to the next.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Handlers compare statusLabel.Text against these strings to tell whether a load is
        /// running or nothing is selected yet, so the label must only ever be set to one of them.
        /// </summary>
        private const string STATUS_STARTED = "Status: Started.";
        private const string STATUS_LOADING = "Status: Loading...";
        private const string STATUS_PROCESSING = "Status: Processing...";
        private const string STATUS_COMPLETE = "Status: Completed.";
        private const string PROPERTY_MAP_FILE = "PropertyMap.xml";
        /// <summary>
        /// STATUS_BLANK is shown once the web applications are listed and stays until one is
        /// chosen; Create Map treats it as "no web application selected" and the site handler
        /// ignores selections while it is shown.
        /// </summary>
        private const string STATUS_BLANK = "Status:Blank";
        /// <summary>
        /// Static, so every MainForm instance shares it; BeforeCreatePropertyMap sets it and
        /// createMapBtn_Click clears it together with emptyColumnNameStr.
        /// </summary>
        private static bool hasEmptyColumnName = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// The three lists hold one row per site column in the same order, each prefixed "(n) "
        /// with n counting from 1, so index n-1 in any list belongs to the same column; a row that
        /// is only "(n)" means that list has no value for the column.
        /// </summary>
        private CooperateListView managePropertyListBox;
        private CooperateListView crawlPropertyListBox;
        private CooperateListView siteColumnListBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox siteComboBox;
        private System.Windows.Forms.ComboBox siteCollectionComboBox;
        private System.Windows.Forms.ComboBox webAppComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button createMapBtn;
        private System.Windows.Forms.Label managePropertyLabel;
        private System.Windows.Forms.Label crawlPropertyLabel;
        private System.Windows.Forms.Label siteColumnLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox overwriteCheckBox;
        private System.Windows.Forms.CheckBox mergeMapCheckBox;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.CheckBox ShowAllColumnsCheckBox;

        /// <summary>
        /// Set by webAppComboBox_SelectedIndexChanged and passed to every ManageProperty call, so a
        /// web application must be chosen before those calls run.
        /// </summary>
        private SPWebApplication mWebApp;
        /// <summary>
        /// True when Show All Columns is checked; the site handler then lists every site column
        /// instead of only those for which ManageProperty reports isFull.
        /// </summary>
        private bool isNotShowAllColumns;
        /// <summary>
        /// mXmlDocument owns mXmlElement, the SSP element that collects Mapping children for the
        /// current click; when the map file does not exist yet, the document also receives the
        /// PropertyMapping root before saving.
        /// </summary>
        private XmlDocument mXmlDocument;
        private XmlElement mXmlElement;
        /// <summary>
        /// Used by the two column-listing methods, which look up localized column titles through
        /// manager with this culture; manager is assigned in InitResourceManager during
        /// construction.
        /// </summary>
        public static CultureInfo culture;
        public static ResourceManager manager;

        /// <summary>
        /// Supplies the web applications, site collections, sites, site columns and SSP name that
        /// the combo boxes and lists show.
        /// </summary>
        private MapWorker mWorker = new MapWorker();

        //to stote the SSP name which selected in the 'Manage Property Page' 
        private string mSSPName = string.Empty;
        //to store the web application selected at the last time
        private string mWebAppName = string.Empty;
        //to store the site collection url selected at the last time
        private string mSiteUrl = string.Empty;
        //to store  the web url selected at the last time
        private string mWebUrl = string.Empty;
        //to store the map file path
        private string mPropertyMapFile = string.Empty;
        //Env.cfg
        private string mEnvFile = string.Empty;
        //to store a special flag to observe whether or not use the special way in the condition of mapping Created by and Modified by.
        private string emptyColumnNameStr = string.Empty;

        private delegate void LoadSiteCollectionsDelegate(string webAppName);

        /// <summary>
        /// Order matters: the registry lookup sets mEnvFile, which InitResourceManager reads to
        /// choose the resource language, and the controls must exist before the list views are
        /// wired and LoadWebApp fills the web application combo box.
        /// </summary>
        public MainForm()
        {
            InitialForGetRootDirectory();

            InitResourceManager();

            InitializeComponent();

            //Set for the surpporting for the control sychronization
            siteColumnListBox.VerScrollBarVisible = false;
            // The site column and crawl property lists hide their vertical scroll bars, leaving
            // the managed property list's bar to drive scrolling; the handlers below copy each
            // list's scroll offset and selection onto the other two.
            siteColumnListBox.InvokeAllEvent = true;
            siteColumnListBox.ScrollChanged += new System.Windows.Controls.ScrollChangedEventHandler(siteColumnListBox_ScrollChanged);
            siteColumnListBox.SelectionChanged += new CooperateListView.SelectionChangedDelegate(siteColumnListBox_SelectionChanged);

            crawlPropertyListBox.VerScrollBarVisible = false;
            crawlPropertyListBox.CanSelected = true;
            crawlPropertyListBox.InvokeScrollChanged = true;
            crawlPropertyListBox.InvokeSelectionChanged = true;
            crawlPropertyListBox.ScrollChanged += new System.Windows.Controls.ScrollChangedEventHandler(crawlPropertyListBox_ScrollChanged);
            crawlPropertyListBox.SelectionChanged += new CooperateListView.SelectionChangedDelegate(crawlPropertyListBox_SelectionChanged);

            managePropertyListBox.VerScrollBarVisible = true;
            managePropertyListBox.CanSelected = true;
            managePropertyListBox.InvokeScrollChanged = true;
            managePropertyListBox.InvokeSelectionChanged = true;
            managePropertyListBox.ScrollChanged += new System.Windows.Controls.ScrollChangedEventHandler(managePropertyListBox_ScrollChanged);
            managePropertyListBox.SelectionChanged += new CooperateListView.SelectionChangedDelegate(managePropertyListBox_SelectionChanged);

            //Create a XML document to save the xml file
            this.mXmlDocument = new XmlDocument();
            this.mXmlElement = this.mXmlDocument.CreateElement("SSP");

            // This property is static, so it switches off the cross-thread access check for every
            // control, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            LoadWebApp();
        }

        /// <summary>
        /// Releases designer components such as the tooltip before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the site collection and site combo boxes start disabled until
        /// LoadSiteCollections and LoadSites enable them, the Overwrite and Merge Map boxes are
        /// hidden, and all three combo boxes are Sorted, so items appear alphabetically rather than
        /// in the order the worker returns them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.overwriteCheckBox = new System.Windows.Forms.CheckBox();
            this.mergeMapCheckBox = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.createMapBtn = new System.Windows.Forms.Button();
            this.siteComboBox = new System.Windows.Forms.ComboBox();
            this.siteCollectionComboBox = new System.Windows.Forms.ComboBox();
            this.webAppComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ShowAllColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.managePropertyLabel = new System.Windows.Forms.Label();
            this.crawlPropertyLabel = new System.Windows.Forms.Label();
            this.siteColumnLabel = new System.Windows.Forms.Label();
            this.managePropertyListBox = new CooperateListView();
            this.crawlPropertyListBox = new CooperateListView();
            this.siteColumnListBox = new CooperateListView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.statusLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.overwriteCheckBox);
            this.groupBox1.Controls.Add(this.mergeMapCheckBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.createMapBtn);
            this.groupBox1.Controls.Add(this.siteComboBox);
            this.groupBox1.Controls.Add(this.siteCollectionComboBox);
            this.groupBox1.Controls.Add(this.webAppComboBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(1, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(741, 102);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // overwriteCheckBox
            // 
            this.overwriteCheckBox.AutoSize = true;
            this.overwriteCheckBox.Location = new System.Drawing.Point(628, 57);
            this.overwriteCheckBox.Name = "overwriteCheckBox";
            this.overwriteCheckBox.Size = new System.Drawing.Size(71, 17);
            this.overwriteCheckBox.TabIndex = 12;
            this.overwriteCheckBox.Text = "Overwrite";
            this.overwriteCheckBox.UseVisualStyleBackColor = true;
            this.overwriteCheckBox.Visible = false;
            // 
            // mergeMapCheckBox
            // 
            this.mergeMapCheckBox.AutoSize = true;
            this.mergeMapCheckBox.Location = new System.Drawing.Point(627, 38);
            this.mergeMapCheckBox.Name = "mergeMapCheckBox";
            this.mergeMapCheckBox.Size = new System.Drawing.Size(80, 17);
            this.mergeMapCheckBox.TabIndex = 11;
            this.mergeMapCheckBox.Text = "Merge Map";
            this.mergeMapCheckBox.UseVisualStyleBackColor = true;
            this.mergeMapCheckBox.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(524, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "SSP:";
            // 
            // createMapBtn
            // 
            this.createMapBtn.Location = new System.Drawing.Point(527, 41);
            this.createMapBtn.Name = "createMapBtn";
            this.createMapBtn.Size = new System.Drawing.Size(75, 30);
            this.createMapBtn.TabIndex = 8;
            this.createMapBtn.Text = "Create Map";
            this.createMapBtn.UseVisualStyleBackColor = true;
            this.createMapBtn.Click += new System.EventHandler(this.createMapBtn_Click);
            // 
            // siteComboBox
            // 
            this.siteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.siteComboBox.Enabled = false;
            this.siteComboBox.FormattingEnabled = true;
            this.siteComboBox.Location = new System.Drawing.Point(105, 68);
            this.siteComboBox.Name = "siteComboBox";
            this.siteComboBox.Size = new System.Drawing.Size(383, 21);
            this.siteComboBox.Sorted = true;
            this.siteComboBox.TabIndex = 7;
            this.siteComboBox.SelectedIndexChanged += new System.EventHandler(this.siteComboBox_SelectedIndexChanged);
            // 
            // siteCollectionComboBox
            // 
            this.siteCollectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.siteCollectionComboBox.Enabled = false;
            this.siteCollectionComboBox.FormattingEnabled = true;
            this.siteCollectionComboBox.Location = new System.Drawing.Point(105, 39);
            this.siteCollectionComboBox.Name = "siteCollectionComboBox";
            this.siteCollectionComboBox.Size = new System.Drawing.Size(383, 21);
            this.siteCollectionComboBox.Sorted = true;
            this.siteCollectionComboBox.TabIndex = 6;
            this.siteCollectionComboBox.SelectedIndexChanged += new System.EventHandler(this.siteCollectionComboBox_SelectedIndexChanged);
            // 
            // webAppComboBox
            // 
            this.webAppComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.webAppComboBox.FormattingEnabled = true;
            this.webAppComboBox.Location = new System.Drawing.Point(105, 10);
            this.webAppComboBox.Name = "webAppComboBox";
            this.webAppComboBox.Size = new System.Drawing.Size(383, 21);
            this.webAppComboBox.Sorted = true;
            this.webAppComboBox.TabIndex = 5;
            this.webAppComboBox.SelectedIndexChanged += new System.EventHandler(this.webAppComboBox_SelectedIndexChanged);
            this.webAppComboBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.webAppComboBox_MouseMove);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Site:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Site Collection:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Web Application:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ShowAllColumnsCheckBox);
            this.groupBox2.Controls.Add(this.managePropertyLabel);
            this.groupBox2.Controls.Add(this.crawlPropertyLabel);
            this.groupBox2.Controls.Add(this.siteColumnLabel);
            this.groupBox2.Controls.Add(this.managePropertyListBox);
            this.groupBox2.Controls.Add(this.crawlPropertyListBox);
            this.groupBox2.Controls.Add(this.siteColumnListBox);
            this.groupBox2.Location = new System.Drawing.Point(1, 103);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(741, 337);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // ShowAllColumnsCheckBox
            // 
            this.ShowAllColumnsCheckBox.AutoSize = true;
            this.ShowAllColumnsCheckBox.Location = new System.Drawing.Point(105, 10);
            this.ShowAllColumnsCheckBox.Name = "ShowAllColumnsCheckBox";
            this.ShowAllColumnsCheckBox.Size = new System.Drawing.Size(110, 17);
            this.ShowAllColumnsCheckBox.TabIndex = 6;
            this.ShowAllColumnsCheckBox.Text = "Show All Columns";
            this.ShowAllColumnsCheckBox.UseVisualStyleBackColor = true;
            this.ShowAllColumnsCheckBox.CheckedChanged += new System.EventHandler(this.ShowAllColumnsCheckBox_CheckedChanged);
            // 
            // managePropertyLabel
            // 
            this.managePropertyLabel.AutoSize = true;
            this.managePropertyLabel.Location = new System.Drawing.Point(499, 11);
            this.managePropertyLabel.Name = "managePropertyLabel";
            this.managePropertyLabel.Size = new System.Drawing.Size(94, 13);
            this.managePropertyLabel.TabIndex = 5;
            this.managePropertyLabel.Text = "Managed Property";
            // 
            // crawlPropertyLabel
            // 
            this.crawlPropertyLabel.AutoSize = true;
            this.crawlPropertyLabel.Location = new System.Drawing.Point(253, 11);
            this.crawlPropertyLabel.Name = "crawlPropertyLabel";
            this.crawlPropertyLabel.Size = new System.Drawing.Size(75, 13);
            this.crawlPropertyLabel.TabIndex = 4;
            this.crawlPropertyLabel.Text = "Crawl Property";
            // 
            // siteColumnLabel
            // 
            this.siteColumnLabel.AutoSize = true;
            this.siteColumnLabel.Location = new System.Drawing.Point(9, 11);
            this.siteColumnLabel.Name = "siteColumnLabel";
            this.siteColumnLabel.Size = new System.Drawing.Size(63, 13);
            this.siteColumnLabel.TabIndex = 3;
            this.siteColumnLabel.Text = "Site Column";
            // 
            // managePropertyListBox
            // 
            this.managePropertyListBox.Location = new System.Drawing.Point(499, 27);
            this.managePropertyListBox.Name = "managePropertyListBox";
            this.managePropertyListBox.Size = new System.Drawing.Size(232, 303);
            this.managePropertyListBox.TabIndex = 2;
            // 
            // crawlPropertyListBox
            // 
            this.crawlPropertyListBox.Location = new System.Drawing.Point(256, 27);
            this.crawlPropertyListBox.Name = "crawlPropertyListBox";
            this.crawlPropertyListBox.Size = new System.Drawing.Size(232, 303);
            this.crawlPropertyListBox.TabIndex = 1;
            // 
            // siteColumnListBox
            // 
            this.siteColumnListBox.Location = new System.Drawing.Point(10, 27);
            this.siteColumnListBox.Name = "siteColumnListBox";
            this.siteColumnListBox.Size = new System.Drawing.Size(236, 303);
            this.siteColumnListBox.TabIndex = 0;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(11, 444);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(40, 13);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "Status:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 465);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "eDiscovery Tool";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Mirrors a selection change at a row index onto the other two lists; because
        /// CreatePropertyMap reads only siteColumnListBox.SelectedItems, a row picked here still
        /// takes part in the map.
        /// </summary>
        private void managePropertyListBox_SelectionChanged(object sender, int selectedIndex, bool select)
        {
            siteColumnListBox.SelectByIndex(selectedIndex, select);
            crawlPropertyListBox.SelectByIndex(selectedIndex, select);
        }

        /// <summary>
        /// Same mirroring, started from the crawl property list.
        /// </summary>
        private void crawlPropertyListBox_SelectionChanged(object sender, int selectedIndex, bool select)
        {
            siteColumnListBox.SelectByIndex(selectedIndex, select);
            managePropertyListBox.SelectByIndex(selectedIndex, select);
        }

        /// <summary>
        /// Same mirroring, started from the site column list.
        /// </summary>
        private void siteColumnListBox_SelectionChanged(object sender, int selectedIndex, bool select)
        {
            crawlPropertyListBox.SelectByIndex(selectedIndex, select);
            managePropertyListBox.SelectByIndex(selectedIndex, select);
        }

        /// <summary>
        /// Copies this list's vertical and horizontal offsets to the other two lists so their rows
        /// stay level with it.
        /// </summary>
        private void managePropertyListBox_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            siteColumnListBox.ScrollTo(e.VerticalOffset, e.HorizontalOffset);
            crawlPropertyListBox.ScrollTo(e.VerticalOffset, e.HorizontalOffset);
        }

        /// <summary>
        /// Same scroll mirroring, started from the crawl property list.
        /// </summary>
        private void crawlPropertyListBox_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            siteColumnListBox.ScrollTo(e.VerticalOffset, e.HorizontalOffset);
            managePropertyListBox.ScrollTo(e.VerticalOffset, e.HorizontalOffset);
        }

        /// <summary>
        /// Same scroll mirroring, started from the site column list.
        /// </summary>
        private void siteColumnListBox_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            crawlPropertyListBox.ScrollTo(e.VerticalOffset, e.HorizontalOffset);
            managePropertyListBox.ScrollTo(e.VerticalOffset, e.HorizontalOffset);
        }

        /// <summary>
        /// To make the program can be set up at a location we desired,
        /// we should get the root directory of the DocAve main directory.
        /// We get it from the registry key in this way.
        /// </summary>
        private void InitialForGetRootDirectory()
        {
            try
            {
                // A missing key or ImagePath value leaves regKey or regPath null, and the
                // resulting exception drops into the catch fallback.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\DocAve Communication Service", false);
                string regPath = (string)regKey.GetValue("ImagePath");
                // Walks back two backslashes: for "C:\A\bin\svc.exe" the last one is at 8,
                // searching back from 7 finds the one at 4, and Substring(0, 4) gives "C:\A", the
                // folder above the executable's folder.
                int regPathLength = regPath.LastIndexOf('\\');

                if (regPathLength > 0)
                {
                    regPathLength--;
                    regPathLength = regPath.LastIndexOf('\\', regPathLength, regPathLength);
                }

                if (regPathLength > 0)
                {
                    mPropertyMapFile = regPath.Substring(0, regPathLength);
                }
                else
                {
                    // A path with fewer than two usable backslashes is treated like a missing key
                    // and goes to the fallback.
                    throw new Exception();
                }

                // An ImagePath wrapped in quotes leaves a leading quote on the prefix; only that
                // one needs removing, since the closing quote was cut off with the file name.
                if (mPropertyMapFile.StartsWith("\""))
                {
                    mPropertyMapFile = mPropertyMapFile.Substring(1);
                }
                // Get the Env.cfg file path.
                mEnvFile = mPropertyMapFile + "\\data\\SP2007\\Env.cfg";
                // Get the property mapping file path.
                mPropertyMapFile += "\\data\\PropertyMap.xml";

            }
            catch
            {
                // The fallback puts PropertyMap.xml in the current directory and does not set
                // mEnvFile.
                mPropertyMapFile = Environment.CurrentDirectory + "\\" + PROPERTY_MAP_FILE;
            }
        }

        /// <summary>
        /// Read Language config saved in env.cfg when startup
        /// </summary>
        private void InitResourceManager()
        {
            #region working code
            // 1033 is the default; a root without sharepointLanguage gets that attribute written
            // back as "1033", and a non-numeric value makes Int32.Parse throw out of the
            // constructor.
            int language = 1033;
            if (File.Exists(mEnvFile))
            {
                XmlDocument document = new XmlDocument();
                // With XmlResolver null, external resources referenced by Env.cfg are not resolved
                // while loading.
                document.XmlResolver = null;
                document.Load(mEnvFile);
                if (document.DocumentElement.HasAttribute("sharepointLanguage"))
                {
                    language = Int32.Parse(document.DocumentElement.Attributes["sharepointLanguage"].Value);
                }
                else
                {
                    //Set default attribute value
                    document.DocumentElement.SetAttribute("sharepointLanguage", "1033");
                    //Save Env.cfg file
                    document.Save(mEnvFile);
                }
            }
            switch (language)
            {
                //English
                case 1033:
                    {
                        manager = new ResourceManager("eDiscovery_Tool.English", Assembly.GetExecutingAssembly());
                        break;
                    }
                //Japanese
                case 1041:
                    {
                        manager = new ResourceManager("eDiscovery_Tool.Japanese", Assembly.GetExecutingAssembly());
                        break;
                    }
                //Other language, set English by default
                default:
                    {
                        manager = new ResourceManager("eDiscovery_Tool.English", Assembly.GetExecutingAssembly());
                        break;
                    }
            }
            #endregion
        }



        /// <summary>
        /// Ends on STATUS_BLANK, which keeps Create Map and the site handler inactive until a web
        /// application is chosen.
        /// </summary>
        private void LoadWebApp()
        {
            webAppComboBox.Items.Clear();

            statusLabel.Text = MainForm.STATUS_LOADING;
            foreach (string webAppTitleUrl in mWorker.LoadWebApps())
            {
                webAppComboBox.Items.Add(webAppTitleUrl);
            }
            statusLabel.Text = MainForm.STATUS_BLANK;
        }

        /// <summary>
        /// Lists the site collections of mWebAppName, so the web application handler must set that
        /// field first; ending on STATUS_COMPLETE re-arms the status-based guards.
        /// </summary>
        private void LoadSiteCollections()
        {
            siteCollectionComboBox.Items.Clear();

            foreach (string siteColTitleUrl in mWorker.LoadSiteCollections(mWebAppName))
            {
                siteCollectionComboBox.Items.Add(siteColTitleUrl);
            }

            siteCollectionComboBox.Enabled = true;

            statusLabel.Text = MainForm.STATUS_COMPLETE;
        }

        /// <summary>
        /// Lists the sites of mSiteUrl; the old list is cleared while the status still reads
        /// STATUS_LOADING, so a selection change raised by clearing is ignored by
        /// siteComboBox_SelectedIndexChanged.
        /// </summary>
        private void LoadSites()
        {
            siteComboBox.Items.Clear();

            foreach (string webTitleUrl in mWorker.LoadSites(mSiteUrl))
            {
                siteComboBox.Items.Add(webTitleUrl);
            }

            siteComboBox.Enabled = true;

            statusLabel.Text = MainForm.STATUS_COMPLETE;
        }

        /// <summary>
        /// Counts of non-blank rows per list, shown in the three labels; CreatePropertyMap raises
        /// managePropertyCount when it creates a managed property.
        /// </summary>
        private int siteColumnCount = 0;
        private int crawlPropertyCount = 0;
        private int managePropertyCount = 0;


        /// <summary>
        /// Lists every site column, numbering rows 1, 2, 3 in load order; a column whose crawled
        /// property is not reported as full still gets a row, with blank "(n)" entries in the crawl
        /// and managed lists, so all three lists keep the same length.
        /// </summary>
        private void GetAllColumnsAndProperties()
        {
            siteColumnListBox.Clear();
            crawlPropertyListBox.Clear();
            managePropertyListBox.Clear();

            siteColumnCount = 0;
            crawlPropertyCount = 0;
            managePropertyCount = 0;

            int serial = 0;
            bool isFull = false;
            List<string> managedProperties = new List<string>();


            foreach (SPField spField in mWorker.LoadSiteColumns(mSiteUrl, mWebUrl).Values)
            {
                serial++;
                string crawledProperty = String.Empty;
                // Columns whose title matches the localized strings line4 and line5 get fixed
                // crawled property names; any other column uses "ows_" plus its internal name,
                // e.g. "Title" gives "ows_Title".
                if (spField.Title.Equals(manager.GetString("line4", MainForm.culture)))
                {
                    crawledProperty = "ows_Created_x0020_By";
                }
                else if (spField.Title.Equals(manager.GetString("line5", MainForm.culture)))
                {
                    crawledProperty = "ows_Modified_x0020_By";
                }
                else
                {
                    crawledProperty = "ows_" + spField.InternalName;
                }

                // isFull is passed by reference and read right after this call to decide whether
                // the crawl row is filled.
                managedProperties = ManageProperty.GetManageProperty(mWebApp, crawledProperty, spField.Type, ref isFull);

                siteColumnListBox.Items.Add("(" + serial + ") " + spField.Title);
                siteColumnCount++;

                if (isFull)
                {
                    // The crawl row carries the type in parentheses, e.g. "(3) ows_Title(Text)";
                    // CreatePropertyMap later reads the type back from the last "(".
                    crawlPropertyListBox.Items.Add("(" + serial + ") " + crawledProperty + "(" + ManageProperty.GetManagePropertyType(spField.Type) + ")");
                    crawlPropertyCount++;
                }
                else
                {
                    crawlPropertyListBox.Items.Add("(" + serial + ")");
                }

                if (managedProperties.Count > 0)
                {
                    StringBuilder managedPropertiesBuilder = new StringBuilder();
                    foreach (string managedProperty in managedProperties)
                    {
                        managedPropertiesBuilder.Append(managedProperty + "; ");
                    }
                    // The names are joined as "A; B; " and then the last semicolon is removed,
                    // giving "A; B " for two names.
                    managedPropertiesBuilder.Remove(managedPropertiesBuilder.Length - 2, 1);

                    managePropertyListBox.Items.Add("(" + serial + ") " + managedPropertiesBuilder.ToString());
                    managePropertyCount++;
                }
                else
                {
                    managePropertyListBox.Items.Add("(" + serial + ")");
                }
            }

            siteColumnLabel.Text = "Site Column (" + siteColumnCount + ")";

            crawlPropertyLabel.Text = "Crawl Property (" + crawlPropertyCount + ")";

            managePropertyLabel.Text = "Managed Property (" + managePropertyCount + ")";

            statusLabel.Text = MainForm.STATUS_COMPLETE;
        }

        /// <summary>
        /// Like GetAllColumnsAndProperties but skips columns ManageProperty does not report as full
        /// and numbers only the kept rows, so serials stay contiguous from 1 and still equal list
        /// index plus one.
        /// </summary>
        private void GetValidColumnsAndProperties()
        {
            siteColumnListBox.Clear();
            crawlPropertyListBox.Clear();
            managePropertyListBox.Clear();

            siteColumnCount = 0;
            crawlPropertyCount = 0;
            managePropertyCount = 0;

            int serial = 0;
            bool isFull = false;
            List<string> managedProperties = new List<string>();


            foreach (SPField spField in mWorker.LoadSiteColumns(mSiteUrl, mWebUrl).Values)
            {
                string crawledProperty = String.Empty;
                if (spField.Title.Equals(manager.GetString("line4", MainForm.culture)))
                {
                    crawledProperty = "ows_Created_x0020_By";
                }
                else if (spField.Title.Equals(manager.GetString("line5", MainForm.culture)))
                {
                    crawledProperty = "ows_Modified_x0020_By";
                }
                else
                {
                    crawledProperty = "ows_" + spField.InternalName;
                }

                managedProperties = ManageProperty.GetManageProperty(mWebApp, crawledProperty, spField.Type, ref isFull);
                if (isFull)
                {
                    serial++;
                    siteColumnListBox.Items.Add("(" + serial + ") " + spField.Title);
                    siteColumnCount++;
                    crawlPropertyListBox.Items.Add("(" + serial + ") " + crawledProperty + "(" + ManageProperty.GetManagePropertyType(spField.Type) + ")");
                    crawlPropertyCount++;
                    if (managedProperties.Count > 0)
                    {
                        StringBuilder managedPropertiesBuilder = new StringBuilder();
                        foreach (string managedProperty in managedProperties)
                        {
                            managedPropertiesBuilder.Append(managedProperty + "; ");
                        }
                        managedPropertiesBuilder.Remove(managedPropertiesBuilder.Length - 2, 1);

                        managePropertyListBox.Items.Add("(" + serial + ") " + managedPropertiesBuilder.ToString());
                        managePropertyCount++;
                    }
                    else
                    {
                        managePropertyListBox.Items.Add("(" + serial + ")");
                    }
                }
            }

            siteColumnLabel.Text = "Site Column (" + siteColumnCount + ")";

            crawlPropertyLabel.Text = "Crawl Property (" + crawlPropertyCount + ")";

            managePropertyLabel.Text = "Managed Property (" + managePropertyCount + ")";

            statusLabel.Text = MainForm.STATUS_COMPLETE;
        }

        /// <summary>
        /// Turns each selected site column row into a Mapping element under mXmlElement, using the
        /// row's serial to find the matching crawl and managed rows at index serial - 1.
        /// </summary>
        private void CreatePropertyMap()
        {
            string siteColumnName = string.Empty;
            string crawledPropertyName = string.Empty;
            string managedPropertyName = string.Empty;

            this.mXmlElement.SetAttribute("name", this.mSSPName);

            foreach (string siteColumn in siteColumnListBox.SelectedItems)
            {
                // For "(12) Title" the serial is the text between "(" and the first ")" (12), and
                // the column name starts two characters after ")", past the space (Title).
                int serial = Int32.Parse(siteColumn.Substring(1, siteColumn.IndexOf(")") - 1));
                siteColumnName = siteColumn.Substring(siteColumn.IndexOf(")") + 2);

                // A blank crawl row means no crawled property, so the column is reported and
                // skipped; createMapBtn_Click already returns before this when any selected column
                // is blank.
                if (crawlPropertyListBox.Items[serial - 1].ToString() == "(" + serial + ")")
                {
                    MessageBox.Show("No matching crawl property for the column \"" + siteColumnName + "\"can be found.", "Prompt");
                    continue;
                }
                crawledPropertyName = crawlPropertyListBox.Items[serial - 1].ToString();
                int index = crawledPropertyName.IndexOf(")");
                crawledPropertyName = crawledPropertyName.Substring(index + 2);

                // With no managed property yet, one is created from the crawled name and its
                // trailing type: in "ows_Title(Text)" the last "(" is at 9, so Substring(10, 15 -
                // 9 - 2) gives "Text"; on success the managed row and label are updated in place.
                if (managePropertyListBox.Items[serial - 1].ToString() == "(" + serial + ")")
                {
                    index = crawledPropertyName.LastIndexOf('(');
                    string type = crawledPropertyName.Substring(index + 1, crawledPropertyName.Length - index - 2);
                    managedPropertyName = ManageProperty.CreateManageProperty(mWebApp, siteColumnName, crawledPropertyName, type);
                    if (!string.IsNullOrEmpty(managedPropertyName))
                    {
                        managePropertyListBox.Items[serial - 1] = "(" + serial + ") " + managedPropertyName;
                        managePropertyCount++;
                        managePropertyLabel.Text = "Managed Property (" + managePropertyCount + ")";
                    }
                }
                else
                {
                    // Otherwise the managed row text after "(n) " is used as the name, including
                    // any "; "-joined list of names.
                    managedPropertyName = managePropertyListBox.Items[serial - 1].ToString();
                    index = managedPropertyName.IndexOf(")");
                    managedPropertyName = managedPropertyName.Substring(index + 2);
                }

                // An empty managed name, as when creation returned nothing, adds no Mapping;
                // crawlPropertyName is written with its "(type)" suffix, and columnType takes that
                // suffix, "(Text)", and strips the parentheses to "Text".
                if (!string.IsNullOrEmpty(managedPropertyName))
                {
                    XmlElement element = mXmlDocument.CreateElement("Mapping");
                    element.SetAttribute("columnName", siteColumnName);
                    element.SetAttribute("crawlPropertyName", crawledPropertyName);
                    element.SetAttribute("managePropertyName", managedPropertyName);
                    if (!string.IsNullOrEmpty(crawledPropertyName) && crawledPropertyName.Contains("("))
                    {
                        // Give the crawl property type (Text/DateTime/Number/YesNo) to mapping xml node.
                        string type = crawledPropertyName.Substring(crawledPropertyName.LastIndexOf('('));
                        type = type.Substring(1, type.Length - 2);
                        element.SetAttribute("columnType", type);
                    }
                    else
                    {
                        element.SetAttribute("columnType", "");
                    }
                    this.mXmlElement.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// Runs before CreatePropertyMap: appends the name of each selected column whose crawl row
        /// is blank to emptyColumnNameStr with a trailing comma and raises hasEmptyColumnName; it
        /// also sets the SSP name attribute on mXmlElement.
        /// </summary>
        private void BeforeCreatePropertyMap()
        {
            string siteColumnName = string.Empty;
            string crawledPropertyName = string.Empty;
            string managedPropertyName = string.Empty;

            this.mXmlElement.SetAttribute("name", this.mSSPName);

            foreach (string siteColumn in siteColumnListBox.SelectedItems)
            {
                //each element in site column list is in XX) site column text format.
                int serial = Int32.Parse(siteColumn.Substring(1, siteColumn.IndexOf(")") - 1));
                siteColumnName = siteColumn.Substring(siteColumn.IndexOf(")") + 2);
                //find those site columns with empty crawled property
                if (crawlPropertyListBox.Items[serial - 1].ToString() == "(" + serial + ")")
                {
                    emptyColumnNameStr = emptyColumnNameStr + siteColumnName + ",";
                    hasEmptyColumnName = true;
                }
            }
        }

        /// <summary>
        /// The selected text is parsed as an absolute URI to look up the web application, so
        /// entries from LoadWebApps must be URLs; the SSP name found here labels every mapping
        /// created afterwards.
        /// </summary>
        private void webAppComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mWebAppName = webAppComboBox.SelectedItem.ToString();

            mWebApp = SPWebApplication.Lookup(new Uri(mWebAppName));

            this.mSSPName = mWorker.LoadSSP(mWebApp);

            label4.Text = "SSP: " + mSSPName;


            statusLabel.Text = MainForm.STATUS_LOADING;

            LoadSiteCollections();
        }

        /// <summary>
        /// Stores the site collection URL that LoadSites and the column lookup use.
        /// </summary>
        private void siteCollectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mSiteUrl = siteCollectionComboBox.SelectedItem.ToString();

            statusLabel.Text = MainForm.STATUS_LOADING;

            LoadSites();
        }

        /// <summary>
        /// Ignores changes while a load or save runs, before a web application is chosen, and when
        /// no site is selected, which also covers calls from ShowAllColumnsCheckBox_CheckedChanged
        /// before any site is picked.
        /// </summary>
        private void siteComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (statusLabel.Text == MainForm.STATUS_LOADING || statusLabel.Text == MainForm.STATUS_PROCESSING || statusLabel.Text == MainForm.STATUS_BLANK)
                return;

            if (siteComboBox.SelectedItem == null)
                return;

            mWebUrl = siteComboBox.SelectedItem.ToString();

            statusLabel.Text = MainForm.STATUS_LOADING;

            // isNotShowAllColumns is true when the box is checked, which selects the full listing.
            if (isNotShowAllColumns)
            {
                GetAllColumnsAndProperties();
            }
            else
            {
                GetValidColumnsAndProperties();
            }
        }

        /// <summary>
        /// Resets the tooltip to the current text on each mouse move, so hovering shows the full
        /// selected entry.
        /// </summary>
        private void webAppComboBox_MouseMove(object sender, MouseEventArgs e)
        {
            //show the tool tip
            this.toolTip1.SetToolTip(webAppComboBox, webAppComboBox.Text.ToString());
        }

        /// <summary>
        /// Runs the whole mapping flow: status guards, adding the created-by and modified-by
        /// properties for the SSP, a selection check, the blank-crawl pre-check, building the
        /// Mapping elements and saving them.
        /// </summary>
        private void createMapBtn_Click(object sender, EventArgs e)
        {
            if (statusLabel.Text == MainForm.STATUS_BLANK)
            {
                MessageBox.Show("Please select a web application.", "Prompt");
                return;
            }
            if (statusLabel.Text == MainForm.STATUS_LOADING || statusLabel.Text == MainForm.STATUS_PROCESSING)
                return;

            // Runs on every click that passes the status guards, even when no column turns out to
            // be selected.
            ManageProperty.AddCreateByAndModifiedBy(this.mSSPName);

            //If user didn't choose site column, give a prompt.
            if (siteColumnListBox.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please select a site column.", "Prompt");
                return;
            }
            mWebUrl = siteComboBox.SelectedItem.ToString();

            statusLabel.Text = MainForm.STATUS_PROCESSING;
            //checking for site column empty problem
            BeforeCreatePropertyMap();
            // Any selected column without a crawled property cancels the whole click: all such
            // names are shown together, the pre-check state is reset for the next click, and
            // nothing is written.
            if (hasEmptyColumnName)
            {
                //remove the last character of emptyColumnNameStr as it is an appended ","
                string str = "";
                if (!string.IsNullOrEmpty(emptyColumnNameStr))
                {
                    str = emptyColumnNameStr.Substring(0, emptyColumnNameStr.Length - 1);
                }
                MessageBox.Show("No matching crawl property for the column \"" + str + "\"can be found.", "Prompt");
                //reset field value
                hasEmptyColumnName = false;
                emptyColumnNameStr = string.Empty;
                statusLabel.Text = MainForm.STATUS_COMPLETE;
                return;
            }

            CreatePropertyMap();

            // Saves only when at least one Mapping was produced.
            if (this.mXmlElement.ChildNodes.Count > 0)
            {
                this.SavePropertyMapToXMLFile(mPropertyMapFile, this.mXmlElement);
            }

            // Clears the SSP element's children and attributes and the document so the next click
            // starts empty; the name attribute is set again on the next click.
            this.mXmlElement.RemoveAll();
            this.mXmlDocument.RemoveAll();

            statusLabel.Text = MainForm.STATUS_COMPLETE;
        }

        /// <summary>
        /// Writes element to path: an existing file is loaded and merged by SSP, otherwise a new
        /// PropertyMapping root is built in mXmlDocument with a copy under it; the message names
        /// mPropertyMapFile, which is the path createMapBtn_Click passes.
        /// </summary>
        private void SavePropertyMapToXMLFile(string path, XmlElement element)
        {
            XmlDocument xmlStoreFile = new XmlDocument();
            xmlStoreFile.XmlResolver = null;
            // The clone is used only in the new-file branch; the merge branch imports from element
            // directly.
            XmlNode node = element.Clone();

            //Judge whether or not the file which save xml format file is saved on this path.
            if (File.Exists(path))
            {
                xmlStoreFile.Load(path);

                xmlStoreFile = MergePropertyMapFile(xmlStoreFile, element);

                xmlStoreFile.Save(path);
                xmlStoreFile.RemoveAll();

                MessageBox.Show("The property mapping file has been saved to \"" + mPropertyMapFile + "\".", "Promopt");
            }
            else
            {
                //if there is not such a file, we should add a parent element
                XmlElement xmlEle = mXmlDocument.CreateElement("PropertyMapping");
                this.mXmlDocument.AppendChild(xmlEle);

                xmlEle.AppendChild(node);

                this.mXmlDocument.Save(path);
                // Emptied right after saving, so the next new-file save starts from an empty
                // document.
                this.mXmlDocument.RemoveAll();

                MessageBox.Show("The property mapping file has been saved to \"" + mPropertyMapFile + "\".", "Prompt");
            }
        }

        /// <summary>
        /// Under each saved SSP element with the same name attribute, each new Mapping is appended
        /// unless a saved child has identical OuterXml; with no such SSP, the whole element is
        /// appended as a new SSP under the root. Example: a saved SSP holding M1, merged with a new
        /// one holding M1 and M2, gains only M2.
        /// </summary>
        private XmlDocument MergePropertyMapFile(XmlDocument document, XmlElement newElement)
        {
            XmlElement root = document.DocumentElement;
            XmlElement TempXmlElement = document.CreateElement("TempMapping");
            bool isRpt = false;
            bool isSameSSP = false;

            foreach (XmlNode oldNode in root.ChildNodes)
            {
                if ((oldNode.Name == "SSP") && (oldNode.Attributes["name"].Value == newElement.Attributes["name"].Value))
                {
                    isSameSSP = true;

                    //here oldNode represents the SSP in saved xml file
                    //newNode represents the SSP in newly created xml file
                    foreach (XmlNode newNode in newElement.ChildNodes)
                    {
                        foreach (XmlNode oldChildNode in oldNode.ChildNodes)
                        {
                            // Duplicates are matched on exact OuterXml, so a mapping that differs
                            // in any attribute, such as columnType, is added alongside the old
                            // one.
                            if (newNode.OuterXml == oldChildNode.OuterXml)
                            {
                                isRpt = true;
                                break;
                            }
                        }
                        if (!isRpt)
                        {
                            //if there is same "Mapping" in two xml file, do not merge these two node.
                            //Actually, in the following operation we could be sure that there are not two "Mapping" nodes existed. Otherwise, the following program will add two node for one "Mapping".
                            TempXmlElement.AppendChild(document.ImportNode(newNode, true));
                        }

                        isRpt = false;
                    }

                    // Appends the gathered mappings only after every new node has been checked, so
                    // the comparison loop sees just the mappings that were already in the file.
                    foreach (XmlNode TempXmlNode in TempXmlElement.ChildNodes)
                    {
                        oldNode.AppendChild(document.ImportNode(TempXmlNode, true));
                    }
                }
            }
            if (!isSameSSP)
            {
                //Handel with the condition: if there is two different SSP property mapping between the xml file and the mXmlElement object, we should insert the mXmlElement as a new sibling element into the xml file.
                //If there are two element with the same SSP property. We need to check Mapping details between those two elements.
                //Insert all different children into the original elemnt, and save the result to file.
                root.AppendChild(document.ImportNode(newElement, true));
            }

            return document;
        }

        /// <summary>
        /// Stores the new mode and reruns the site handler so the lists reload for the current
        /// site; the handler's own guards skip the reload when no site is selected or a load is
        /// running.
        /// </summary>
        private void ShowAllColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            isNotShowAllColumns = ShowAllColumnsCheckBox.Checked;
            siteComboBox_SelectedIndexChanged(sender, e);
        }
    }
}
