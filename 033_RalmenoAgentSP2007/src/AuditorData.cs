/*
 * Declares one audit record as public string fields: site, item and user identity, machine name
 * and address, and document location. Further fields give the time, event type, action, name,
 * source and data, the web application and web URLs and ids, the farm name and store type. It also
 * holds an XmlDocument, an MD5 hasher and an md5string field.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.SharePoint.Utilities;
using Ralmeno.EnvironmentInfo;
using Microsoft.SharePoint;
using Ralmeno.AgentFramework.Common;
using Ralmeno.Common;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Ralmeno.AgentSP2007
{
    public class AuditorData
    {
        /// <summary>
        /// Static and created once, so the list is shared by all AuditorData instances in the
        /// process rather than reset per record.
        /// </summary>
        private static List<String> MD5ListForFilter = new List<string>();
        public string SiteId;
        public string SiteURL;
        public string ItemId;
        public string ItemType;
        public string ItemTypeName;
        public string UserId;
        public string UserName;
        public string MachineName;
        public string MachineIp;
        public string DocLocation;
        public string LocationType;

        public string Occurred;
        public string Event;
        public string EventAction;
        public string EventName;
        public string EventSource;
        public string SourceName;
        public string EventData;
        public string CustomEvent;
        public string WebAppUrl;
        public string SiteRelatedUrl;
        public string WebUrl;
        public string WebId;
        public string FarmName;
        public int StoreType;
        private XmlDocument doc;
        MD5 MD5;
        public string md5string;
    }
}
