// Stand-in for Microsoft.SharePoint.SPContentType and SPContentTypeCollection: a list's content types
// (ContentType elements of a List, with name= and id=); an item names its own in its ContentTypeId
// field, else it has the list's first.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPContentType
    {
        internal string name;
        internal SPContentTypeId id;

        public string Name
        {
            get { return name; }
        }

        public SPContentTypeId Id
        {
            get { return id; }
        }

        /// <summary>The content type this one derives from: its id less the last step (two hex digits, or "00" and a GUID).</summary>
        public SPContentType Parent
        {
            get
            {
                string own = id.ToString();
                int step = own.Length > 34 && own.Substring(own.Length - 34, 2) == "00" ? 34 : 2;
                return new SPContentType { id = new SPContentTypeId(own.Substring(0, Math.Max(2, own.Length - step))) };
            }
        }
    }

    public class SPContentTypeCollection : SPBaseCollection<SPContentType>
    {
        internal SPContentTypeCollection(Func<IEnumerable<SPContentType>> source) : base(source)
        {
        }

        public SPContentType this[SPContentTypeId id]
        {
            get { return Source().FirstOrDefault(c => c.id == id); }
        }

        public SPContentType this[string name]
        {
            get { return Source().FirstOrDefault(c => c.name == name); }
        }

        /// <summary>The id of the collection's content type nearest below or at the given one.</summary>
        public SPContentTypeId BestMatch(SPContentTypeId id)
        {
            SPContentType best = Source().Where(c => id.IsParentOf(c.id))
                .OrderBy(c => c.id.ToString().Length).FirstOrDefault();
            return best == null ? SPContentTypeId.Empty : best.id;
        }
    }
}
