/*
 * Serializable rule on a field title, with rule and match kinds and one value slot each for text,
 * number, bool and date.
 */
using Ralmeno.Replicator2010;
using System;

namespace Ralmeno.Replicator2010
{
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
