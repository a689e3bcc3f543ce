/*
 * One winner rule: its order, its rule type and an integer value.
 */
using System;

namespace Ralmeno.Replicator
{
    [Serializable]
    public class ConflictWinnerRule
    {
        public int RuleOrder;
        public ConflictWinnerRuleType RuleType;
        public int RuleValue;
    }
}
