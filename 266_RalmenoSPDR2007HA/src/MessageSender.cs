using System.Net.Sockets;
using Ralmeno.Common;
using Ralmeno.SPDR2007HAUtility;
using Microsoft.SharePoint;

namespace Ralmeno.SPDR2007HA
{
    /// <summary>
    /// Logger only; it is shared with every other class through EvtaBex.Instance.
    /// </summary>
    [AveVersionAttribute("$Revision: 103700 $")]
    public class MessageSender
    {

        private static EvtaBex mLog = EvtaBex.Instance;
    }
}
