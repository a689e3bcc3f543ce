using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Reads the objects the manager sends inside a farm message (an agent, as AgentInfo,
    /// ControlAgentInfo or MemberAgentInfo, a BackupPlanInfo, a RestorePlanInfo) as the XML
    /// serializer writes them: one child element per field, whatever the element's own name.
    /// </summary>
    public class XmlToObjectConverter
    {
        public static AgentInfo ToAgentInfo(string xml)
        {
            return (AgentInfo)FromXml(typeof(AgentInfo), xml);
        }

        public static BackupPlanInfo ToBackupPlanInfo(string xml)
        {
            return (BackupPlanInfo)FromXml(typeof(BackupPlanInfo), xml);
        }

        public static RestorePlanInfo ToRestorePlanInfo(string xml)
        {
            return (RestorePlanInfo)FromXml(typeof(RestorePlanInfo), xml);
        }

        private static object FromXml(Type type, string xml)
        {
            using (XmlReader reader = CreateReader(xml))
            {
                reader.MoveToContent();
                return new XmlSerializer(type, new XmlRootAttribute(reader.LocalName)).Deserialize(reader);
            }
        }

        /// <summary>
        /// A reader that refuses a DTD and fetches nothing from outside the text; Serializer and
        /// SQLServerUtility read their messages through it too.
        /// </summary>
        internal static XmlReader CreateReader(string xml)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(new StringReader(xml), settings);
        }
    }
}
