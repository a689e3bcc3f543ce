/*
 * Holds a logger shared by every instance, a fixed earliest date at midnight, and an hour count
 * starting at zero.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    public class CacheDBCleaner
    {
        private static EvtaBex mLog = new EvtaBex();
        private DateTime minDateTime = new DateTime(1753, 1, 1, 0, 0, 0);

        private int hourBefore = 0;
    }
}
