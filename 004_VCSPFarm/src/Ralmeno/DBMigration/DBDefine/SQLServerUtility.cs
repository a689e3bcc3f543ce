using System.Xml;
using System.Xml.Serialization;
using Ralmeno.VCSPFarm;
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
            using (XmlReader reader = XmlToObjectConverter.CreateReader(xml))
            {
                return (NativeJobInfo)new XmlSerializer(typeof(NativeJobInfo)).Deserialize(reader);
            }
        }
    }
}
