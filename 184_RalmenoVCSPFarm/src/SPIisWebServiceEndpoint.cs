/*
 * Describes an IIS service endpoint in two shapes. SPIisWebServiceEndpointRef is a FarmObjectRef
 * carrying a binding name, relative address and host name. SPIisWebServiceEndpointWrapper is a
 * FarmPersistedObject with the same three strings plus an IsDefault flag.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.VCSPFarm;
using Microsoft.SharePoint.Administration;
using Ralmeno.Sms;


namespace Ralmeno.VCSPFarm
{
    public class SPIisWebServiceEndpointRef : FarmObjectRef
    {
        public string BindingName { get; set; }
        public string RelativeAddress { get; set; }
        public string HostName { get; set; }
    }

    public class SPIisWebServiceEndpointWrapper : FarmPersistedObject
    {
        public String BindingName { get; set; }
        public String RelativeAddress { get; set; }
        public String HostName { get; set; }
        public Boolean IsDefault { get; set; }
    }
}
