/*
 * Holds an outbound mobile service account: the password as a SecureString, user and service
 * details as plain strings and XML text, and a ServiceId Guid.
 */
using System;
using System.Security;
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPOutboundMobileServiceAccountInfo : FarmPersistedObject
    {
        public SecureString Password { get; set; }
        public string ServiceName { get; set; }
        public string ServiceUrl { get; set; }
        public string UserId { get; set; }
        public string UserInfoXml { get; set; }
        public string ServiceInfoXml { get; set; }
        public Guid ServiceId { get; set; }
    }
}
