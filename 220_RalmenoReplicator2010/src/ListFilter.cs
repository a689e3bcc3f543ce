/*
 * Serializable list-level filter with paired include and exclude MetadataRule lists for list
 * names, owners and templates. It also holds private regex options for matching.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class ListFilter
    {
        public List<MetadataRule> IncludeNameFilters;
        public List<MetadataRule> ExcludeNameFilters;
        public List<MetadataRule> IncludeOwnerFilters;
        public List<MetadataRule> ExcludeOwnerFilters;
        public List<MetadataRule> IncludeTemplateFilters;
        public List<MetadataRule> ExcludeTemplateFilters;


        private RegexOptions mCaseSensitive;
    }
}
