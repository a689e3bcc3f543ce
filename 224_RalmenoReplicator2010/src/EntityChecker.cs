/*
 * Part of a disposable checker that keeps the current site, web and list with a SQL connection,
 * and a parameterized query counting AllDocs rows that match both a site id and an item id, read
 * without shared locks.
 */
using Ralmeno.Replicator;
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    public partial class EntityChecker : IDisposable
    {
        /// <summary>
        /// query item string.
        /// </summary>
        private const string queryItemString = "select COUNT(Id) from AllDocs with(nolock) where SiteId=@SiteId and Id=@Id;";
        private static EvtaBex mLog = new EvtaBex();
        private SPSite curSite;
        private SPWeb curWeb;
        private SPList curList;
        private AveSqlConnection sqlConn;
    }
}
