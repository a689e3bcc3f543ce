/*
 * Holds static state for the assembly: an EvtaBex instance, two public strings that start empty,
 * and an AveCrypto field.
 */
using System.Web;
using System.Xml.Serialization;
using Ralmeno.SPDR2007HA.Message;

using Ralmeno.SPDR2007HA;
using Ralmeno.Common;
using System.Xml.Serialization.Advanced;
using System.Security.Principal;
using Ralmeno.SPDR2007HA.Utility;
using System.Security.Cryptography;
using System.ServiceProcess;
using Microsoft.Win32;

namespace Ralmeno.SPDR2007HA
{
    [AveVersion("$Revision: 115013 $")]
    internal class WebApp
    {
        private static EvtaBex mLog = AveLog.GetService(typeof(WebApp));
        public static string mmerr = "";
        public static string boffline = "";
        /// <summary>
        /// Has no initializer, so it stays null until some code assigns it.
        /// </summary>
        private static AveCrypto cryptopass;
    }
}
