// Stand-in for Microsoft.SharePoint.SPContentTypeId: a content type id as its hex string ("0x0108...");
// a child id starts with its parent's.
using System;

namespace Microsoft.SharePoint
{
    public struct SPContentTypeId
    {
        private readonly string value;

        public static readonly SPContentTypeId Empty = new SPContentTypeId();

        public SPContentTypeId(string id)
        {
            value = id;
        }

        public bool IsParentOf(SPContentTypeId id)
        {
            return value != null && id.value != null && id.value.StartsWith(value, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator ==(SPContentTypeId a, SPContentTypeId b)
        {
            return string.Equals(a.value, b.value, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(SPContentTypeId a, SPContentTypeId b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is SPContentTypeId && this == (SPContentTypeId)obj;
        }

        public override int GetHashCode()
        {
            return (value ?? "").ToLowerInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return value ?? "";
        }
    }
}
