using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public enum MatchRule
    {
        /// <summary>
        /// The tens digit gives the value kind, matching RuleType: 1x text, 2x number, 31 bool, 4x
        /// date. None is -1 in both enums. Values are explicit, so reordering members changes
        /// nothing. A zero value names no member.
        /// </summary>
        None = -1,

        /// <summary>
        /// Text - precise
        /// </summary>
        ColumnRule_String_ExactlyIs = 12,

        /// <summary>
        /// Contains text
        /// </summary>
        ColumnRule_String_Contain = 11,

        /// <summary>
        /// Beginning with the text
        /// </summary>
        ColumnRule_String_StarsWith = 13,
        
        /// <summary>
        /// Ending Text
        /// </summary>
        ColumnRule_String_EnsWith = 14,

        /// <summary>
        /// Digital - Precision
        /// </summary>
        ColumnRule_Number_ExactlyIs = 21,

        /// <summary>
        /// Exceeds
        /// </summary>
        ColumnRule_Number_SmallerThan = 22,

        /// <summary>
        /// Higher than (above)
        /// </summary>
        ColumnRule_Number_BiggerThan = 23,

        /// <summary>
        /// Validation - whether the same
        /// </summary>
        ColumnRule_Bool_ExactlyIs = 31,

        /// <summary>
        /// Time - whether exactly the same
        /// </summary>
        ColumnRule_DateTime_ExactlyIs = 41,

        /// <summary>
        /// Time - earlier than defined time (before)
        /// </summary>
        ColumnRule_DateTime_Before = 42,

        /// <summary>
        /// Time - a few days ago
        /// </summary>
        ColumnRule_DateTime_Older = 43
    }
}
