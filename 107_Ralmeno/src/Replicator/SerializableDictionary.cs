/*
 * Generic Dictionary that adds IXmlSerializable so XmlSerializer can write and read it. Each pair
 * becomes an Item element containing Key and Value elements, and each of those holds the
 * XmlSerializer output for its type. The public constructors pass straight through to Dictionary.
 * The protected one lets binary deserialization rebuild the dictionary.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Ralmeno.Replicator
{
    [XmlRoot("SerializableDictionary")]
    [Serializable] 
    public class SerializableDictionary<TKey, TValue>:Dictionary<TKey,TValue>,IXmlSerializable
    {
        public SerializableDictionary():base()
        {
        }
        public SerializableDictionary(IDictionary<TKey,TValue> dictionary):base(dictionary)
        {
        }
        public SerializableDictionary(IEqualityComparer<TKey> comparer):base(comparer)
        {

        }
        public SerializableDictionary(int capacity):base(capacity)
        {
 
        }

        public SerializableDictionary(int capacity, IEqualityComparer<TKey> comparer):base(capacity,comparer)
        {
        }

        protected SerializableDictionary(SerializationInfo info, StreamingContext context):  base(info, context)
        {
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // An empty wrapper element holds no pairs, so reading past it leaves the reader just
            // after the element.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // Steps past the wrapper's start tag. The loop then reads Item elements until the
            // wrapper's end tag, and MoveToContent skips whitespace between items. Any element not
            // named exactly Item, Key or Value makes ReadStartElement throw.
            reader.Read();
            for (; reader.NodeType != System.Xml.XmlNodeType.EndElement; reader.MoveToContent())
            {
                reader.ReadStartElement("Item");
                reader.ReadStartElement("Key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("Value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                // Add throws on a duplicate key, so a file with repeated keys fails to load.
                // Entries already present are kept, so reading into a non-empty dictionary merges
                // into it.
                this.Add(key, value);
                reader.ReadEndElement();
            }
            // Consumes the wrapper's end tag so the outer reader continues at the next sibling.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the items; the caller writes the wrapper element, which matches what ReadXml
        /// expects to find around them.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("Item");

                writer.WriteStartElement("Key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("Value");
                valueSerializer.Serialize(writer, this[key]);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
    }
}
