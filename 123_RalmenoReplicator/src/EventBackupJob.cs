/*
 * Defines EventBackupJob, a JobBase that also implements ITransferNotifier and exposes a read-only
 * SmallJobID.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Ralmeno.Common;

using Ralmeno.DataTransfer;


using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;


using Ralmeno;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 107475 $")]
    public class EventBackupJob : JobBase, ITransferNotifier
    {
        /// <summary>
        /// Getter-only auto-property: it can be assigned only in a constructor or initializer of
        /// this class.
        /// </summary>
        public Guid SmallJobID
        {
            get;
        }
    }
}
