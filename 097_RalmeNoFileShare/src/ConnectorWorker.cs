/*
 * Declares a class-wide logger and a static configuration reference that starts null, so all
 * instances share one configuration once it is assigned.
 */
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Serialization;
using System.Resources;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    class ConnectorWorker
    {
        private static EvtaBex mLog = EvtaBex.CreateLog(@"ConnectorWorker.cs");

        private static ConnectorWorkerConfig config = null;
    }
}
