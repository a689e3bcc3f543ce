/*
 * Serves as the base record for shared services objects. It holds identity (a Guid id, names and a
 * type string), references to the parent, the farm and the owning SSP, a size, a status and
 * version numbers. SearchSharedApplicationWrapper derives from it. It is a plain class, not a
 * FarmPersistedObject, so it declares its own Id and Version.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Microsoft.SharePoint.Administration;
using BackupRestore.BackupManager.Export;
using Microsoft.Office.Server.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SSPObject
    {        

        /// <summary>
        /// These type-name strings are public static and not readonly, so any code can change them
        /// for every caller. Each is a namespace-qualified type name.
        /// </summary>
        public static string SSPTypeName = "Microsoft.Office.Server.Administration.SharedResourceProvider";
        public static string SharedComponentSecurityTypeName = "Microsoft.SharePoint.Search.Administration.SharedComponentSecurity";
        public static string UserProfileTypeName = "Microsoft.Office.Server.Administration.UserProfileApplication";
        public static string SessionStateTypeName = "Microsoft.Office.Server.Administration.SessionStateSettings";
        public static string IndexTypeName = "Microsoft.SharePoint.Portal.Search.SqlIndex";
        public static string SharedObjTypeName = "Microsoft.Office.Server.Administration.SharedObjectBase";

        public long FormatVersion { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public Guid Id { get; set; }
        public FarmObjectRef Parent { get; set; }
        public FarmObjectRef Farm { get; set; }
        public ulong DiskSizeRequired { get; set; }
        public bool IsValid { get; set; }
        public FarmObjectRef SSP { get; set; }
        public SPObjectStatus Status { get; set; }
        public long Version { get; set; }        
    }
}
