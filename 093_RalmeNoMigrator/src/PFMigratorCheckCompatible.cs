/*
 * Carries the inputs and outcome of a compatibility check: work path, file, plan and job names,
 * user, domain and password with an AveCrypto instance, a log, an error text and the compatible
 * flag.
 */
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public class PFMigratorCheckCompatible
    {
        public string workPath;
        public string fileName;
        public string planname;
        public string jobname;
        public string mError;
        public string mUser;
        public string mDomain;
        public string mPassword;
        public AveCrypto mDecrypt;
        public EvtaBex mLog;
        public bool compatible;
    }
}
