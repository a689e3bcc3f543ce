/*
 * Serializable site-level filter with include and exclude MetadataRule lists for names and
 * templates. It also holds private owner include and exclude lists and regex options.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class SiteFilter
    {
        public List<MetadataRule> IncludeNameFilters;
        public List<MetadataRule> ExcludeNameFilters;
        public List<MetadataRule> IncludeTemplateFilters;
        public List<MetadataRule> ExcludeTemplateFilters;
        private List<MetadataRule> IncludeOwnerFilters;
        private List<MetadataRule> ExcludeOwnerFilters;

        private RegexOptions mCaseSensitive;
    }
}
