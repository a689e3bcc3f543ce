/*
 * Holds a pool id byte array that starts null, with the SQL connection, backup config, RBS stub
 * creator and current site id that go with it.
 */
using System;
using Ralmeno.Arch.common;
using Ralmeno.ExtArchiver2010.Backup;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    public class AveGetOrCreateValidPool
    {
        private byte[] poolId = null;
        SqlConnection mConn;
        ArchiveBackupConfig mConfig;
        AveRBSCreateStub mRBSCreateStub;
        Guid currentSiteId;
    }
}
