/*
 * Serializable list-item filter: paired include and exclude MetadataRule lists for names, content
 * types and metadata, a private RegexOptions field and a static log.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using System.Text.RegularExpressions;

namespace Ralmeno.AgentSiteLevelDeployManager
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

        RegexOptions mCaseSensitive;
    }
}
