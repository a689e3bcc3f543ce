// Stand-in for Microsoft.SharePoint.SPField, SPFieldCollection and SPFieldType: a column of a list (a
// Field element of a List in the farm XML: title, internalName, type, hidden).
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public enum SPFieldType
    {
        Invalid = 0,
        Integer = 1,
        Text = 2,
        Note = 3,
        DateTime = 4,
        Counter = 5,
        Choice = 6,
        Lookup = 7,
        Boolean = 8,
        Number = 9,
        Currency = 10,
        URL = 11,
        Computed = 12,
        User = 20
    }

    public class SPField
    {
        private string mTitle;
        private string mInternalName;
        private SPFieldType mType;
        private bool mHidden;
        private Guid mId;

        public Guid Id
        {
            get { return mId; }
        }

        public string Title
        {
            get { return mTitle; }
        }

        public string InternalName
        {
            get { return mInternalName; }
        }

        public SPFieldType Type
        {
            get { return mType; }
        }

        public bool Hidden
        {
            get { return mHidden; }
        }

        internal static SPField Load(XElement e)
        {
            return new SPField
            {
                mId = SPStandIn.IdOf(e),
                mTitle = SPStandIn.Str(e, "title", ""),
                mInternalName = SPStandIn.Str(e, "internalName", SPStandIn.Str(e, "title", "")),
                mType = (SPFieldType)Enum.Parse(typeof(SPFieldType), SPStandIn.Str(e, "type", "Text"), true),
                mHidden = SPStandIn.Flag(e, "hidden")
            };
        }

        internal XElement Write()
        {
            return new XElement("Field", new XAttribute("id", mId), new XAttribute("title", mTitle), new XAttribute("internalName", mInternalName),
                new XAttribute("type", mType), mHidden ? new XAttribute("hidden", "true") : null);
        }
    }

    public class SPFieldCollection : SPBaseCollection<SPField>
    {
        internal SPFieldCollection(Func<IEnumerable<SPField>> source) : base(source)
        {
        }
    }
}
