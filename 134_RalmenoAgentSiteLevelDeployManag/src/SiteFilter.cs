/*
 * Serializable site filter: include and exclude MetadataRule lists for site names and templates,
 * plus a private RegexOptions field.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [Serializable]
    /// <summary>
    /// 筛选site
    /// </summary>
    public class SiteFilter
    {
        public List<MetadataRule> IncludeNameFilters;
        public List<MetadataRule> ExcludeNameFilters;
        public List<MetadataRule> IncludeTemplateFilters;
        public List<MetadataRule> ExcludeTemplateFilters;
        RegexOptions mCaseSensitive;
    }
}
