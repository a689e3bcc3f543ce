/*
 * Base class of the backup types; each instance gets its own logger.
 */
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    public class NativeBackupDB
    {
        protected EvtaBex mLog = new EvtaBex();
    }
}
