using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Reads the objects the manager sends inside a farm message (AgentInfo, BackupPlanInfo,
    /// RestorePlanInfo elements) as the XML serializer writes them: one child element per field.
    /// </summary>
    public class XmlToObjectConverter
    {
        public static AgentInfo ToAgentInfo(string xml)
        {
            return (AgentInfo)FromXml(typeof(AgentInfo), "AgentInfo", xml);
        }

        public static BackupPlanInfo ToBackupPlanInfo(string xml)
        {
            return (BackupPlanInfo)FromXml(typeof(BackupPlanInfo), "BackupPlanInfo", xml);
        }

        public static RestorePlanInfo ToRestorePlanInfo(string xml)
        {
            return (RestorePlanInfo)FromXml(typeof(RestorePlanInfo), "RestorePlanInfo", xml);
        }

        private static object FromXml(Type type, string elementName, string xml)
        {
            XmlSerializer serializer = new XmlSerializer(type, new XmlRootAttribute(elementName));
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                return serializer.Deserialize(reader);
            }
        }
    }
}
