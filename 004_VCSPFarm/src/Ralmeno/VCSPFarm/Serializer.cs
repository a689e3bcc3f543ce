using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Writes and reads the farm's remote messages as XML: the root element names the message's
    /// class (a RemoteMessage of this namespace), one child element per field.
    /// </summary>
    public class Serializer
    {
        public static string Serialize(RemoteMessage message)
        {
            XmlSerializer serializer = new XmlSerializer(message.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, message);
                return writer.ToString();
            }
        }

        public static object Deserialize(string data)
        {
            using (XmlReader reader = XmlToObjectConverter.CreateReader(data))
            {
                reader.MoveToContent();
                Type type = typeof(RemoteMessage).Assembly.GetType(typeof(RemoteMessage).Namespace + "." + reader.LocalName);
                if (type == null || !typeof(RemoteMessage).IsAssignableFrom(type))
                {
                    throw new InvalidOperationException("Not a farm message: " + reader.LocalName);
                }
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
