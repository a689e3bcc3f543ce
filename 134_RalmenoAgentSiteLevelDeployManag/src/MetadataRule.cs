/*
 * A MetadataRule names a field by title, tags it with a RuleType and a MatchRule, and has one
 * value slot per type: text, number, bool, or a date held as a long.
 */
using System;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [Serializable]
    public enum RuleType
    {
        None = -1,
        TextType = 1,
        NumberType = 2,
        BoolType = 3,
        DateType = 4
    }

    [Serializable]
    public enum MatchRule
    {
        None = -1,
        /// <summary>
        /// The tens digit of each MatchRule matches a RuleType: 1x is text, 2x number, 3x bool and
        /// 4x date, and None is -1 in both enums.
        /// </summary>
        ColumnRule_String_ExactlyIs = 12,
        ColumnRule_String_Contain = 11,
        ColumnRule_String_StarsWith = 13,
        ColumnRule_String_EnsWith = 14,
        ColumnRule_Number_ExactlyIs = 21,
        ColumnRule_Number_SmallerThan = 22,
        ColumnRule_Number_BiggerThan = 23,
        ColumnRule_Bool_ExactlyIs = 31,
        ColumnRule_DateTime_ExactlyIs = 41,
        ColumnRule_DateTime_Before = 42,
        ColumnRule_DateTime_Older = 43
    }

    [Serializable]
    public class MetadataRule
    {
        public string FieldTitle;
        public RuleType RuleType;
        public MatchRule MatchRule;
        public string TextValue;
        public double NumberValue;
        public bool BoolValue;
        public long DateTimeValue;
    }
}
