/*
 * Describes one list field held as an XmlElement (mXml) instead of a live SPField: display and
 * internal names, field type, base, read-only, required and computed flags, the associated list,
 * its columns and its row ordinal. All of these are exposed through read-only properties.
 */
using System.Xml;
using System.Collections;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007 {
    public class AveXmlField {
        private int mRowOrdinal;
        private bool mFromBase;
        private bool mReadOnly;
        private bool mRequired;
        private bool mComputed;
        private string mDisplayname;
        private string mInternalName;
        private string mAssoicatedList;
        private ArrayList mCols;
        private SPFieldType mFieldType;
        public XmlElement mXml;
        /// <summary>
        /// Static, so one name map is shared by every AveXmlField instance.
        /// </summary>
        private static Hashtable mFieldNameMap;

        public string FieldDisplayName { get { return mDisplayname; } }
        public string FieldInternalName { get { return mInternalName; } }

        public SPFieldType FieldType { get { return mFieldType; } }

        public bool FieldFromBase { get { return mFromBase; } }
        public bool FieldReadOnly { get { return mReadOnly; } }
        public bool FieldRequired { get { return mRequired; } }
        public bool FieldComputed { get { return mComputed; } }

        /// <summary>
        /// Returns the stored ArrayList itself, so callers can change its contents.
        /// </summary>
        public ArrayList FieldColumns { get { return mCols; } }

        public string FieldAssoicatedList { get { return mAssoicatedList; } }

        public int FieldRowOrdinal { get { return mRowOrdinal; } }
    }
}
