using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// Takes one content database off the provider, as the package uninstall does for all of them.
    /// </summary>
    public class Uninstaller
    {
        static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);

        public void Run(string contentDBConnString, Guid contentDBId, SPWebApplication webApp)
        {
            // Throws when no content database of webApp has this id.
            SPContentDatabase contentDB = (from SPContentDatabase item in webApp.ContentDatabases
                                           where item.Id == contentDBId
                                           select item).ToList()[0];
            Run(contentDBConnString, contentDBId, contentDB, webApp.Name);
        }

        /// <summary>
        /// The main window's form: the content database is given with the name of its web application.
        /// </summary>
        public void Run(string contentDBConnString, Guid contentDBId, SPContentDatabase contentDB, string webAppName)
        {
            mLog.Log(JallaZa.Info, "Start to Uninstall BlobStore: " + webAppName + " " + contentDBId);
            CommonUtility.ClosePool(contentDBConnString);
            SPRemoteBlobStorageSettings rbsSetting = contentDB.RemoteBlobStorageSettings;
            rbsSetting.MinimumBlobStorageSize = long.MaxValue;
            rbsSetting.SetActiveProviderName("");
            contentDB.Update();
            // Moves blobs held by the external store back into the content database.
            rbsSetting.Migrate();
        }
    }
}
