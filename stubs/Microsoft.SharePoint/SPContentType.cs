// Stand-in for Microsoft.SharePoint.SPContentType and SPContentTypeCollection: a list's content types
// by name (a List's ContentType elements in the farm file; "Document" or "Item" when it names none).
using System.Collections.Generic;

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
        }
    }
}
