/*
 * Gathers the backed-up search scopes and scope display groups for one destination URL, with a
 * restore flag, IsCanRestord, that starts false.
 */
using System.Collections.Generic;
using Microsoft.Office.Server.Search.Administration;
using Microsoft.SharePoint;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Ralmeno.Common;


namespace Ralmeno.Common
{
    public class Destination
    {
        private static EvtaBex mLog;

        public List<AveDocScope> BackScope ;
        public List<AveDocDisplayGroup> BackScopeDisplayGroup ;
        public string DestinationUrl ;
        public bool IsCanRestord = false;

    }
}
