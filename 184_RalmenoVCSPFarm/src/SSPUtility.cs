/*
 * Holds only private static state: a logger, an object slot and a Type slot that starts null. All
 * three are shared across the AppDomain.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;

namespace Ralmeno.VCSPFarm
{
    public class SSPUtility
    {
        private static EvtaBex mLog = EvtaBex.GetDefaultLogger();
        //For SearchServiceInstance - UpdateObjectProperty
        private static object searchHelper;
        private static Type officeServerSspUtilityType = null;
    }
}
