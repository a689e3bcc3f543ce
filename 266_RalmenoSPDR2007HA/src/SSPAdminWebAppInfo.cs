/*
 * Describes an SSP admin web application by URL, name and Guid, together with its
 * SSPAdminContentDBInfo list.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.SPDR2007HA
{
    public class SSPAdminWebAppInfo
    {
        public List<SSPAdminContentDBInfo> ContentDbs;
        public string Url;
        public string Name;
        public Guid Id;
    }
}
