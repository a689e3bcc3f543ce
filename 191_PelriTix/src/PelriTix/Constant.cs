/*
 * Holds the string values the program shares: short tokens, one service name, and relative paths
 * to files and folders. Most paths start with a backslash and carry no drive or root, so they only
 * become usable once joined to a base folder. The class has no methods, so any order of use works.
 */
namespace PelriTix
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly, and its
    /// static fields are read through the type name.
    /// </summary>
    class Constant
    {
        /// <summary>
        /// These are plain tokens rather than paths; the combined token holds both 03 and 07 in one
        /// string, joined by an ampersand.
        /// </summary>
        public static string StringSp10 = "sp10";
        public static string StringSp07 = "sp07";
        public static string StringSp03 = "sp03";
        public static string StringSp0307 = "sp03&07";
        public static string StringNoSp = "nosp";
        public static string StringInstallPatch = "installpatch";

        /// <summary>
        /// With a leading backslash, plain concatenation to a root that has no trailing separator
        /// gives a full path, for example "C:\App" plus this value gives "C:\App\data\version.txt".
        /// </summary>
        public static string StringVersionTxtPath = "\\data\\version.txt";
        /// <summary>
        /// Same file name as the previous entry, one level down inside the folder named by
        /// StringCurversionPath.
        /// </summary>
        public static string StringVersionTxtCurversionPath = "\\data\\curversion\\version.txt";
        public static string StringBrowserPidTxtPath = "\\data\\BrowserPid.txt";
        /// <summary>
        /// A service name, not a path, so it takes no base folder.
        /// </summary>
        public static string StringServiceName = "DocAve Communication Service";
        public static string StringLogs1033Path = "\\data\\logs\\1033";
        public static string StringLogs1041Path = "\\data\\logs\\1041";
        public static string StringHisversionPath = "\\data\\hisversion";
        public static string StringCurversionPath = "\\data\\curversion";
        /// <summary>
        /// The hisversion and curversion entries mirror each other, and each xml.xml sits inside
        /// the matching folder above.
        /// </summary>
        public static string StringHisversionXmlXmlPath = "\\data\\hisversion\\xml.xml";
        public static string StringCurversionXmlXmlPath = "\\data\\curversion\\xml.xml";
        public static string StringPatchzipPath = "\\data\\patch.zip";
        public static string StringVCEnvcfgPath = "\\data\\VCEnv.cfg";

        /// <summary>
        /// Only the bare file name, with no leading backslash, matching the last part of the two
        /// xml.xml paths above.
        /// </summary>
        public static string StringXmlxmlPath = "xml.xml";
        /// <summary>
        /// The 07 and 10 entries differ only in the Web Server Extensions folder, 12 against 14.
        /// </summary>
        public static string StringMicrosoftSharePointdll07Path = "\\Microsoft Shared\\Web Server Extensions\\12\\ISAPI\\Microsoft.SharePoint.dll";
        public static string StringMicrosoftSharePointdll10Path = "\\Microsoft Shared\\Web Server Extensions\\14\\ISAPI\\Microsoft.SharePoint.dll";
        /// <summary>
        /// The lowercase spelling still names the same folders as above on Windows, where path
        /// lookups ignore case by default.
        /// </summary>
        public static string StringDocAveWebServiceasmx07Path = "\\Microsoft Shared\\web server extensions\\12\\ISAPI\\DocAveWebService.asmx";
        public static string StringDocAveWebServiceasmx10Path = "\\Microsoft Shared\\web server extensions\\14\\ISAPI\\DocAveWebService.asmx";
        public static string StringMicSP07Path = "\\Microsoft Shared\\Web Server Extensions\\12";
        public static string StringMicSP10Path = "\\Microsoft Shared\\Web Server Extensions\\14";
        /// <summary>
        /// The 07 names point into the x86 folder and the 10 names into X64.
        /// </summary>
        public static string StringVcRedMsiPath07 = "\\data\\x86\\vc_red.msi";
        public static string StringVcRedCabPath07 = "\\data\\x86\\vc_red.cab";
        public static string StringVcRedMsiPath10 = "\\data\\X64\\vc_red.msi";
        public static string StringVcRedCabPath10 = "\\data\\X64\\vc_red.cab";
        public static string StringVcRedX86MsiPath = "\\data\\x86\\vc_red_x86.msi";
        public static string StringVcRedX86CabPath = "\\data\\x86\\vc_red_x86.cab";
        public static string StringVcRedX64MsiPath = "\\data\\x64\\vc_red_x64.msi";
        public static string StringVcRedX64CabPath = "\\data\\X64\\vc_red_x64.cab";
        /// <summary>
        /// Each library appears as a pair, one name with an X64 or 64 suffix and one without.
        /// </summary>
        public static string StringEmRuntimedllPath = "\\bin\\EmRuntime.dll";
        public static string StringEmRuntimeX64dllPath = "\\bin\\EmRuntime_X64.dll";
        public static string StringCliSecureRd64dllPath = "\\bin\\CliSecureRd64.dll";
        public static string StringCliSecureRddllPath = "\\bin\\CliSecureRd.dll";
        public static string StringArcPDFpngPath = "\\data\\archimg\\arc_PDF.png";
        public static string StringDeleteOldFilesConfigxmlPath = "\\data\\DeleteOldFilesConfiguration.xml";
        public static string StringAgentAccounttxtPath = "\\data\\AgentAccount.txt";
        public static string StringDocAveSaveAccountInfoexePath = "\\bin\\DocAveSaveAccountInfo.exe";
        public static string StringPortalListingListSchemaXml = "PortalListingListSchema.xml";
        public static string StringPortalListingListSchemaXmlPath = "\\data\\Migrator\\PortalListingListSchema.xml";
        public static string StringDocAveSP2010SiteBinRecycleBindllPath = "\\bin\\SP2010\\SiteBin\\DocAve.SP2010.SiteBin.RecycleBin.dll";
        /// <summary>
        /// These three entries exist only under the 12 folder tree.
        /// </summary>
        public static string StringOsssearchresultsAspxPath = "\\Microsoft Shared\\Web Server Extensions\\12\\TEMPLATE\\LAYOUTS\\osssearchresults.aspx";
        public static string StringAveLinkTrackingAspxPath = "\\Microsoft Shared\\Web Server Extensions\\12\\TEMPLATE\\LAYOUTS\\AveLinkTracking.aspx";
        public static string StringAveUploadFoldersCABPath = "\\Microsoft Shared\\web server extensions\\12\\TEMPLATE\\LAYOUTS\\EndUserFileMigration\\AveUploadFolders.CAB";
        /// <summary>
        /// Both files sit in the same 1041 logs folder.
        /// </summary>
        public static string StringMessageInternationlization1041DatPath = "\\data\\logs\\1041\\MessageInternationlization_1041.dat";
        public static string StringMessageInternationlizationDatPath = "\\data\\logs\\1041\\MessageInternationlization.dat";
        public static string StringEnvSP2007CfgPath = "\\data\\SP2007\\Env_SP2007.cfg";
        public static string StringEnvCfgPath = "\\data\\SP2007\\Env.cfg";
        public static string StringSystemDataSQLiteX86DLLPath = "\\bin\\NotesSQLite\\System.Data.SQLite_x86.DLL";
        public static string StringSystemDataSQLiteDLLPath = "\\bin\\NotesSQLite\\System.Data.SQLite.DLL";
        /// <summary>
        /// Two locations for one file name, differing only by the Connector subfolder.
        /// </summary>
        public static string StringOldConnectorSnapshotCfgPath = "\\data\\SP2007\\ConnectorSnapshot.cfg";
        public static string StringConnectorSnapshotCfgPath = "\\data\\SP2007\\Connector\\ConnectorSnapshot.cfg";

        /// <summary>
        /// These executables sit in the bin folder, like the libraries listed above.
        /// </summary>
        public static string StringDocAveSP2007ReportCenterSolutionInstallExePath = "\\bin\\DocAve.SP2007.ReportCenter.SolutionInstall.exe";
        public static string StringDocaveSP2007ArchiveEndUserArchvingUpgradeExePath = "\\bin\\DocAve.SP2007.Archive.EndUserArchivingUpgrade.exe";

        public static string StringDocAveSP2010PackageCommonAgentInstallDllPath = "\\bin\\DocAve.SP2010.PackageCommon.AgentInstall.dll";
    }
}
