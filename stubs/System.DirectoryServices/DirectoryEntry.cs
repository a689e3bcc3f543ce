// Stand-in for System.DirectoryServices.DirectoryEntry. On an IIS:// metabase path the node's properties
// are read when the entry is made and written back by CommitChanges, its children found and removed at once.
// On an LDAP:// (or GC:) path it binds,
// on first use, to the directory of the stand-in (Directory.cs): LDAP://server names a domain by its DNS
// or NetBIOS name or its domain controller's name or address, LDAP://server/DN an object in it, and a
// given user and password must be an account of the directory with that password.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
    public class DirectoryEntry : IDisposable
    {
        private readonly string path;
        private readonly string username;
        private readonly string password;
        private MetabaseNode node;
        private PropertyCollection properties;
        private DirectoryDomain domain;
        private DirectoryObject entryObject;

        public DirectoryEntry(string path)
        {
            this.path = path;
        }

        public DirectoryEntry(string path, string username, string password)
        {
            this.path = path;
            this.username = username;
            this.password = password;
        }

        private bool IsMetabase { get { return path.StartsWith("IIS:", StringComparison.OrdinalIgnoreCase); } }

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

        /// <summary>The directory domain this entry is bound to (null for the GC: root).</summary>
        internal DirectoryDomain Domain
        {
            get
            {
                Bind();
                return domain;
            }
        }

        internal string Username { get { return username; } }

        internal string Password { get { return password; } }

        private void Bind()
        {
            if (domain != null || path.Equals("GC:", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            string rest = path.Substring(path.IndexOf("://", StringComparison.Ordinal) + 3);
            int slash = rest.IndexOf('/');
            DirectoryDomain d = Directory.FindDomain(slash < 0 ? rest : rest.Substring(0, slash));
            if (d == null)
            {
                throw new COMException("The server is not operational.", unchecked((int)0x8007203A));
            }
            if (username != null)
            {
                DirectoryObject account = Directory.FindAccount(username, d);
                if (account == null || account.Password != password)
                {
                    throw new COMException("The user name or password is incorrect.", unchecked((int)0x8007052E));
                }
            }
            if (slash >= 0)
            {
                string dn = rest.Substring(slash + 1);
                entryObject = d.Objects.Find(o => string.Equals(o.DistinguishedName, dn, StringComparison.OrdinalIgnoreCase));
                if (entryObject == null && !string.Equals(dn, d.DistinguishedName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new COMException("There is no such object on the server.", unchecked((int)0x80072030));
                }
            }
            domain = d;
        }

        public string Path { get { return path; } }

        /// <summary>The entry's relative name, e.g. "CN=John Doe" or, for a domain, "DC=corp"; a metabase node's last path segment ("1" of W3SVC/1).</summary>
        public string Name
        {
            get
            {
                if (IsMetabase)
                {
                    return path.Substring(path.LastIndexOf('/') + 1);
                }
                Bind();
                string dn = entryObject != null ? entryObject.DistinguishedName : domain != null ? domain.DistinguishedName : "GC:";
                return dn.Split(',')[0];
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
                    IEnumerable<KeyValuePair<string, ArrayList>> values;
                    if (IsMetabase)
                    {
                        values = Node.Properties;
                    }
                    else
                    {
                        Bind();
                        values = entryObject != null ? entryObject.Properties
                            : new Dictionary<string, ArrayList> { { "distinguishedName", new ArrayList { Domain.DistinguishedName } } };
                    }
                    foreach (KeyValuePair<string, ArrayList> p in values)
                    {
                        copy[p.Key] = new ArrayList(p.Value);
                    }
                    properties = new PropertyCollection(copy);
                }
                return properties;
            }
        }

        /// <summary>The children of a metabase node, or of GC:: the global catalog of each forest (its root domain).</summary>
        public DirectoryEntries Children
        {
            get
            {
                List<DirectoryEntry> children = new List<DirectoryEntry>();
                if (IsMetabase)
                {
                    foreach (string child in Metabase.ChildPaths(path))
                    {
                        children.Add(new DirectoryEntry(child));
                    }
                }
                else if (path.Equals("GC:", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (DirectoryDomain d in Directory.Domains)
                    {
                        if (string.Equals(d.Name, d.Forest, StringComparison.OrdinalIgnoreCase))
                        {
                            children.Add(new DirectoryEntry("GC://" + d.Name, username, password));
                        }
                    }
                }
                return new DirectoryEntries(children);
            }
        }

        public void CommitChanges()
        {
            if (properties != null && IsMetabase)
            {
                Metabase.Commit(path, properties.Values);
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Stand-in for System.DirectoryServices.DirectoryEntries: an entry's children.</summary>
    public class DirectoryEntries : IEnumerable
    {
        private readonly List<DirectoryEntry> entries;

        internal DirectoryEntries(List<DirectoryEntry> entries)
        {
            this.entries = entries;
        }

        public IEnumerator GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        /// <summary>The child of that name and schema class; ADSI's error when there is none.</summary>
        public DirectoryEntry Find(string name, string schemaClassName)
        {
            DirectoryEntry entry = entries.Find(e => string.Equals(e.Path.Substring(e.Path.LastIndexOf('/') + 1), name, StringComparison.OrdinalIgnoreCase)
                && string.Equals(e.SchemaClassName, schemaClassName, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
            {
                throw new COMException("The system cannot find the path specified.", unchecked((int)0x80070003));
            }
            return entry;
        }

        /// <summary>Deletes the child (a metabase node, with the nodes under it) at once.</summary>
        public void Remove(DirectoryEntry entry)
        {
            Metabase.Remove(entry.Path);
            entries.Remove(entry);
        }
    }
}
