/*
 * Pairs one request XML element with one response XML element, plus a shared static log.
 */
using System.Xml;
using System.DirectoryServices;
using System.Data.SqlClient;
using System.Security.Principal;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
    class RealWorker
    {
        private static EvtaBex mLog = EvtaBex.getInstance();

        private XmlElement mRequest;
        private XmlElement mResponse;
    }
}
