using System.Xml;
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.SPDRHA.SPDRHAUtility; 

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    /// <summary>
    /// Every field is an XmlAttribute, so only simple types fit here; a nested object would need a
    /// plain element instead.
    /// </summary>
    public class FileReceiverInfo
    {
        [XmlAttribute]
        public string AgentName;
        [XmlAttribute]
        public string AgentAddress;
        /// <summary>
        /// Stays 0 when the receiver does not fill it in, as int fields default to zero.
        /// </summary>
        [XmlAttribute]
        public int Port;
        [XmlAttribute]
        public string Error;
        [XmlAttribute]
        public int ProcessId; //Send file process on remote host
        [XmlAttribute]
        public string Identifer; //Actually send file process guid
        [XmlAttribute]
        public string SessionId;  //Actually send control process guid
        [XmlAttribute]
        public string KeepAliveSessionId;//Check if control alive
        [XmlAttribute]
        public string KeepAliveIdentifier;//Check if send file alive

    }
}
