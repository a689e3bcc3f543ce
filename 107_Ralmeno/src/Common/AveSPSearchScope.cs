/*
 * Converts backed-up search scopes into qs_Database records with qs_Rule children and serializes
 * each record through an ObjectSerial bound to one file path. Scope fields map one-to-one onto
 * each record, while the caller supplies a single database type that every scope receives.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.Office.Server;
using Microsoft.Office.Server.Search.Administration;
using Microsoft.Office.Server.Administration;

namespace Ralmeno.Common
{
    [AveVersion("$Revision: 106592 $")]
    public class AveSPSearchScope
    {
        private static EvtaBex mLog;

        /// <summary>
        /// Writes one record per scope in list order. An empty list writes nothing, and a scope
        /// whose ScopeRule is null throws when its rule loop starts.
        /// </summary>
        protected void SaveColumnToFile(string filePath, string databaseType, List<AveDocScope> rangeList)
        {
            //定义一个序列化对象
            ObjectSerial searchDataSave = new ObjectSerial(filePath);

            //序列化对象时需要将搜索范围的对象的相关信息
            //以可序列化的方式存储
            foreach (AveDocScope item in rangeList)
            {
                qs_Database qsDatebase = new qs_Database();
                qsDatebase.ConfigType = item.ScopeType;
                qsDatebase.FriendlyName = item.Name;
                qsDatebase.Description = item.Description;
                qsDatebase.ResultsUrl = item.AlternateResultsPage;
                qsDatebase.LastModifiedBy = item.LastModifiedBy;
                qsDatebase.DatabaseType = databaseType;
                // Convert.ToByte turns true into 1 and false into 0.
                qsDatebase.DisplayInSearchAdmin = Convert.ToByte(item.DisplayInAdminUI);
                qsDatebase.ConfigCompilationLevel = (int)item.AveScopeCompilationType;

                foreach (AveRule rule in item.ScopeRule)
                {
                    qs_Rule tb_rule = new qs_Rule();
                    tb_rule.ConfigType = (int)rule.RuleType;
                    tb_rule.ConfigFlags = (uint)rule.FilterBehavior;

                    switch (rule.RuleType)
                    {
                        case ScopeRuleType.PropertyQuery:
                            // The data type is stored on the scope record, not on the rule, so
                            // when a scope has several property-query rules the last rule's type
                            // wins.
                            qsDatebase.ConfigDataType = (int)rule.AveDocManagedDataType;
                            tb_rule.PropertyName = rule.PropertyQueryScopeRuleName;
                            tb_rule.PropertyValue = rule.PropertyQueryScopeRuleValue;
                            break;
                        // Every rule type other than PropertyQuery keeps only its matching string.
                        default:
                            tb_rule.MatchingString = rule.MatchingString;
                            break;

                    }
                    qsDatebase.m_children.Add(tb_rule);
                }
                searchDataSave.Serial(qsDatebase);
            }
        }

    }
}
