/*
 * Serializable conflict rule for one configuration area: winner rules, a resolution type and an
 * enable flag. Enable starts false and the rule list starts null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Ralmeno.Replicator
{
    [Serializable]
    public class ConfigConflictRuleNode
    {
        /// <summary>
        /// conflict处理的方法
        /// </summary>
        public List<ConflictWinnerRule> WinnerRules;

        /// <summary>
        /// conflict处理的策略
        /// </summary>
        public ConflictResolutionType ResolutionType;

        /// <summary>
        /// enalbe
        /// </summary>
        public bool Enable;

    }
}
