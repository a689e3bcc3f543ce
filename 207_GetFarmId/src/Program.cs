/*
 * Finds the SharePoint farm's id and writes it as text to temp\farmid.txt in the folder above the
 * executable's own folder. Main reads the configuration database connection string from the
 * registry and queries that database for the object that is its own parent. If the query gives
 * Guid.Empty, Main uses the local farm object's id instead. GetRootDirectory must run before the
 * output path is built, because it fills mRootDir. On failure nothing is written and the error is
 * only logged.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;

namespace GetFarmId
{
    class Program
    {
        /// <summary>
        /// Logger for the Program type, used only on error paths.
        /// </summary>
        private static Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Filled by GetRootDirectory and empty until it runs.
        /// </summary>
        private static string mRootDir = string.Empty;

        /// <summary>
        /// Sets mRootDir to the parent of the executable's folder, so "C:\App\bin\GetFarmId.exe"
        /// gives "C:\App". Any failure is rethrown with a "Get rootdir" prefix.
        /// </summary>
        static void GetRootDirectory()
        {
            try
            {
                string str_ExecFile = Assembly.GetExecutingAssembly().Location;

                int nPos = str_ExecFile.LastIndexOf('\\');

                if (nPos > 0)
                {
                    nPos--;
                    // Searching backward from just before the last backslash finds the one before
                    // it: in the example, 10 becomes 9 and the search returns 6.
                    nPos = str_ExecFile.LastIndexOf('\\', nPos, nPos);
                }

                if (nPos > 0)
                {
                    mRootDir = str_ExecFile.Substring(0, nPos);
                }
                else
                {
                    throw (new Exception("Error get rootdir" + str_ExecFile));
                }

                // Drops a leading quote if the path starts with one.
                if (mRootDir.StartsWith("\"", StringComparison.OrdinalIgnoreCase))
                {
                    mRootDir = mRootDir.Substring(1);
                }
            }
            catch (Exception ex)
            {
                throw (new Exception("Get rootdir" + ex.Message));
            }
        }

        /// <summary>
        /// Returns 2 when neither the version 12 nor the version 60 Microsoft.Sharepoint.dll
        /// exists, and 3 when only the version 60 one does. With version 12 it returns 0 if
        /// Microsoft.Office.Server.dll is present and 1 if not, and -1 if a check throws. Main only
        /// tests for 2.
        /// </summary>
        private static int GetMossOrWss()
        {
            int __Result = -1;
            try
            {
                string V_Str_SharedToolsDir = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string V_Str_SharePoint2007DLL = V_Str_SharedToolsDir + @"\Microsoft Shared\Web Server Extensions\12\ISAPI\Microsoft.Sharepoint.dll";
                if (!File.Exists(V_Str_SharePoint2007DLL))
                {
                    if (!File.Exists(V_Str_SharedToolsDir + @"\Microsoft Shared\Web Server Extensions\60\ISAPI\Microsoft.Sharepoint.dll"))
                    {
                        return 2; //None sharepoint
                    }
                    return 3;
                }

                V_Str_SharePoint2007DLL = V_Str_SharedToolsDir + @"\Microsoft Shared\Web Server Extensions\12\ISAPI\Microsoft.Office.Server.dll";
                if (File.Exists(V_Str_SharePoint2007DLL))
                {
                    __Result = 0;
                }
                else
                {
                    __Result = 1;
                }
                return __Result;
            }
            catch (Exception ex)
            {
                mLog.Info("Get SharePoint Version Error :" + ex.ToString());
            }
            return __Result;
        }
        static void Main(string[] args)
        {
            string __Error = string.Empty;
            try
            {
                // If any key is missing, OpenSubKey returns null, the chain throws, and control
                // goes to the catch block.
                string V_Str_Default_ConnectionString = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SoftWare").OpenSubKey("Microsoft").OpenSubKey("Shared tools").OpenSubKey("Web Server Extensions").OpenSubKey("12.0").OpenSubKey("Secure").OpenSubKey("ConfigDB").GetValue("dsn").ToString();


                Guid V_Guid_Farm = Guid.Empty;
                using (SqlConnection V_SqlConnection_ConfigDB = new SqlConnection())
                {
                    V_SqlConnection_ConfigDB.ConnectionString = V_Str_Default_ConnectionString;
                    V_SqlConnection_ConfigDB.Open();

                    using (SqlCommand V_SqlCommand_Execute = new SqlCommand())
                    {
                        V_SqlCommand_Execute.Connection = V_SqlConnection_ConfigDB;
                        V_SqlCommand_Execute.CommandText = "select id from objects where id = parentid";
                        // The cast needs a Guid result, so a null or DBNull scalar throws into the
                        // catch block.
                        V_Guid_Farm = (Guid)V_SqlCommand_Execute.ExecuteScalar();
                    }
                }
                if (V_Guid_Farm.Equals(Guid.Empty))
                {
                    V_Guid_Farm =  Microsoft.SharePoint.Administration.SPFarm.Local.Id;
                }

                GetRootDirectory();

                string V_Str_Writefile = mRootDir + @"\temp\farmid.txt";
                // Deletes any earlier output so the file holds only this run's id.
                if (System.IO.File.Exists(V_Str_Writefile))
                {
                    System.IO.File.Delete(V_Str_Writefile);
                }
                using (System.IO.StreamWriter V_StreamWriter_Writetool = new System.IO.StreamWriter(V_Str_Writefile))
                {
                    V_StreamWriter_Writetool.Write(V_Guid_Farm.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed. When no SharePoint is found it is always logged;
                // otherwise it is logged only when debug logging is enabled.
                if (GetMossOrWss() == 2)
                {
                    mLog.Info("Non SharePoint or Get FarmName Error: " + ex.ToString());
                }
                else if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Exception when get farm id:" + ex.ToString());
                }
            }
            
        }
    }
}
