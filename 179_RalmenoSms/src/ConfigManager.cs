/*
 * Holds a static logger and a static get-only flag, IsCurrentJobForceStop, read through a
 * non-inlined getter.
 */
using Ralmeno.Common;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Security;

namespace Ralmeno.Sms
{
    public class ConfigManager
    {
        private static EvtaBex mLog;

        public static bool IsCurrentJobForceStop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
