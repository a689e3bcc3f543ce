/*
 * Process-starting helper class that shares one static EvtaBex logger and imports the WMI and
 * registry namespaces.
 */
using System.Management;

using Microsoft.Win32;

using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    [AveVersion("$Revision: 123962 $")]
    public class ProcessStartor
    {
        private static EvtaBex mLog;
	}
}
