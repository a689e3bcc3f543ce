/*
 * Groups the parts of one SSP: admin web app, SSP database, index and web app.
 */
using System;

namespace Ralmeno.SPDRHA.SPDRHAUtility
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
