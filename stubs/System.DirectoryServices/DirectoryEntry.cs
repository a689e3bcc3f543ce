// Stand-in for System.DirectoryServices.DirectoryEntry bound to an IIS:// metabase path: the
// node's properties are read when the entry is made and written back by CommitChanges.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
    public class DirectoryEntry : IDisposable
    {
        private readonly string path;
        private MetabaseNode node;
        private PropertyCollection properties;

        public DirectoryEntry(string path)
        {
            this.path = path;
        }

        /// <summary>Binds on first use; a path with no node fails as ADSI does.</summary>
        private MetabaseNode Node
        {
            get
            {
                if (node == null)
                {
                    node = Metabase.Find(path);
                    if (node == null)
                    {
                        throw new COMException("The system cannot find the path specified.", unchecked((int)0x80070003));
                    }
                }
                return node;
            }
        }

        public string SchemaClassName { get { return Node.SchemaClassName; } }

        public PropertyCollection Properties
        {
            get
            {
                if (properties == null)
                {
                    Dictionary<string, ArrayList> copy = new Dictionary<string, ArrayList>(StringComparer.OrdinalIgnoreCase);
                    foreach (KeyValuePair<string, ArrayList> p in Node.Properties)
                    {
                        copy[p.Key] = new ArrayList(p.Value);
                    }
                    properties = new PropertyCollection(copy);
                }
                return properties;
            }
        }

        public void CommitChanges()
        {
            if (properties != null)
            {
                Metabase.Commit(path, properties.Values);
            }
        }

        public void Dispose()
        {
        }
    }
}
