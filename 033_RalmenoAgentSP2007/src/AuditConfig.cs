/*
 * Provides a static audit time floor: SPUtility.MinTime in local time plus one millisecond.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.AgentSP2007
{
    public class AuditConfig
    {
        public static DateTime AuditMinTime = SPUtility.MinTime.ToLocalTime().AddMilliseconds(1.0);
    }
}
