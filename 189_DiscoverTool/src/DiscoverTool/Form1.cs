/*
 * Holds the state of a Windows Forms window with a tree view, four report checkboxes and buttons
 * to load the tree and generate a report. It keeps a SQL connection and command as fields, so one
 * connection can be reused across queries. It also keeps four string file-path fields. The two
 * nested classes are plain records for per-item and per-list figures.
 */
namespace DiscoverTool
{
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each Guid key maps to its own list of Guids, so one key can gather any number of ids.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<System.Guid>> mSiteIdWebIds;
        private System.Data.SqlClient.SqlConnection mDBConn;
        private System.Data.SqlClient.SqlCommand mDBCmd;
        private string mSizeInformationFilePath;
        private string mDocumentCountFilePath;
        private string mStructureDetailsFilePath;
        private string mFarmTopologyFilePath;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView spTree;
        private System.Windows.Forms.CheckBox sizeInfomation;
        private System.Windows.Forms.CheckBox structureDetails;
        private System.Windows.Forms.Button generateReport;
        private System.Windows.Forms.Button loadWebTree;
        private System.Windows.Forms.CheckBox documentCount;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox farmTopology;

        /// <summary>
        /// Fields are public and start at their defaults: Guid.Empty, null or 0.
        /// </summary>
        private class ItemInfo
        {
            public System.Guid Id;
            public string itemName;
            public int uiVersion;
            public string uiVersionString;
            public int versionCount;
            public int hasStream;
            public int size;
            public int metaInfoSize;
        }

        private class ListInfo
        {
            public string listTitle;
            public int itemCount;
        }
    }
}
