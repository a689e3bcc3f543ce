/*
 * Serializable web filter: include and exclude MetadataRule lists for names and templates, plus a
 * private RegexOptions field.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using System.Text.RegularExpressions;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [Serializable]
    public class WebFilter
    {
        public List<MetadataRule> IncludeNameFilters;
        public List<MetadataRule> ExcludeNameFilters;
        public List<MetadataRule> IncludeTemplateFilters;
        public List<MetadataRule> ExcludeTemplateFilters;
        RegexOptions mCaseSensitive;
    }
}
