/*
 * Serializable folder-level filter with include and exclude MetadataRule name lists and private
 * regex options for matching.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class FolderFilter
    {
        public List<MetadataRule> IncludeNameFilters;
        public List<MetadataRule> ExcludeNameFilters;
        private RegexOptions mCaseSensitive;
    }
}
