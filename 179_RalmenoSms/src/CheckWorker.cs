/*
 * Groups the parts of an existence check: an ICheckExist checker, the user names to test, a
 * results map from int keys to int arrays, and a domain name. The static sleep fields are shared
 * by every instance, and the get-only properties have the same types as the checker, users and
 * results fields.
 */
using Ralmeno.Common;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Web.Security;

namespace Ralmeno.Sms
{
    public class CheckWorker
    {
        private static EvtaBex mLog;

        private ICheckExist mChecker;

        private List<string> mUsers;

        private Dictionary<int, int[]> mResults;

        private string mDomainName;

        private static int mSleepPerUser;

        private static int mSleepPerError;

        private static int mSleepPerSPCheck;

        public ICheckExist InternalChecker
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public List<string> Users
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public Dictionary<int, int[]> Results
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
    }
}
