/*
 * Sets up remote blob storage for one SharePoint content database in a fixed order. Run loads the
 * environment, ensures a database master key, runs the RBS enable script and stored procedure, and
 * only if that succeeds registers the provider, makes it the default and turns it on through
 * SharePoint. Steps differ in how they fail: the master key, provider and default steps throw,
 * while the script step logs, returns false and makes Run skip the remaining steps. The static
 * mEnv is set by Run, and AddRBSTablesintoDB reads it.
 */
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Xml;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Text.RegularExpressions;

namespace Ralmeno.ExtArchiver2010
{
    class Installer
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Assigned on each Run. AddRBSTablesintoDB is public but dereferences this, so it needs a
        /// Run to have set it first.
        /// </summary>
        private static ServiceEnvironment mEnv;


        /// <summary>
        /// install rbs 
        /// eg. install rbs for content
        /// </summary>
        /// <param name="contentDBConnString">eg. connection string for content</param>
        /// <param name="db">eg. content sp objects</param>
        public void Run(string contentDBConnString, SPContentDatabase db)
        {
            mLog.Log(JallaZa.Info, "Start to Install BlobStore");
            mEnv = new ServiceEnvironment();
            mEnv.initialize();
            // Throws on failure, so no later step runs without a master key.
            AddMasterKeyInContentDB(contentDBConnString);
            bool success = AddRBSTablesintoDB(contentDBConnString);
            if (success)
            {
                AddProvider(contentDBConnString);
                SetProviderAsDefault(contentDBConnString);
                EnableProvider(contentDBConnString, db);
            }
            else
            {
                mLog.Warn("A error occurred when add rbs tables into content db. So,can not add provider and enable it");
            }
            
        }
        //1
        private static void AddMasterKeyInContentDB(string connStr)
        {
            mLog.Log(JallaZa.Info, "add master key into content db");
            // The IF NOT EXISTS guard makes a rerun on a database that already has a master key do
            // nothing.
            string commandText = "IF NOT EXISTS(SELECT * FROM sys.symmetric_keys WHERE name = N'##MS_DatabaseMasterKey##')CREATE master key encryption by password = N'<MASTER_KEY_PASSWORD>'";
            using (SqlConnection con = new SqlConnection(connStr))
            {
                con.Open();
                using (SqlCommand com = new SqlCommand(commandText, con))
                {
                    try
                    {
                        com.ExecuteNonQuery();                       
                    }
                    catch (Exception ex)
                    {
                        mLog.Warn("Exception when adding master key into content db", ex);
                        // The SQL error goes only to the log, and the caller sees a generic
                        // message.
                        throw new Exception("Failed to add master key in content database.");
                    }
                }
            }
        }
        //2
        /// <summary>
        /// readFile -> execute rbsSpEnableRBS
        /// </summary>
        /// <param name="connStr"></param>
        public static bool AddRBSTablesintoDB(string connStr)
        {
            XmlDocument envDoc = new XmlDocument();
            try
            {
                envDoc.Load(mEnv.mRootDir + @"\data\SP2010\NorreZo.SP2010.Storage.Env.cfg");
            }
            catch (Exception ex)
            {
                mLog.Error("A error occurred when reading file " + mEnv.mRootDir + @"\data\SP2010\NorreZo.SP2010.Storage.Env.cfg", ex);
                return false;
            }
            //EnableRBS Install Path
            string scriptPath = envDoc.DocumentElement.GetAttribute("RBSInstallPath");
            if (scriptPath.StartsWith("{System ProgramFiles}"))
            {
                scriptPath = scriptPath.Replace("{System ProgramFiles}", System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            }
            // For example, an attribute of "{System ProgramFiles}\X\" becomes the Program Files
            // folder plus "\X\Server\RemoteBlobEnable.sql".
            scriptPath = (scriptPath.TrimEnd('\\')) + @"\Server\RemoteBlobEnable.sql";
            mLog.Info("Script path:" + scriptPath);
            string[] slqCommandArray = null;
            Regex regex;
            if (File.Exists(scriptPath))
            {
                // Splits the script at lines holding only "go" (any case) with optional
                // whitespace, as SQL tools separate batches. Multiline makes ^ and $ match at each
                // line, and ExplicitCapture stops the unnamed groups from being put into the Split
                // result. For example, "A\nGO\nB" gives "A\n" and "\nB".
                regex = new Regex("^(\\s*)go(\\s*)$", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.Compiled);
                slqCommandArray = regex.Split(File.ReadAllText(scriptPath));
            }
            else
            {
                mLog.Error("Can not find file "+scriptPath);
                return false;
            }
            using (SqlConnection conn = new SqlConnection(connStr))
            {               
                conn.Open();
                using (SqlCommand sqlcmd = new SqlCommand())
                {
                    sqlcmd.Connection = conn;
                    // Each batch may run up to 300 seconds.
                    sqlcmd.CommandTimeout = 300;
                    try
                    {
                        // No transaction wraps the batches, so batches that ran before a failing
                        // one stay applied when false is returned.
                        foreach (string sql in slqCommandArray)
                        {
                            // Empty pieces, such as one after a trailing "go", are skipped.
                            if (!string.IsNullOrEmpty(sql))
                            {
                                sqlcmd.CommandText = sql;
                                sqlcmd.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        mLog.Info("An error to execute the sql script.", ex);
                        return false;
                    }

                    //execute rbsSpEnableRBS
                    sqlcmd.CommandText = "mssqlrbs.rbs_sp_enable_rbs";
                    // The same command object is reused, so its type is switched from text batches
                    // to a stored procedure call.
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        sqlcmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        mLog.Info("An error to execute the StoredProcedure rbs_sp_add_blob_store.", ex);
                        return false;
                    }
                }
            }
            return true;
        }
        //3
        public static void AddProvider(string connStr)
        {
            mLog.Log(JallaZa.Info, "rbs_sp_add_blob_store ");
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conn;
                    // Looks for an existing store by name, so a rerun does not register the
                    // provider a second time.
                    cmd.CommandText = "SELECT * FROM mssqlrbs_resources.rbs_internal_blob_stores WHERE blob_store_name=@blob_store_name";
                    cmd.Parameters.AddWithValue("@blob_store_name", CommonUtility.mConfig.ProviderName);
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (!dr.HasRows)// Go to the function the provider does not exist.
                    {
                        // The open reader holds the connection, so it must be closed before the
                        // same command runs again.
                        dr.Close();
                        cmd.CommandText = "mssqlrbs.rbs_sp_add_blob_store";
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The @blob_store_name parameter from the lookup stays in the collection,
                        // so the procedure receives the name together with the output id and the
                        // config XML.
                        SqlParameter param1 = cmd.Parameters.Add("@blob_store_id", SqlDbType.TinyInt);
                        param1.Direction = ParameterDirection.Output;

                        SqlParameter param2 = new SqlParameter("@blob_store_config", SqlDbType.Xml);
                        param2.Value = CommonUtility.mConfig.Blob_Store_Config_XML;
                        cmd.Parameters.Add(param2);
                        try
                        {
                            //add provider to db 
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Error, "An error occurred when adding provider to db", ex.ToString());
                            // Rethrown after logging, so Run stops before the default and enable
                            // steps.
                            throw;
                        }
                    }
                    else
                    {
                        dr.Close();
                    }
                }
            }
        }
        //4
        /// <summary>
        /// To set the provider as default.
        /// </summary>
        /// <param name="connStr"></param>
        private static void SetProviderAsDefault(string connStr)
        {
            mLog.Log(JallaZa.Info, "set provider as default");
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("mssqlrbs.rbs_sp_set_config_value", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The provider is made the default by storing its name under the
                    // default_blob_store_name config key.
                    cmd.Parameters.AddWithValue("@config_key", "default_blob_store_name");
                    cmd.Parameters.AddWithValue("@config_value", CommonUtility.mConfig.ProviderName);
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        mLog.Log(JallaZa.Error, ex.ToString());
                        throw;
                    }
                }
            }
        }
        //5
        private static void EnableProvider(string conStr,SPContentDatabase db)
        {
            mLog.Log(JallaZa.Info, "Enable Provider");
            SPRemoteBlobStorageSettings providerSettings = db.RemoteBlobStorageSettings;
            // If SharePoint does not report RBS as installed for this database, the whole step is
            // skipped without logging or throwing.
            if (providerSettings.Installed())
            {
                try
                {
                    // In SharePoint, files smaller than this threshold stay in the content
                    // database. A failure here is only logged, so setting the active provider
                    // still runs.
                    providerSettings.MinimumBlobStorageSize = long.MaxValue;
                }
                catch (Exception ex)
                {
                    mLog.Info("erro when set min size.", ex.ToString());
                }
                try
                {
                    // Like the threshold, a failure here is logged and swallowed, so enabling is
                    // still tried.
                    providerSettings.SetActiveProviderName(CommonUtility.mConfig.ProviderName);
                }
                catch (Exception ex)
                {
                    mLog.Info("error when set active provider name", ex.ToString());
                }

                try
                {
                    mLog.Log(JallaZa.Info, "enbling");
                    // Enable is called only when the provider is off. Otherwise db.Update saves
                    // the settings changed above.
                    if (!providerSettings.Enabled)
                    {
                        try
                        {
                            providerSettings.Enable();
                        }
                        catch
                        {
                            mLog.Log(JallaZa.Warn, "error when enabling rbs.");
                            throw;
                        }
                    }
                    else
                    {
                        db.Update();
                    }
                    // Logs the Enabled value read from the database's settings after the change.
                    mLog.Log(JallaZa.Info, "enable:" + db.RemoteBlobStorageSettings.Enabled);
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "An error occurred when enabling provider", ex.ToString());
                    throw;
                }
            }
        }
    }
}
