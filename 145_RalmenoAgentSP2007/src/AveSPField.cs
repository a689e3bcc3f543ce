/*
 * Wraps a SharePoint SPField together with per-row state used when reading or writing column
 * values: a backup name, a column name, a row ordinal, the value itself and a flag telling whether
 * that value was set. Most properties forward straight to the wrapped field, so Type, StaticName,
 * Title, Required, ReadOnlyField and FromBaseType are read from it at each access rather than
 * cached. mSPField is private and has no setter here, so it must be assigned before any forwarding
 * property is read. If it is still null, every one of them throws a NullReferenceException.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;

namespace Ralmeno.AgentSP2007
{
    public class AveSPField
    {
        /// <summary>
        /// The wrapped field: Field returns it, and every derived property below dereferences it.
        /// </summary>
        private SPField mSPField;
        public string mBackupName;
        public string mColumnName;
        private int mRowOrdinal;
        public object mValue;
        /// <summary>
        /// Lets callers tell a value that was never set apart from one deliberately set to null,
        /// which mValue alone cannot show.
        /// </summary>
        public bool mHasSet;

        public SPField Field
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mSPField;
            }
        }

        public int RowOrdinal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mRowOrdinal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mRowOrdinal = value;
            }
        }

        public SPFieldType mType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Despite the m prefix this is a computed property, not a field. It reflects
                // Field.Type at each read.
                return this.Field.Type;
            }
        }

        public bool isDisplayColumn;
        public bool isFromBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Field.FromBaseType;
            }
        }

        public bool isUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (this.Field.Type == SPFieldType.URL);
            }
        }

        public bool isReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Field.ReadOnlyField;
            }
        }

        public bool isComputedColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (this.Field.Type == SPFieldType.Computed);
            }
        }

        public bool isLookupField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (this.Field.Type == SPFieldType.Lookup);
            }
        }

        public string mName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns StaticName, the internal name, not the title shown to users;
                // mDisplayName returns Title.
                return this.Field.StaticName;
            }
        }

        public string mDisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Field.Title;
            }
        }

        public bool Required
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Field.Required;
            }
        }

        public Guid mAssoicatedListId;
    }
}
