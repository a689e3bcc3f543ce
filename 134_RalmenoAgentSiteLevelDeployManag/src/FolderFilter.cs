/*
 * Serializable folder filter: include and exclude MetadataRule lists for folder names, plus a
 * private RegexOptions field.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [Serializable]
    public class FolderFilter
    {
        public List<MetadataRule> IncludeNameFilters;
        public List<MetadataRule> ExcludeNameFilters;
        RegexOptions mCaseSensitive;
    }
}
