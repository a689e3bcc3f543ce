// Stand-in for Microsoft.SharePoint.SPField, SPFieldCollection and SPFieldType: a column of a list (a
// Field element of a List in the farm XML: title, internalName, type, hidden, fromBaseType, readOnly,
// required; a Choice column holds its choices as Choice elements).
using System;
using System.Collections.Generic;
using System.Linq;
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
        private bool mFromBaseType;
        private bool mReadOnlyField;
        private bool mRequired;

        internal SPField()
        {
        }

        /// <summary>A custom column type's column of this name.</summary>
        protected SPField(string name)
        {
            mTitle = name;
            mInternalName = name;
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

        public Guid Id
        {
            get { return mId; }
        }

        public bool FromBaseType
        {
            get { return mFromBaseType; }
        }

        public bool ReadOnlyField
        {
            get { return mReadOnlyField; }
        }

        public bool Required
        {
            get { return mRequired; }
        }

        public string StaticName
        {
            get { return mInternalName; }
        }

        /// <summary>Writes the farm back with the column's changed settings.</summary>
        public void Update()
        {
            SPStandIn.Save();
        }

        internal static SPField Load(XElement e)
        {
            SPFieldType type = (SPFieldType)Enum.Parse(typeof(SPFieldType), SPStandIn.Str(e, "type", "Text"), true);
            SPField field = type == SPFieldType.Choice ? new SPFieldChoice(e.Elements("Choice").Select(c => c.Value)) : new SPField();
            field.mId = SPStandIn.IdOf(e);
            field.mTitle = SPStandIn.Str(e, "title", "");
            field.mInternalName = SPStandIn.Str(e, "internalName", field.mTitle);
            field.mType = type;
            field.mHidden = SPStandIn.Flag(e, "hidden");
            field.mFromBaseType = SPStandIn.Flag(e, "fromBaseType");
            field.mReadOnlyField = SPStandIn.Flag(e, "readOnly");
            field.mRequired = SPStandIn.Flag(e, "required");
            return field;
        }

        internal XElement Write()
        {
            return new XElement("Field", new XAttribute("id", mId), new XAttribute("title", mTitle), new XAttribute("internalName", mInternalName),
                new XAttribute("type", mType), mHidden ? new XAttribute("hidden", "true") : null,
                mFromBaseType ? new XAttribute("fromBaseType", "true") : null, mReadOnlyField ? new XAttribute("readOnly", "true") : null,
                mRequired ? new XAttribute("required", "true") : null,
                this is SPFieldChoice ? ((SPFieldChoice)this).Choices.Cast<string>().Select(c => new XElement("Choice", c)) : null);
        }
    }

    public class SPFieldCollection : SPBaseCollection<SPField>
    {
        internal SPFieldCollection(Func<IEnumerable<SPField>> source) : base(source)
        {
        }

        /// <summary>True when a column has this title or internal name.</summary>
        public bool ContainsField(string fieldName)
        {
            return Find(fieldName) != null;
        }

        public SPField GetField(string strName)
        {
            SPField field = Find(strName);
            if (field == null)
                throw new ArgumentException("Value does not fall within the expected range.");
            return field;
        }

        private SPField Find(string name)
        {
            return Source().FirstOrDefault(f => f.Title == name || f.InternalName == name);
        }

        /// <summary>The column of that title (or internal name).</summary>
        public SPField this[string strDisplayName]
        {
            get { return GetField(strDisplayName); }
        }
    }
}
