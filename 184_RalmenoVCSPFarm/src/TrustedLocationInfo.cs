/*
 * Persisted trusted location: description, display and stored URLs, file and repository types,
 * plus list, site collection and site GUIDs.
 */
using System;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class TrustedLocationInfo : FarmPersistedObject
    {
        public string Description;
        public string DisplayUrl;
        public string FileType;
        public Guid ListID;
        public string RepositoryLocationType;
        public Guid SiteCollectionGuid;
        public Guid SiteID;
        public string Url;
        public string UrlPath;
    }
}
