using System;
using Microsoft.Office.Server.Search.Administration;

namespace Ralmeno.Common
{
    /// <summary>
    /// Scope Rule 的包装类
    /// </summary>
    public class AveRule
    {
        /// <summary>
        /// Scope Rule 的ID
        /// </summary>
        public int ID;

        /// <summary>
        /// 描述Scope Rule 的Filter 的特性
        /// Include｜Require｜Exclude
        /// </summary>
        public ScopeRuleFilterBehavior FilterBehavior;

        /// <summary>
        /// Scope Rule 的类型
        /// URL、PropertyQuery 或 Document
        /// </summary>
        public ScopeRuleType RuleType;

        /// <summary>
        /// 相关Scope Rule 的规则的数目
        /// </summary>
        public int Count;

        /// <summary>
        /// PropertyQuery 型的Scope Rule 的规则的名称
        /// </summary>
        public string PropertyQueryScopeRuleName;

        /// <summary>
        /// PropertyQuery 型的Scope Rule 规则的值
        /// </summary>
        public string PropertyQueryScopeRuleValue;

        /// <summary>
        /// PropertyQuery 型的Scope Rule 的值的类型
        /// Text｜Integer｜Decimal｜DateTime
        /// </summary>
        public ManagedDataType AveDocManagedDataType;

        /// <summary>
        /// Document 型的 Scope Rule 的匹配字符串
        /// </summary>
        public string MatchingString;

        /// <summary>
        /// Url 型的 Scope Rule 的 类型
        /// </summary>
        public UrlScopeRuleType UrlRuleType;
    }
}
