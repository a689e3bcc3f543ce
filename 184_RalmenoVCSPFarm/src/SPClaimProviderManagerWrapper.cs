/*
 * Wraps a list of claim provider define names on a FarmPersistedObject. The list starts null, and
 * duplicates or empty entries are not filtered.
 */
using System;
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPClaimProviderManagerWrapper : FarmPersistedObject
    {
        public List<String> claimProviderDefineNames { get; set; }
    }
}
