/*
 * Keeps IIS log configuration rows and two per-id flags in a SQLite file under the work folder,
 * creating the folder, the file and both tables on construction when they are missing. Every
 * method reuses one open connection and one shared command, rewriting its text and parameters per
 * call, so calls on one instance have to run one at a time. Inserts and updates of IISLogCfgTable
 * each run in their own transaction through ExecuteInTransaction, while the ConfigState writes run
 * as single statements. The two insert paths fill different column subsets of the same table, and
 * the two readers mirror those subsets. Dispose closes the connection when the caller is done.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.SQLite;
using System.Data.Common;
using System.Diagnostics;

namespace SyroTor
{
    public class IISLogSQLiteWrapper
    {

        /// <summary>
        /// Created once in the constructor and shared by every method; mTransaction is replaced by
        /// each write that begins a transaction.
        /// </summary>
        SQLiteConnection mConnection;
        SQLiteTransaction mTransaction;
        SQLiteCommand mCommand;

        string mDatabaseFilePath = string.Empty;
        EventLog m_Logger = new EventLog("Ralmeno", ".", "SyroTor");
        public IISLogSQLiteWrapper(string workPath,string DBName)
        {
            // A workPath of C:\site and DBName cfg give the file
            // C:\site\bin\ReportCenterTempFile\cfg.db.
            string tmpFolderPath = workPath + "\\bin\\ReportCenterTempFile\\";
            DirectoryInfo DifInfo = new DirectoryInfo(tmpFolderPath);
            // Create also makes any missing parent folders, so the SQLite file can be created
            // inside the folder.
            if (!DifInfo.Exists)
            {
                DifInfo.Create();
            }
            mDatabaseFilePath = tmpFolderPath + DBName + ".db";
            mConnection = new SQLiteConnection("Data Source=" + mDatabaseFilePath);
            // Opening a path with no file creates an empty database, which is why both tables are
            // checked for right after.
            mConnection.Open();

            mCommand = mConnection.CreateCommand();

            // Runs after the connection is open and the command exists, since the existence checks
            // and table creation both use mCommand.
            if (IsIISLogTableExist() == false)
            {
                CreateIISLogTmpDB();
            }
            if (IsConfigStateTableExist() == false)
            {
                CreateConfigStateTmpDB();
            }
        }

        #region "If not exists table,create this table"

        public void CreateIISLogTmpDB()
        {
            try
            {
                mTransaction = mConnection.BeginTransaction();
                // A timeout of 0 lets the statement run with no time limit; every method sets it
                // the same way.
                mCommand.CommandTimeout = 0;
                mCommand.Transaction = mTransaction;
                // Every column is text and only prfInstanceid is the key; rows from the
                // Silverlight insert leave LogType, LogPluginClsid and LogExtFileFlags NULL, and
                // rows from the Fields insert leave Extension and MimeType NULL.
                mCommand.CommandText = @"create table 'IISLogCfgTable' ( prfInstanceid nvarchar(255) PRIMARY KEY, Path  nvarchar(255), WebApplication nvarchar(255), LogType nvarchar(255), LogPluginClsid nvarchar(255), LogExtFileFlags nvarchar(255), Extension nvarchar(255), MimeType nvarchar(255))";

                mCommand.ExecuteNonQuery();
                mTransaction.Commit();
                mTransaction.Dispose();
            }
            catch (Exception ex)
            {
                // The inner exception's full text, stack trace included, is folded into the new
                // message.
                throw new Exception("create IISLogCfg Table failed. reason:" + ex.ToString());
            }
        }

        public void CreateConfigStateTmpDB()
        {
            try
            {
                mTransaction = mConnection.BeginTransaction();
                mCommand.CommandTimeout = 0;
                mCommand.Transaction = mTransaction;
                // Both flags are NOT NULL, so every insert into this table must supply both, as
                // the ConfigState insert methods below do.
                mCommand.CommandText = @"create table 'ConfigState' (Id nvarchar(255) PRIMARY KEY, FieldsFlag int not null,SilverlightFalg int not null)";

                mCommand.ExecuteNonQuery();
                mTransaction.Commit();
                mTransaction.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception("create ConfigState Table failed. reason:" + ex.ToString());
            }
        }

        #endregion

        #region "Insert"

        /// <summary>
        /// Runs mCommand in mTransaction: commits it, or rolls it back and throws on; the
        /// transaction is disposed either way.
        /// </summary>
        private void ExecuteInTransaction()
        {
            try
            {
                mCommand.ExecuteNonQuery();
                mTransaction.Commit();
            }
            catch
            {
                mTransaction.Rollback();
                throw;
            }
            finally
            {
                mTransaction.Dispose();
            }
        }

        public void InsertIISLogSilverlightTmpDB(Dictionary<string, string> IISLogConfig)
        {
            mTransaction = mConnection.BeginTransaction();
            mCommand.CommandTimeout = 0;
            mCommand.Transaction = mTransaction;
            // Only five columns are written; the Fields columns stay NULL until
            // UpdateIISLogFieldsTmpDB fills them on the same row.
            mCommand.CommandText = " insert into IISLogCfgTable (prfInstanceid,Path,WebApplication,Extension,MimeType) values ( @param0 ,@param1 ,@param2,@param3 ,@param4)";
            // Every listed key must be in the dictionary, or the indexer throws
            // KeyNotFoundException before the statement runs.
            mCommand.Parameters.AddWithValue("@param0", IISLogConfig["prfInstanceid"]);
            mCommand.Parameters.AddWithValue("@param1", IISLogConfig["Path"]);
            mCommand.Parameters.AddWithValue("@param2", IISLogConfig["WebApplication"]);
            mCommand.Parameters.AddWithValue("@param3", IISLogConfig["Extension"]);
            mCommand.Parameters.AddWithValue("@param4", IISLogConfig["MimeType"]);
            ExecuteInTransaction();
        }

        public void InsertIISLogFieldsTmpDB(Dictionary<string, string> IISLogConfig)
        {
            mTransaction = mConnection.BeginTransaction();
            mCommand.CommandTimeout = 0;
            mCommand.Transaction = mTransaction;
            // Because prfInstanceid is the primary key, a second insert with an id already stored
            // fails and is rolled back; the Update methods change an existing row instead.
            mCommand.CommandText = " insert into IISLogCfgTable (prfInstanceid,Path,WebApplication,LogType,LogPluginClsid,LogExtFileFlags) values ( @param0 ,@param1 ,@param2 ,@param3 ,@param4 ,@param5)";
            mCommand.Parameters.AddWithValue("@param0", IISLogConfig["prfInstanceid"]);
            mCommand.Parameters.AddWithValue("@param1", IISLogConfig["Path"]);
            mCommand.Parameters.AddWithValue("@param2", IISLogConfig["WebApplication"]);
            mCommand.Parameters.AddWithValue("@param3", IISLogConfig["LogType"]);
            mCommand.Parameters.AddWithValue("@param4", IISLogConfig["LogPluginClsid"]);
            mCommand.Parameters.AddWithValue("@param5", IISLogConfig["LogExtFileFlags"]);
            ExecuteInTransaction();
        }

        #endregion

        #region "Query"
        /// <summary>
        /// Adds the row's six values to the caller's dictionary rather than replacing it; an
        /// unknown id leaves the dictionary unchanged.
        /// </summary>
        public void GetIISLogFieldsCfgById(ref Dictionary<string, string> IISLogFieldsConfig, string prfInstanceid)
        {
            try
            {
                mCommand.CommandTimeout = 0;
                mCommand.CommandText = "select prfInstanceid,Path,WebApplication,LogType,LogPluginClsid,LogExtFileFlags from IISLogCfgTable where prfInstanceid = @prfInstanceid";
                // Clearing drops parameters left on the shared command by the previous call.
                mCommand.Parameters.Clear();
                mCommand.Parameters.AddWithValue("@prfInstanceid", prfInstanceid ?? string.Empty);
                using (SQLiteDataReader reader = mCommand.ExecuteReader())
                {
                    // The id is the primary key, so at most one row can match.
                    if (reader.Read() == true)
                    {

                        // Add throws if the key is already in the dictionary, and the error
                        // surfaces wrapped by the catch below.
                        IISLogFieldsConfig.Add("prfInstanceid", reader.GetString(0));
                        IISLogFieldsConfig.Add("Path", reader.GetString(1));
                        IISLogFieldsConfig.Add("WebApplication", reader.GetString(2));
                        // GetString throws on a NULL column, so a row holding only Silverlight
                        // data fails here and reaches the catch.
                        IISLogFieldsConfig.Add("LogType", reader.GetString(3));
                        IISLogFieldsConfig.Add("LogPluginClsid", reader.GetString(4));
                        IISLogFieldsConfig.Add("LogExtFileFlags", reader.GetString(5));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetIISLogFieldsCfgById() error. reason:" + ex.ToString());
            }
        }

        /// <summary>
        /// Fills the caller's dictionary with the Silverlight subset of the row; an unknown id
        /// leaves it unchanged.
        /// </summary>
        public void GetIISLogSilverlightCfgById(ref Dictionary<string, string> IISLogSilverlightConfig, string prfInstanceid)
        {
            try
            {
                mCommand.CommandTimeout = 0;
                mCommand.CommandText = "select prfInstanceid,Path,WebApplication,Extension,MimeType from IISLogCfgTable where prfInstanceid = @prfInstanceid";
                mCommand.Parameters.Clear();
                mCommand.Parameters.AddWithValue("@prfInstanceid", prfInstanceid ?? string.Empty);
                using (SQLiteDataReader reader = mCommand.ExecuteReader())
                {
                    // The primary key limits this loop to a single pass at most.
                    while (reader.Read() == true)
                    {
                        IISLogSilverlightConfig.Add("prfInstanceid", reader.GetString(0));
                        IISLogSilverlightConfig.Add("Path", reader.GetString(1));
                        IISLogSilverlightConfig.Add("WebApplication", reader.GetString(2));
                        // Extension and MimeType are NULL on rows written only by the Fields
                        // insert, where GetString throws; the catch stores a null value instead,
                        // so the key is still present.
                        try
                        {
                            IISLogSilverlightConfig.Add("Extension", reader.GetString(3));
                        }
                        catch
                        {
                            IISLogSilverlightConfig.Add("Extension", null);
                        }

                        try
                        {
                            IISLogSilverlightConfig.Add("MimeType", reader.GetString(4));
                        }
                        catch
                        {
                            IISLogSilverlightConfig.Add("MimeType", null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetIISLogFieldsCfgById() error. reason:" + ex.ToString());
            }
        }
        #endregion

        #region "Update"
        /// <summary>
        /// Changes only the three Fields columns of an existing row; an id with no row updates
        /// nothing and raises no error.
        /// </summary>
        public void UpdateIISLogFieldsTmpDB(Dictionary<string, string> IISLogConfig)
        {
            mTransaction = mConnection.BeginTransaction();
            mCommand.CommandTimeout = 0;
            mCommand.Transaction = mTransaction;
            mCommand.CommandText = "update IISLogCfgTable set LogType = @param0,LogPluginClsid = @param1,LogExtFileFlags = @param2 where prfInstanceid = @param3";
            mCommand.Parameters.AddWithValue("@param0", IISLogConfig["LogType"]);
            mCommand.Parameters.AddWithValue("@param1", IISLogConfig["LogPluginClsid"]);
            mCommand.Parameters.AddWithValue("@param2", IISLogConfig["LogExtFileFlags"]);
            mCommand.Parameters.AddWithValue("@param3", IISLogConfig["prfInstanceid"]);
            ExecuteInTransaction();
        }

        /// <summary>
        /// Sets the Silverlight columns on an existing row, which is how a row first written by the
        /// Fields insert gains Extension and MimeType.
        /// </summary>
        public void UpdateIISLogSilverlightTmpDB(Dictionary<string, string> IISLogConfig)
        {
            mTransaction = mConnection.BeginTransaction();
            mCommand.CommandTimeout = 0;
            mCommand.Transaction = mTransaction;
            mCommand.CommandText = "update IISLogCfgTable set Extension = @param0,MimeType = @param1 where prfInstanceid = @param2";
            mCommand.Parameters.AddWithValue("@param0", IISLogConfig["Extension"]);
            mCommand.Parameters.AddWithValue("@param1", IISLogConfig["MimeType"]);
            mCommand.Parameters.AddWithValue("@param2", IISLogConfig["prfInstanceid"]);
            ExecuteInTransaction();
        }
        #endregion

        #region "Check"
        /// <summary>
        /// Reports whether any row carries this id; a null id is searched as an empty string.
        /// </summary>
        public bool IsIISLogCfgIdExist(string prfInstanceid)
        {
            mCommand.CommandTimeout = 0;
            mCommand.CommandText = "select * from IISLogCfgTable where prfInstanceid = @prfInstanceid";
            mCommand.Parameters.Clear();
            mCommand.Parameters.AddWithValue("@prfInstanceid", prfInstanceid ?? string.Empty);
            using (SQLiteDataReader reader = mCommand.ExecuteReader())
            {
                if (reader.Read() == true)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// sqlite_master lists the schema objects of the database, so a row here means the table
        /// has already been created.
        /// </summary>
        public bool IsIISLogTableExist()
        {
            try
            {
                mCommand.CommandTimeout = 0;
                mCommand.CommandText = @"select * from sqlite_master where type='table' and name= 'IISLogCfgTable'";
                using (SQLiteDataReader reader = mCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("IsIISLogTableExist() error. reason:" + ex.ToString());
            }
        }

        public bool IsConfigStateTableExist()
        {
            try
            {
                mCommand.CommandTimeout = 0;
                mCommand.CommandText = @"select * from sqlite_master where type='table' and name= 'ConfigState'";
                using (SQLiteDataReader reader = mCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("IsConfigStateTableExist() error. reason:" + ex.ToString());
            }
        }

        /// <summary>
        /// Selects which flag column to read: 0 gives FieldsFlag, 1 gives SilverlightFalg. For a
        /// stored row (x, 2, 5), GetFalg(1, "x") returns 5.
        /// </summary>
        public int GetFalg(int i, string id)
        {
            string cmd = string.Empty;
            if (i == 0)
            {
                cmd = " select FieldsFlag from ConfigState where id = @id";
            }
            else if (i == 1)
            {
                cmd = " select SilverlightFalg from ConfigState where id = @id";
            }

            mCommand.CommandTimeout = 0;
            mCommand.CommandText = cmd;
            mCommand.Parameters.Clear();
            mCommand.Parameters.AddWithValue("@id", id ?? string.Empty);
            using (SQLiteDataReader reader = mCommand.ExecuteReader())
            {
                if (reader.Read())
                {
                    // Reads the first column of the first matching row, the only one since Id is
                    // the primary key.
                    return reader.GetInt32(0);
                }
                // An id with no row also yields 0, the same value the insert methods store for a
                // flag they do not set.
                return 0;
            }
        }

        public void UpdateConfigStateTableFieldsFlag(int FieldsFalg, string id)
        {
            mCommand.CommandTimeout = 0;
            // The flag is written as a quoted literal such as '5'; the int column's affinity
            // stores it as the integer 5. The statement runs without a transaction, committing on
            // its own.
            mCommand.CommandText = "update ConfigState set FieldsFlag = '" + FieldsFalg + "' where id = @id";
            mCommand.Parameters.Clear();
            mCommand.Parameters.AddWithValue("@id", id ?? string.Empty);
            mCommand.ExecuteNonQuery();
        }

        public void UpdateConfigStateTableSilverlightFalg(int SilverlightFalg, string id)
        {
            mCommand.CommandTimeout = 0;
            // Same as the FieldsFlag update, but for the other column; an id with no row changes
            // nothing.
            mCommand.CommandText = "update ConfigState set SilverlightFalg = '" + SilverlightFalg + "' where id = @id";
            mCommand.Parameters.Clear();
            mCommand.Parameters.AddWithValue("@id", id ?? string.Empty);
            mCommand.ExecuteNonQuery();

        }

        public void InsertConfigStateTableFieldsFlag(int FieldsFalg, string id)
        {
            mCommand.CommandTimeout = 0;
            // Sets the other flag to 0 to meet its NOT NULL rule; an id already present fails on
            // the primary key, so IsConfigStateTableIdExist can tell which of insert or update
            // applies.
            mCommand.CommandText = "insert into ConfigState (id,FieldsFlag,SilverlightFalg) values (@id,'" + FieldsFalg + "','0') ";
            mCommand.Parameters.Clear();
            mCommand.Parameters.AddWithValue("@id", id ?? string.Empty);
            mCommand.ExecuteNonQuery();
        }

        public void InsertConfigStateTableSilverlightFalg(int SilverlightFalg, string id)
        {
            mCommand.CommandTimeout = 0;
            // Mirrors the FieldsFlag insert, with FieldsFlag set to 0.
            mCommand.CommandText = "insert into ConfigState (id,FieldsFlag,SilverlightFalg) values (@id,'0','" + SilverlightFalg + "')";
            mCommand.Parameters.Clear();
            mCommand.Parameters.AddWithValue("@id", id ?? string.Empty);
            mCommand.ExecuteNonQuery();
            
        }

        public bool IsConfigStateTableIdExist(string id)
        {
            mCommand.CommandTimeout = 0;
            // The table declares the column as Id; SQLite matches column names without regard to
            // case, so id finds it.
            mCommand.CommandText = @"select * from ConfigState where id = @id";
            mCommand.Parameters.Clear();
            mCommand.Parameters.AddWithValue("@id", id ?? string.Empty);
            using (SQLiteDataReader reader = mCommand.ExecuteReader())
            {
                if (reader.Read())
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// A plain method, not IDisposable, so a using block will not call it; the connection stays
        /// open until it is called.
        /// </summary>
        public void Dispose()
        {
            mCommand.Dispose();
            mConnection.Close();
        }
    }
}
