// Stand-in for System.DirectoryServices.DirectorySearcher and its results: FindAll evaluates the LDAP
// filter (RFC 4515: &, |, !, equality, presence and * substrings; values case-insensitive, \XX escapes)
// over the objects of the search root's domain in the directory of the stand-in (Directory.cs).
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.DirectoryServices
{
    public class DirectorySearcher
    {
        private readonly DirectoryEntry searchRoot;

        public DirectorySearcher(DirectoryEntry searchRoot)
        {
            this.searchRoot = searchRoot;
        }

        public string Filter { get; set; }

        /// <summary>The properties to load: every result here holds all of its object's properties.</summary>
        public Collections.Specialized.StringCollection PropertiesToLoad { get; } = new Collections.Specialized.StringCollection();

        public SearchResultCollection FindAll()
        {
            DirectoryDomain domain = searchRoot.Domain;
            List<SearchResult> results = new List<SearchResult>();
            foreach (DirectoryObject o in domain.Objects)
            {
                int at = 0;
                if (Matches(Filter, ref at, o))
                {
                    results.Add(new SearchResult(searchRoot, o));
                }
            }
            return new SearchResultCollection(results);
        }

        /// <summary>Evaluates the filter item that starts at <paramref name="at"/> and moves past it.</summary>
        private static bool Matches(string filter, ref int at, DirectoryObject o)
        {
            if (filter[at] != '(')
            {
                throw new ArgumentException("The (" + filter + ") search filter is invalid.");
            }
            at++;
            char op = filter[at];
            bool result;
            if (op == '&' || op == '|' || op == '!')
            {
                at++;
                result = op == '&';
                while (filter[at] == '(')
                {
                    bool one = Matches(filter, ref at, o);
                    result = op == '&' ? result && one : op == '|' ? result || one : !one;
                }
            }
            else
            {
                int end = filter.IndexOf(')', at);
                string item = filter.Substring(at, end - at);
                at = end;
                int eq = item.IndexOf('=');
                result = Compare(o, item.Substring(0, eq), item.Substring(eq + 1));
            }
            if (filter[at] != ')')
            {
                throw new ArgumentException("The (" + filter + ") search filter is invalid.");
            }
            at++;
            return result;
        }

        private static bool Compare(DirectoryObject o, string attribute, string value)
        {
            ArrayList values;
            if (!o.Properties.TryGetValue(attribute, out values) || values.Count == 0)
            {
                return false;
            }
            string pattern = "^" + string.Join(".*", Array.ConvertAll(value.Split('*'), part => Regex.Escape(
                Regex.Replace(part, @"\\([0-9a-fA-F]{2})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString())))) + "$";
            foreach (object v in values)
            {
                if (v is string && Regex.IsMatch((string)v, pattern, RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class SearchResult
    {
        private readonly DirectoryEntry root;
        private readonly DirectoryObject entryObject;

        internal SearchResult(DirectoryEntry root, DirectoryObject entryObject)
        {
            this.root = root;
            this.entryObject = entryObject;
            Properties = new ResultPropertyCollection(entryObject.Properties);
        }

        public string Path
        {
            get { return "LDAP://" + root.Path.Substring(root.Path.IndexOf("://", StringComparison.Ordinal) + 3).Split('/')[0] + "/" + entryObject.DistinguishedName; }
        }

        public ResultPropertyCollection Properties { get; private set; }

        /// <summary>The found object's entry, bound with the search root's credentials.</summary>
        public DirectoryEntry GetDirectoryEntry()
        {
            return new DirectoryEntry(Path, root.Username, root.Password);
        }
    }

    public class SearchResultCollection : IEnumerable, IDisposable
    {
        private readonly List<SearchResult> results;

        internal SearchResultCollection(List<SearchResult> results)
        {
            this.results = results;
        }

        public int Count { get { return results.Count; } }

        public SearchResult this[int index] { get { return results[index]; } }

        public IEnumerator GetEnumerator()
        {
            return results.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ResultPropertyCollection
    {
        private readonly Dictionary<string, ArrayList> values;

        internal ResultPropertyCollection(Dictionary<string, ArrayList> values)
        {
            this.values = values;
        }

        public bool Contains(string propertyName)
        {
            ArrayList list;
            return values.TryGetValue(propertyName, out list) && list.Count > 0;
        }

        /// <summary>The property's values; an empty collection when the object has none.</summary>
        public ResultPropertyValueCollection this[string name]
        {
            get
            {
                ArrayList list;
                return new ResultPropertyValueCollection(values.TryGetValue(name, out list) ? list : new ArrayList());
            }
        }
    }

    public class ResultPropertyValueCollection
    {
        private readonly ArrayList values;

        internal ResultPropertyValueCollection(ArrayList values)
        {
            this.values = values;
        }

        public object this[int index] { get { return values[index]; } }
    }
}
