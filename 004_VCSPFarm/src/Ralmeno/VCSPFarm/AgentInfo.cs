using System.Xml.Serialization;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// An agent of the farm (host, port, agent type and its SharePoint account), the same record
    /// as the Sms farm's. Its XML type name differs from the base's only so that the XML
    /// serializer can tell the two apart.
    /// </summary>
    [XmlType("FarmAgentInfo")]
    public class AgentInfo : Ralmeno.Sms.AgentInfo
    {
    }
}
