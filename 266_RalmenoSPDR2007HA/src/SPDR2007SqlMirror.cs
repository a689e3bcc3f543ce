/*
 * Holds a static EvtaBex reference and two static strings, a master key password and an endpoint
 * name, which all callers share.
 */
using System;
using Ralmeno.Common;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 106697 $")]
    public class SPDR2007SqlMirror
    {
        private static EvtaBex mLog = EvtaBex.Instance;
         
        public static String masterKeyPassword;
        public static string sqlMirrorEndpointName;
    }
}
