/*
 * Message processor for backup members that keeps a private EvtaBex log reference, set to null at
 * creation.
 */
using Ralmeno.Common;
using Ralmeno.SP2007Farm;
using Ralmeno.VCSPFarm;

namespace Ralmeno.VCSPFarm
{
    class BackupMemberMessageProcessor : IMessageProcessor
    {
        EvtaBex mLog = null;
    }

}
