/*
 * Holds a static log and a request XML element for account handling.
 */
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Security.Principal;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.Sms.AccountManager
{
    public class AccountManager
    {
        private static EvtaBex mLog;
        private XmlElement mRequestXml;
    }
}
