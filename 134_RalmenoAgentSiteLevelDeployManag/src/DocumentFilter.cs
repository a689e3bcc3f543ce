/*
 * Serializable document filter settings: paired include and exclude MetadataRule lists for names,
 * content types and metadata, a public case-sensitivity flag, a private RegexOptions field and a
 * static log.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [Serializable]
    public class DocumentFilter
    {
        private static EvtaBex mLog;

        public List<MetadataRule> IncludeNameFilters;
        public List<MetadataRule> ExcludeNameFilters;
        public List<MetadataRule> IncludeContentTypeFilters;
        public List<MetadataRule> ExcludeContentTypeFilters;
        public List<MetadataRule> IncludeMetadataFilters;
        public List<MetadataRule> ExcludeMetadataFilters;
        public bool IsCaseSensitive;
        RegexOptions mCaseSensitive;
    }
}
