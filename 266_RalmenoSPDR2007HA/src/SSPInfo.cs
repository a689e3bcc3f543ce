/*
 * Groups one SSP's admin web app, SSP database, index and SSP web application under its name.
 */
using System;
using Microsoft.SharePoint;

namespace Ralmeno.SPDR2007HA
{
    public class SSPInfo
    {
        public string Name;
        public SSPAdminWebAppInfo SspAdminWebApp;
        public SSPDBInfo SSPDB;
        public IndexInfo Index;
        public WebAppInfo SSPWebApp;
    }
}
