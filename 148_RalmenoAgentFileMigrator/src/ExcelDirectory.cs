/*
 * Declares the state of an Excel-backed source: a source URL, a database reader, an Excel utility
 * object, a file name, an initialization flag and a string dictionary, plus two static hashtables.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Ralmeno.Common;
using DocAveFileMigratorCommon;
using DataTable = System.Data.DataTable;
using Microsoft.SharePoint.Administration;
using System.Web;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 108545 $")]
    public class ExcelDirectory
    {
        #region private field

        private string sourceURL;

        private DbDataReader WrkReader;
        private static EvtaBex mLog;
        private FileMigratorCommon.ExcelUtility mExcel = null;
        private string FILENAME = "";
        private bool correctInitial = false;
        private Dictionary<string, string> mDictionary = null;
        /// <summary>
        /// Static, so both tables are shared by every instance and stay null until something
        /// assigns them.
        /// </summary>
        private static Hashtable mPropertyMappingTable;
        private static Hashtable mGetPropertyMappingTable;
        #endregion

    }
}
