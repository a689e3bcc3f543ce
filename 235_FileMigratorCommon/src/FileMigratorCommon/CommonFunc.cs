/*
 * Holds a static EvtaBex field and a public static AGENTTYPE integer shared process-wide.
 */
using Ralmeno.Common;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;
using System.Runtime.CompilerServices;
namespace FileMigratorCommon
{
    [AveVersion("$Revision: 113888 $")]
    public class CommonFunc
    {
        private static EvtaBex mLog;

        public static int AGENTTYPE;
    }
}
