/*
 * Pairs a SharePoint SPField with restore-time data for one column: backup name, column name,
 * value, a set flag and a row ordinal. The type, read-only, required and name properties read
 * straight from the wrapped field, so each throws NullReferenceException when mSPField is null.
 */
using System;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public class AveSPField
    {
        private SPField mSPField;
        public string mBackupName;
        public string mColumnName;
        public object mValue;
        public bool mHasSet;
        private int mRowOrdinal;
        public bool isDisplayColumn = false;
        public Guid mAssoicatedListId;

        public SPField Field
        {
            get { return mSPField; }
        }
        public int RowOrdinal
        {
            get { return mRowOrdinal; }
            set { mRowOrdinal = value; }
        }

        public SPFieldType mType
        {
            get { return mSPField.Type; }
        }

        public bool isFromBase
        {
            get { return mSPField.FromBaseType; }
        }

        public bool isUrl
        {
            get { return mSPField.Type == SPFieldType.URL; }
        }

        public bool isReadOnly
        {
            get { return mSPField.ReadOnlyField; }
        }

        /// <summary>
        /// Decides from the value, not the field type. A value whose string form starts with
        /// "&lt;FieldRef" counts as computed, and a null value gives false.
        /// </summary>
        public bool isComputedColumn
        {
            get
            {
                if (mValue != null && mValue.ToString().StartsWith("<FieldRef"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Only the exact Lookup type matches, so a User field returns false.
        /// </summary>
        public bool isLookupField
        {
	        get
            {
                if (mSPField.Type == SPFieldType.Lookup) return true;
                return false;
            }
        }

        /// <summary>
        /// The internal name, while mDisplayName gives the title shown in the UI.
        /// </summary>
        public string mName
        {
            get { return mSPField.InternalName; }
        }

        public string mDisplayName
        {
            get { return mSPField.Title; }
        }

        public bool Required
        {
            get { return mSPField.Required; }
        }
    }
}
