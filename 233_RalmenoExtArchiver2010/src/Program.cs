/*
 * Command-line entry point that picks a blob-store processor from the first argument and runs it.
 * The argument is matched by case-insensitive prefix against processorDic, the matching type is
 * created by name, and its Process method does the work. CommonUtility.Init runs before the
 * processor is built so the processor can read the shared config, and for "Setting" the second
 * argument is parsed as a Guid first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralmeno.Common;
using System.Reflection;

namespace Ralmeno.ExtArchiver2010
{
    class Program
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Keys are command prefixes and values are full type names. No key is a prefix of another,
        /// so any argument matches at most one entry.
        /// </summary>
        private static Dictionary<string, string> processorDic = new Dictionary<string, string>
            {
                {"PackageInstall", "Ralmeno.ExtArchiver2010.AveRBSPackageProcessor"},
                {"PackageUninstall", "Ralmeno.ExtArchiver2010.AveRBSPackageUninstallProcessor"},
                {"Setting", "Ralmeno.ExtArchiver2010.AveRBSBlobStoreProcessor"}
            };

        static void Main(string[] args)
        {
            mLog.Log(JallaZa.Info, "Enter NorreZo.BlobStore.InstallManager.exe");

            if (args == null || args.Length == 0)
            {
                mLog.Log(JallaZa.Info, "AR10Assis000000077");
                return;
            }

            // Prefix match, so "packageuninstall-x" also selects the uninstall processor.
            IEnumerable<string> query = from pair in processorDic where args[0].ToLower().StartsWith(pair.Key.ToLower()) select pair.Value;
            IList<string> classnames = query.ToList();
            if (classnames.Count == 0)
            {
                mLog.Log(JallaZa.Info, "AR10Assis000000077");
                return;
            }

            //setting CommonUtility
            CommonUtility.Init();

            // Class names are full type names that must implement INorreZoBlobStoreProcessor.
            // The package installer is in the library (part 176), the other two in this program.
            INorreZoBlobStoreProcessor processor = (INorreZoBlobStoreProcessor)(Assembly.GetExecutingAssembly().CreateInstance(classnames[0]) ?? typeof(INorreZoBlobStoreProcessor).Assembly.CreateInstance(classnames[0]));
            try
            {
                //set message file id
                if (args[0].ToLower() == "Setting".ToLower())
                {
                    CommonUtility.mConfig.MessageFileID = new System.Guid(args[1]);
                }
                processor.Process();
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "error occurred when processing reqest", ex.ToString());
            }

        }
    }
}
