// Stand-in for the IIS metabase behind ADSI's IIS:// paths: nodes with a schema class and
// multi-valued properties, read from the XML file named by IISSTANDIN_METABASE on first use and
// written back on each commit. File layout:
//   <Metabase><Node path="W3SVC/1" class="IIsWebServer">
//     <Property name="LogType"><Value type="int">0</Value></Property>
//     <Property name="MimeMap"><MimeMap Extension=".xap" MimeType="..." /></Property>
//   </Node></Metabase>
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace System.DirectoryServices
{
    internal class MetabaseNode
    {
        public string SchemaClassName;
        public Dictionary<string, ArrayList> Properties = new Dictionary<string, ArrayList>(StringComparer.OrdinalIgnoreCase);
    }

    internal static class Metabase
    {
        private static readonly object sLock = new object();
        private static Dictionary<string, MetabaseNode> sNodes;

        private static string FilePath { get { return Environment.GetEnvironmentVariable("IISSTANDIN_METABASE"); } }

        /// <summary>"IIS://localhost/W3SVC/1" gives "W3SVC/1".</summary>
        public static string KeyOf(string adsPath)
        {
            string rest = adsPath.Substring(adsPath.IndexOf("://", StringComparison.Ordinal) + 3);
            int slash = rest.IndexOf('/');
            return slash < 0 ? string.Empty : rest.Substring(slash + 1).Trim('/').ToUpperInvariant();
        }

        public static MetabaseNode Find(string adsPath)
        {
            lock (sLock)
            {
                Load();
                MetabaseNode node;
                return sNodes.TryGetValue(KeyOf(adsPath), out node) ? node : null;
            }
        }

        public static void Commit(string adsPath, Dictionary<string, ArrayList> properties)
        {
            lock (sLock)
            {
                Load();
                MetabaseNode node = sNodes[KeyOf(adsPath)];
                foreach (KeyValuePair<string, ArrayList> p in properties)
                {
                    node.Properties[p.Key] = new ArrayList(p.Value);
                }
                Save();
            }
        }

        /// <summary>The ADSI paths of the nodes right under a node, e.g. "IIS://localhost/W3SVC/1/Filters/F1".</summary>
        public static List<string> ChildPaths(string adsPath)
        {
            lock (sLock)
            {
                Load();
                string key = KeyOf(adsPath) + "/";
                int server = adsPath.IndexOf("://", StringComparison.Ordinal) + 3;
                int slash = adsPath.IndexOf('/', server);
                string prefix = (slash < 0 ? adsPath : adsPath.Substring(0, slash)) + "/";
                List<string> paths = new List<string>();
                foreach (string k in sNodes.Keys)
                {
                    if (k.StartsWith(key, StringComparison.Ordinal) && k.IndexOf('/', key.Length) < 0)
                    {
                        paths.Add(prefix + k);
                    }
                }
                return paths;
            }
        }

        /// <summary>Deletes a node with the nodes under it.</summary>
        public static void Remove(string adsPath)
        {
            lock (sLock)
            {
                Load();
                string key = KeyOf(adsPath);
                foreach (string k in new List<string>(sNodes.Keys))
                {
                    if (k == key || k.StartsWith(key + "/", StringComparison.Ordinal))
                    {
                        sNodes.Remove(k);
                    }
                }
                Save();
            }
        }

        private static void Load()
        {
            if (sNodes != null)
            {
                return;
            }
            sNodes = new Dictionary<string, MetabaseNode>();
            if (string.IsNullOrEmpty(FilePath) || !IO.File.Exists(FilePath))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);
            foreach (XmlElement n in doc.DocumentElement.SelectNodes("Node"))
            {
                MetabaseNode node = new MetabaseNode { SchemaClassName = n.GetAttribute("class") };
                foreach (XmlElement p in n.SelectNodes("Property"))
                {
                    ArrayList values = new ArrayList();
                    foreach (XmlNode v0 in p.ChildNodes)
                    {
                        XmlElement v = v0 as XmlElement;
                        if (v == null)
                        {
                            continue;
                        }
                        if (v.Name == "MimeMap")
                        {
                            values.Add(new IISOle.MimeMapClass { Extension = v.GetAttribute("Extension"), MimeType = v.GetAttribute("MimeType") });
                        }
                        else if (v.GetAttribute("type") == "int")
                        {
                            values.Add(int.Parse(v.InnerText, CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            values.Add(v.InnerText);
                        }
                    }
                    node.Properties[p.GetAttribute("name")] = values;
                }
                sNodes[n.GetAttribute("path").Trim('/').ToUpperInvariant()] = node;
            }
        }

        private static void Save()
        {
            if (string.IsNullOrEmpty(FilePath))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Metabase");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, MetabaseNode> entry in sNodes)
            {
                XmlElement n = doc.CreateElement("Node");
                n.SetAttribute("path", entry.Key);
                n.SetAttribute("class", entry.Value.SchemaClassName);
                foreach (KeyValuePair<string, ArrayList> p in entry.Value.Properties)
                {
                    XmlElement pe = doc.CreateElement("Property");
                    pe.SetAttribute("name", p.Key);
                    foreach (object v in p.Value)
                    {
                        IISOle.IISMimeType mime = v as IISOle.IISMimeType;
                        XmlElement ve = doc.CreateElement(mime != null ? "MimeMap" : "Value");
                        if (mime != null)
                        {
                            ve.SetAttribute("Extension", mime.Extension);
                            ve.SetAttribute("MimeType", mime.MimeType);
                        }
                        else
                        {
                            if (v is int)
                            {
                                ve.SetAttribute("type", "int");
                            }
                            ve.InnerText = Convert.ToString(v, CultureInfo.InvariantCulture);
                        }
                        pe.AppendChild(ve);
                    }
                    n.AppendChild(pe);
                }
                root.AppendChild(n);
            }
            doc.Save(FilePath);
        }
    }
}
