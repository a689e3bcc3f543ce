/*
 * Internal content database helper class that shares one static EvtaBex logger across its members.
 */
using System.Xml.XPath;
using System.Xml.Schema;
using System.Data.SqlClient;


using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    [AveVersion("$Revision: 103700 $")]
    internal class ContentDBUtility
    {
        private static EvtaBex mLog;
    }
}
