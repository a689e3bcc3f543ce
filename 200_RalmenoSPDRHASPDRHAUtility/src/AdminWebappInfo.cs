/*
 * Web application entry for an admin web app; it extends WebAppInfo with a static logger.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;
    using System.Xml.XPath;
    using System.Data.SqlClient;
    public class AdminWebappInfo:WebAppInfo
    {
        private static EvtaBex mLog;
    }
}
