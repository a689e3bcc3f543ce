using System;
using System.Collections.Generic;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Switches and conflict rules for each configuration level; the level objects are null until
    /// assigned.
    /// </summary>
    [Serializable]
    public class ConfigurationOption
    {
        /// <summary>
        /// 是否进行 site collection 一级的replicate
        /// </summary>
        public bool IsReplicateConfiguration;

        /// <summary>
        /// site collection 一级的conflict规则
        /// </summary>
        public ConfigurationOptionSiteCollectionLevel SiteCollectionLevel;

        /// <summary>
        /// 是否进行 site 一级的replicate
        /// </summary>
        public bool IsReveiveConfiguration;

        /// <summary>
        /// site 一级的conflict规则
        /// </summary>
        public ConfigurationOptionSiteLevel SiteLevel;

        /// <summary>
        /// list 一级的conflict规则
        /// </summary>
        public ConfigurationOptionListLevel ListLevel;
    }

    /// <summary>
    /// Site-collection-level conflict rules for features and for search keywords and scopes.
    /// </summary>
    [Serializable]
    public class ConfigurationOptionSiteCollectionLevel
    {
        /// <summary>
        /// site 一级的conflict规则
        /// </summary>
        public ConfigConflictRuleNode SiteCollectionFeatures;

        public ConfigConflictRuleNode SiteCollectionSearchKeyAndScope;

        /// <summary>
        /// 返回本身conflict规则
        /// </summary>
        public ConfigConflictRuleNode SelfConflictRuleNode
        {
            // Builds a new node on each call: OverWrite, no winner rules, Enable left false.
            // Changing the result does not affect later calls.
            get
            {
                ConfigConflictRuleNode coreNode = new ConfigConflictRuleNode();
                coreNode.ResolutionType = ConflictResolutionType.OverWrite;
                coreNode.WinnerRules = null;
                return coreNode;
            }
        }
    }

    /// <summary>
    /// Site-level conflict rules: features, site columns, navigation, site template and system
    /// lists.
    /// </summary>
    [Serializable]
    public class ConfigurationOptionSiteLevel
    {
        /// <summary>
        /// site 一级的conflict规则
        /// </summary>
        public ConfigConflictRuleNode SiteFeatures;

        /// <summary>
        /// site column的conflict规则
        /// </summary>
        public ConfigConflictRuleNode SiteColumn;

        /// <summary>
        /// navigation的conflict规则
        /// </summary>
        public ConfigConflictRuleNode Navigation;

        /// <summary>
        /// site template put into use 的conflict规则
        /// </summary> 
        public ConfigConflictRuleNode SiteTemplate;

        /// <summary>
        /// list的conflict规则
        /// </summary>
        public ConfigConflictRuleNode SystemLists;

        /// <summary>
        /// 返回本身conflict规则
        /// </summary>
        public ConfigConflictRuleNode SelfConflictRuleNode
        {
            // Same fixed OverWrite rule as the other levels, created fresh each time.
            get
            {
                ConfigConflictRuleNode coreNode = new ConfigConflictRuleNode();
                coreNode.ResolutionType = ConflictResolutionType.OverWrite;
                coreNode.WinnerRules = null;
                return coreNode;
            }
        }
    }

    /// <summary>
    /// List-level conflict rules: settings, public and personal views, and alerts.
    /// </summary>
    [Serializable]
    public class ConfigurationOptionListLevel
    {
        /// <summary>
        /// list settings的conflict规则
        /// </summary>
        public ConfigConflictRuleNode ListSettings;

        /// <summary>
        /// public view conflict的conflict规则
        /// </summary>
        public ConfigConflictRuleNode PublicView;

        /// <summary>
        /// Personal Views的conflict规则
        /// </summary>
        public ConfigConflictRuleNode PersonalViews;

        /// <summary>
        /// List alerts的conflict规则
        /// </summary>

        public ConfigConflictRuleNode ListAlerts;
        /// <summary>
        /// 返回本身conflict规则
        /// </summary>
        public ConfigConflictRuleNode SelfConflictRuleNode
        {
            // Same fixed OverWrite rule as the other levels, created fresh each time.
            get
            {
                ConfigConflictRuleNode coreNode = new ConfigConflictRuleNode();
                coreNode.ResolutionType = ConflictResolutionType.OverWrite;
                coreNode.WinnerRules = null;
                return coreNode;
            }
        }
    }
}
