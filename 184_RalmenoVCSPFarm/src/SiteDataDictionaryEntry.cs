/*
 * Serializable pair of a URL zone name and its list of URIs.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.VCSPFarm
{
    [Serializable]
    public class SiteDataDictionaryEntry
    {
        public string UrlZoneName;
        public List<string> Uris;
    }
}
