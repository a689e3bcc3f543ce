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
            mLog.Log(JallaZa.Info, "Start to Uninstall BlobStore");

            // Throws when no content database of webApp has this id.
            SPContentDatabase contentDB = (from SPContentDatabase item in webApp.ContentDatabases
                                           where item.Id == contentDBId
                                           select item).ToList()[0];
            CommonUtility.ClosePool(contentDBConnString);
            SPRemoteBlobStorageSettings rbsSetting = contentDB.RemoteBlobStorageSettings;
            rbsSetting.MinimumBlobStorageSize = long.MaxValue;
            rbsSetting.SetActiveProviderName("");
            contentDB.Update();
        }
    }
}
