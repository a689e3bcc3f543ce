/*
 * Wraps a SharePoint SPField together with the per-row state used during backup and restore:
 * column and backup names, the value to write, a set flag, display and hidden flags, and the
 * associated lookup list. Most properties read straight through to the wrapped field's type, flags
 * and names.
 */
using System;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007 {
    public class AveSPField {
        private SPField mSPField;
        public string mBackupName;
        public string mColumnName;
        private int mRowOrdinal;
        /// <summary>
        /// Starts as null and is typed object, so it can hold a value of any column type.
        /// </summary>
        public object mValue = null;
        public bool mHasSet;
        public bool isDisplayColumn;
        public Guid mAssoicatedListId;
        public string mAssoicatedList;
        public bool IsHidden;

        public SPField Field {
            get { return mSPField; }
        }

        public int RowOrdinal {
            get { return mRowOrdinal; }
            set { mRowOrdinal = value; }
        }

        /// <summary>
        /// Despite the m prefix this is a property, not a field. It reads the wrapped field's
        /// SPFieldType and throws NullReferenceException when no field is wrapped.
        /// </summary>
        public SPFieldType mType {
            get { return mSPField.Type; }
        }

        /// <summary>
        /// This is the only property that tolerates a null mSPField and reports false in that case.
        /// The other field-backed properties dereference mSPField directly.
        /// </summary>
        public bool isFromBase {
            // mSPField == null means it's a new field added & not from base
            get { return (mSPField != null) ? mSPField.FromBaseType : false; }
        }

        public bool isUrl {
            get { return (mSPField.Type == SPFieldType.URL); }
        }

        public bool isReadOnly {
            get { return mSPField.ReadOnlyField; }
        }

        public bool isComputedColumn {
            get { return mSPField.Type == SPFieldType.Computed; }
        }

        public bool isLookupField {
            get { return mSPField.Type == SPFieldType.Lookup; }
        }

        public bool isUserField {
            get { return mSPField.Type == SPFieldType.User; }
        }

        public bool isNoteField {
            get { return mSPField.Type == SPFieldType.Note; }
        }

        public string mName {
            get { return this.mSPField.StaticName; }
        }

        public string mDisplayName {
            // Returns the field's InternalName, while mName above returns its StaticName.
            get { return this.mSPField.InternalName; }
        }

        public bool Required {
            get { return this.mSPField.Required; }
        }
    }
}
