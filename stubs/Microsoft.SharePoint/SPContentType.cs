// Stand-in for Microsoft.SharePoint.SPContentType and SPContentTypeCollection: a list's content types
// by name (a List's ContentType elements in the farm file; "Document" or "Item" when it names none).
using System.Collections.Generic;

// (ContentType elements of a List, with name= and id=); an item names its own in its ContentTypeId
// field, else it has the list's first.
using System;
using System.Collections.Generic;
using System.Linq;

// Stand-in for Microsoft.SharePoint.SPContentType and SPContentTypeId: the NA2007 destination item
// and web keep a content type and content type ids in fields; they call none of their members.
namespace Microsoft.SharePoint
{
    public class SPContentType
    {
        public SPContentType(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>The content type's id: 0x0120 for a folder, 0x0101 for a document, 0x01 for an item.</summary>
        public SPContentTypeId Id
        {
            get { return new SPContentTypeId(Name == "Folder" ? "0x0120" : Name == "Document" ? "0x0101" : "0x01"); }
        }
    }

    public struct SPContentTypeId
    {
        private readonly string mId;

        public SPContentTypeId(string id)
        {
            mId = id;
        }

        public override string ToString()
        {
            return mId;
        }
    }

    public class SPContentTypeCollection : List<SPContentType>
    {
        public SPContentType this[string name]
        {
            get { return Find(c => c.Name == name); }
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
