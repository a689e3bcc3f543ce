/*
 * Holds the state for one mapping run: a report file writer, a SQL Server connection and command,
 * and the SharePoint site, web and list being worked on.
 */
using System.Collections;
using System.IO;

using System.Data.SqlClient;
using System.Data.OleDb;

using Microsoft.Win32;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;

namespace eRoomMappingTool
{
    class MappingWorker
    {
        private string mFilePath;
        private string mReportFile;
        private StreamWriter mWriter;

        private SqlConnection mConnection;
        private SqlCommand mCommand;

        /// <summary>
        /// These start null until a site, web and list are opened.
        /// </summary>
        private SPSite mSite = null;
        private SPWeb mWeb = null;
        private SPList mList = null; 

        private Hashtable mFieldHt;
    }
}
