/*
 * Installs RBS on one content database and points it at the configured provider. Run loads a
 * ServiceEnvironment into the static mEnv, adds a database master key, then runs the RBS enable
 * SQL script and the rbs_sp_enable_rbs procedure. Only if that succeeds does it register the blob
 * store and enable RBS on the matching SPContentDatabase. Master-key and script errors are logged,
 * while failures in registering or enabling the provider are rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Xml;
using Ralmeno.Common;
using System.Text.RegularExpressions;
using System.Data;
using System.IO;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.ExtArchiver2010
{
    class Installer
    {
        static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);      
        /// <summary>
        /// Set by Run and read by AddRBSTablesintoDB, which is public and static, so Run must set
        /// it before that method is called on its own.
        /// </summary>
        static ServiceEnvironment mEnv;
        public void Run(string contentDBConnString, SPWebApplication webApp)
        {
            mLog.Log(JallaZa.Info, "Start to Install BlobStore");

            mEnv = new ServiceEnvironment();
            mEnv.initialize();

            // A failure here is only logged inside the method, so installation continues with the
            // tables.
            AddMasterKeyInContentDB(contentDBConnString);

            // Provider registration and enabling depend on the RBS schema being in place, so both
            // are skipped when the script or enable procedure fails.
            if (AddRBSTablesintoDB(contentDBConnString))
            {
                AddProvider(contentDBConnString);
                EnableProvider(contentDBConnString, webApp);
            }
            else
            {
                mLog.Warn("A error occurred when add rbs tables into content db. So,can not add provider and enable it");
            }
           
        }

        /// <summary>
        /// Add Master Key in Content DB
        /// </summary>
        /// <param name="connStr"></param>
        private static void AddMasterKeyInContentDB(string connStr)
        {
            mLog.Log(JallaZa.Info, "add master key into content db");
            // The IF NOT EXISTS guard makes a rerun harmless: an existing database master key is
            // left as it is.
            string strSql = "IF NOT EXISTS(SELECT * FROM sys.symmetric_keys WHERE name = N'##MS_DatabaseMasterKey##')" +
                            "CREATE master key encryption by password = N'<master-key-password>'";


            using (SqlConnection conn = new SqlConnection(connStr))
            {
                // Open is outside the try, so a connection failure is not caught here and
                // propagates to Run's caller.
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(strSql, conn))
                {
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        mLog.Warn("Exception when adding master key into content db", ex);
                    }
                }
            }
        }

        public static bool AddRBSTablesintoDB(string connStr)
        {
            //Getting the Installation Path from File
            XmlDocument xDoc=new XmlDocument();
            try
            {
                // Reads the environment config under mRootDir; if it can't be loaded, the method
                // returns false and nothing is run against the database.
                xDoc.Load(mEnv.mRootDir + @"\data\SP2010\NorreZo.SP2010.Storage.Env.cfg");
            }
            catch (System.Exception ex)
            {
                mLog.Error("A error occurred when reading file " + mEnv.mRootDir + @"\data\SP2010\NorreZo.SP2010.Storage.Env.cfg", ex);
                return false;
            }

            string folder = xDoc.DocumentElement.GetAttribute("RBSInstallPath");            
            // Expands the placeholder, for example "{System ProgramFiles}\RBS\" becomes the
            // Program Files folder plus "\RBS\", and the next line trims the backslash and appends
            // "\Server\RemoteBlobEnable.sql".
            if (folder.StartsWith(@"{System ProgramFiles}"))
            {
                folder = folder.Replace(@"{System ProgramFiles}", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            }
            folder = folder.TrimEnd('\\') + @"\Server\RemoteBlobEnable.sql";
            mLog.Info("Script path:" + folder);

            //Spliting the sql Script and excuting the seperate sql statements 
            string[] commandTexts = null;
            if (File.Exists(folder))
            {
                // Splits the script into batches on lines holding only "go" in any case, with
                // optional surrounding whitespace. Multiline lets ^ and $ match at each line, and
                // ExplicitCapture keeps the whitespace groups out of the Split result, so
                // "A\nGO\nB" gives "A\n" and "\nB".
                Regex expGo = new Regex(@"^(\s*)go(\s*)$", RegexOptions.Multiline | RegexOptions.IgnoreCase |
                                                     RegexOptions.ExplicitCapture | RegexOptions.Compiled);
                commandTexts = expGo.Split(File.ReadAllText(folder));
            }
            else
            {
                mLog.Error("Can not find file " + folder);
                return false;
            }

            //Establishing the connection with the contentdb and Adding all the Tables into the Database
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conn;
                    // Each batch gets up to 300 seconds.
                    cmd.CommandTimeout = 300;

                    try
                    {
                        foreach (string commandText in commandTexts)
                        {
                            // Empty pieces, such as the text after a final GO at the very end, are
                            // skipped.
                            if (!string.IsNullOrEmpty(commandText))
                            {
                                cmd.CommandText = commandText;
                                cmd.ExecuteNonQuery();
                            }

                        }
                    }
                    catch (System.Exception exp)
                    {
                        // The first failing batch stops the rest of the script, and false is
                        // returned so Run skips the provider steps.
                        mLog.Info("An error to execute the sql script.", exp);
                        return false;
                    }

                    //enable rbs in content db
                    cmd.CommandText = "mssqlrbs.rbs_sp_enable_rbs";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.ExecuteNonQuery();

                    }
                    catch (System.Exception ex)
                    {
                        mLog.Info("An error to execute the StoredProcedure rbs_sp_add_blob_store.", ex);
                        return false;
                    }
                }
            }

            // True only when every batch and rbs_sp_enable_rbs succeeded.
            return true;
        }

        public static void AddProvider(string connStr)
        {
            mLog.Log(JallaZa.Info, "rbs_sp_add_blob_store ");
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conn;                    
                    try
                    {
                        SqlDataReader rdr;

                        //check the blob store is whether exist.
                        //if not exist ,insert new blob store .
                        cmd.CommandText="SELECT * FROM mssqlrbs_resources.rbs_internal_blob_stores WHERE blob_store_name=@blob_store_name";
                        // The lookup is parameterized by the configured ProviderName; if a store
                        // with that name already exists, nothing is added, so reruns don't
                        // register it twice.
                        cmd.Parameters.AddWithValue("@blob_store_name", CommonUtility.mConfig.ProviderName);
                        rdr = cmd.ExecuteReader();

                        if (!rdr.HasRows)
                        {
                            // The reader must be closed before the same connection runs another
                            // command.
                            rdr.Close();

                            cmd.CommandText = "mssqlrbs.rbs_sp_add_blob_store";
                            cmd.CommandType = CommandType.StoredProcedure;
                            // @blob_store_name, added for the lookup, stays in the parameter
                            // collection, so the procedure gets the name along with this output id
                            // and the config XML.
                            SqlParameter pa = cmd.Parameters.Add("@blob_store_id", SqlDbType.TinyInt);
                            pa.Direction = ParameterDirection.Output;
                       
                            SqlParameter paraXml=new SqlParameter("@blob_store_config", SqlDbType.Xml);
                            paraXml.Value = CommonUtility.mConfig.Blob_Store_Config_XML;
                            cmd.Parameters.Add(paraXml);

                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (System.Exception ex)
                            {
                                mLog.Log(JallaZa.Error, "An error occurred when adding provider to db", ex.ToString());
                                // Registration failures are logged and then rethrown, ending the
                                // install at Run's caller.
                                throw;
                            }
                        }
                        else
                        {
                            rdr.Close();
                        }
                        
                    }
                    finally
                    {
                        if (cmd != null)
                        {
                            cmd.Dispose();
                        }
                    }


                }
            }

        }

        /// <summary>
        /// Set Provider As Default
        /// </summary>
        /// <param name="connStr"></param>
        static void SetProviderAsDefault(string connStr)
        {
            mLog.Log(JallaZa.Info, "set provider as default");
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                // Stores ProviderName under the RBS config key default_blob_store_name; errors are
                // logged and rethrown.
                using (SqlCommand cmd = new SqlCommand("mssqlrbs.rbs_sp_set_config_value", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@config_key", "default_blob_store_name");
                    cmd.Parameters.AddWithValue("@config_value", CommonUtility.mConfig.ProviderName);

                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (System.Exception ex)
                    {
                        mLog.Log(JallaZa.Error, ex.ToString());
                        throw;
                    }
                }
            }

        }

        /// <summary>
        /// Enable Provider
        /// </summary>
        /// <param name="webApp"></param>
        static void EnableProvider(string conStr, SPWebApplication webApp)
        {
            mLog.Log(JallaZa.Info, "Enable Provider");
            // Finds the content database whose connection string equals conStr, ignoring case.
            IEnumerable<SPContentDatabase> contentDBs = from SPContentDatabase item in webApp.ContentDatabases
                                                        where string.Compare(item.DatabaseConnectionString, conStr, true) == 0
                                                        select item;

            // If no database of webApp matches, indexing the empty list throws
            // ArgumentOutOfRangeException to Run's caller.
            SPContentDatabase contentDB = contentDBs.ToList()[0];
            SPRemoteBlobStorageSettings rbsSetting = contentDB.RemoteBlobStorageSettings;

            // Nothing is changed when RBS is not installed in this database.
            if (rbsSetting.Installed())
            {
                try
                {
                    // A minimum size of long.MaxValue means no blob is large enough to be stored
                    // externally yet; a failure here is only logged.
                    rbsSetting.MinimumBlobStorageSize = long.MaxValue;
                    contentDB.Update();
                }
                catch (System.Exception eXP)
                {
                    mLog.Info("erro when set min size.", eXP.ToString());
                }

                // A failure to set the active provider is logged and the enable step still runs.
                try
                {
                    //set active provider
                    rbsSetting.SetActiveProviderName(CommonUtility.mConfig.ProviderName);
                }
                catch (System.Exception eXP)
                {
                    mLog.Info("error when set active provider name", eXP.ToString());
                }

                try
                {
                    mLog.Log(JallaZa.Info, "enbling");
                    // Enable is called only when the database is not yet enabled. A failure logs a
                    // warning and is thrown on to the caller.
                    if (!rbsSetting.Enabled)
                    {
                        try
                        {
                            rbsSetting.Enable();
                        }
                        catch
                        {
                            mLog.Log(JallaZa.Warn, "error when enabling rbs.");
                            throw;
                        }
                    }

                    // Reads the settings again from the database object to log the resulting
                    // enabled state.
                    mLog.Log(JallaZa.Info, "enable:" + contentDB.RemoteBlobStorageSettings.Enabled);
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "An error occurred when enabling provider", ex.ToString());
                    // Enable failures are logged twice, as a warning and an error, and then
                    // rethrown to the caller.
                    throw;
                }
            }
        }
    }
}
