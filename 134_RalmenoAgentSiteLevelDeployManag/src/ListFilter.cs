/*
 * Serializable list filter: include and exclude MetadataRule lists for names and owners, a private
 * RegexOptions field, a private mIncludesUnHidden flag and a static log.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [Serializable]
    public class ListFilter
    {
        /// <summary>
        /// 基于list的filter
        /// list以title为索引
        /// </summary>
        #region 字段


        public List<MetadataRule> IncludeNameFilters;

        public List<MetadataRule> ExcludeNameFilters;

        public List<MetadataRule> IncludeOwnerFilters;

        public List<MetadataRule> ExcludeOwnerFilters;

        /// <summary>
        /// 区分大小写
        /// </summary>
        RegexOptions mCaseSensitive;

        bool mIncludesUnHidden;

        private static EvtaBex mLog;
        #endregion
    }
}
