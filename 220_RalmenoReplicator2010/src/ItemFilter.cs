/*
 * Serializable item-level filter with paired include and exclude MetadataRule lists for names,
 * content types and metadata. It also holds private regex options and a static logger shared by
 * all instances.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class ItemFilter
    {
        private static EvtaBex mLog;

        public List<MetadataRule> IncludeNameFilters;
        public List<MetadataRule> ExcludeNameFilters;
        public List<MetadataRule> IncludeContentTypeFilters;
        public List<MetadataRule> ExcludeContentTypeFilters;
        public List<MetadataRule> IncludeMetadataFilters;
        public List<MetadataRule> ExcludeMetadataFilters;

        private RegexOptions mCaseSensitive;
    }
}
