/*
 * Records one solution validator's id, sequence number and signature as plain values on a
 * FarmPersistedObject; ValidatorId is Guid.Empty until assigned.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPDefaultSolutionValidatorInfo : FarmPersistedObject
    {
        public int SequenceNumber { get; set; }
        public int Signature { get; set; }
        public Guid ValidatorId { get; set; }
    }
}
