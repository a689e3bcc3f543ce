/*
 * An SSP admin web application's URL, name and id, plus its content databases.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class SSPAdminWebAppInfo
    {
        public List<SSPAdminContentDBInfo> ContentDbs;
        public string Url;
        public string Name;
        public Guid Id;
    }
}
