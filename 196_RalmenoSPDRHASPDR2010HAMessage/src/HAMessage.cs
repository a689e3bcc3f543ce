/*
 * Base for the HA messages in this namespace, which inherit its identifier, session, sender name
 * and port fields.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;



namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    [AveVersion("$Revision: 107117 $")]
    public class HAMessage
    {
        public string mIdentifer;
        public string mSessionId;
		public string mMessageSender;
        public int mSenderPort;
    }
}
