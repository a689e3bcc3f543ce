using System;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// Whether a content database keeps its blobs through this product's RBS provider, as the main
    /// window's Check button shows it.
    /// </summary>
    public static class EnableStatusProcessor
    {
        /// <summary>
        /// 0 enabled with this provider active, 1 no database, 2 the RBS assembly missing, 3 the RBS
        /// tables missing in the database, 4 not enabled (or another provider active).
        /// </summary>
        public static int CheckEnableStatus(SPContentDatabase db)
        {
            if (db == null)
                return 1;
            if (!InstallationChecker.AssemblyInstalled)
                return 2;
            SPRemoteBlobStorageSettings settings = db.RemoteBlobStorageSettings;
            if (!settings.Installed())
                return 3;
            CommonUtility.Init();
            if (settings.Enabled && string.Compare(settings.ActiveProviderName, CommonUtility.mConfig.ProviderName, true) == 0)
                return 0;
            return 4;
        }
    }
}
