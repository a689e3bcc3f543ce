/*
 * Declares Source, holding an XmlDocument instance field and a static EvtaBex field named mLog.
 */
using Microsoft.Office.Server.Search.Administration;
using Microsoft.SharePoint;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.Serialization;
using Ralmeno.Common;

namespace Ralmeno.Common
{
    public class Source
    {
        XmlDocument xdoc;
        private static EvtaBex mLog;
    }
}
