/*
 * Declares the state of an IFileDataReader that pairs a database reader with metadata column names
 * and types, a temporary metadata file path, a stream reader and a stored file offset.
 */
using System.IO;
using System.Collections;
using System.Data.Common;
using System.Data.SqlClient;
using CommonUtility;
using Ralmeno.Common;
using Ralmeno.Common.Option;
using DocAveFileMigratorCommon;
using FileMigratorReaderResource;

namespace Ralmeno.AgentFileMigrator
{
    public class StellentDataReader : IFileDataReader
    {
        static EvtaBex mLog;
        private Setting mSetting;
        private DbDataReader mReader;
        private Hashtable mPermissionMatchTable = null;
        private Hashtable mPropertyTable;
        private Hashtable mPropertyMappingTable;
        private ArrayList mMetaColumnNameList = null;
        private Hashtable mMetaColumnTypeTable = null;
        private bool isFristTime;
        private string tempMetaFilePath = null;
        private StreamReader mStreamReader = null;
        /// <summary>
        /// An int, so it holds offsets up to 2,147,483,647.
        /// </summary>
        private int mLastFileOffset;
    }
}
