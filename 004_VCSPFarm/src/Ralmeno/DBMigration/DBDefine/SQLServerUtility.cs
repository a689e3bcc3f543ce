using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Ralmeno.VCSPFarm.Message;

namespace Ralmeno.DBMigration.DBDefine
{
    /// <summary>
    /// Reads the native job of a NativeMemberControl message (a NativeJobInfo element, one child
    /// element per field).
    /// </summary>
    public class SQLServerUtility
    {
        public static NativeJobInfo ToNativeJobInfo(string xml)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                return (NativeJobInfo)new XmlSerializer(typeof(NativeJobInfo)).Deserialize(reader);
            }
        }
    }
}
