/*
 * Carries a timer job definition's settings on a FarmPersistedObject as plain values, in two
 * groups marked by the inline comments. Server, service, web application, lock type and recurrence
 * are held as strings rather than object references, so no lookup or parsing happens here.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using System.DirectoryServices;
using BackupRestore.BackupManager.Export;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Ralmeno.Sms;



namespace Ralmeno.VCSPFarm
{
    public class SPJobDefinitionInfo : FarmPersistedObject
    {
        //for SPJobDefinition         
        public bool CanRenameOnRestore { get; set; }
        public string Description { get; set; }
        public ulong DiskSizeRequired { get; set; }
        public bool EnableBackup { get; set; }
        public bool IsRecurring { get; set; }
        /// <summary>
        /// DateTime.MinValue until set, as is RunNowTime; both keep whatever Kind the assigned
        /// value had.
        /// </summary>
        public DateTime LastRunTime { get; set; }
        public string LockType { get; set; }
        public string OriginatingServer { get; set; }
        public string Recurrence { get; set; }
        public DateTime RunNowTime { get; set; }
        public string Server { get; set; }
        public string Service { get; set; }
        public bool UsesTargetInstances { get; set; }
        public string WebApplication { get; set; }
        //for SPJobDefinition using migrate
        public bool CanSelectForBackup { get; set; }
        public bool CanSelectForRestore { get; set; }
        /// <summary>
        /// A plain int with no named bits defined here; any value is accepted.
        /// </summary>
        public int Flags { get; set; }
        public bool IsDisabled { get; set; }
        public bool Retry { get; set; }
        public string ScheduleType { get; set; }
        public bool SkipOriginatingServer { get; set; }
        public string Title { get; set; }
        public bool VerboseTracingEnabled { get; set; }
        public string TypeName { get; set; }        
    }
}
