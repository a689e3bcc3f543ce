/*
 * Extends SPDatabaseWrapper with Single Sign On settings: whether SSO is configured and a master
 * secret exists, the parent SSO service, admin and application manager groups, secret server,
 * audit purge days and ticket timeout. m_SsoDatabase keeps the underlying SsoDatabase object next
 * to these copied fields.
 */
using System;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using Microsoft.SharePoint.Portal.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Encapsulates the database of the Single Sign On (SSO) service.
    /// </summary>
    public class SsoDatabaseWrapper : SPDatabaseWrapper
    {

        [AveVersion("$Revision: 103708 $")]
        SsoDatabase m_SsoDatabase;

        #region Augmentation
            public bool IsSSOConfigured;

            public bool DoesMasterSecretExist;
            
            public FarmPersistedObject ParentSsoService;

            public string AdminGroup;
            public string ApplicationManagerGroup;
            public string SecretServer;
            public string MasterSecret;
            public uint PurgeAuditDays;
            public uint TicketTimeoutMin;
        #endregion
    }
}
