/*
 * An ICheckExist checker with only a static logger field.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;
using System.Security.Principal;

namespace Ralmeno.Sms
{
    public partial class SPUtilityChecker : ICheckExist
    {
        private static EvtaBex mLog;
    }
}
