/*
 * Plain record of one maintenance run: its start and end times, report text and extra text.
 */
using System;

namespace Ralmeno.Replicator2010.DBEntity
{
    public class CacheDBMaintenance
    {
        public DateTime startTime;
        public DateTime endTime;
        public string jobReport;
        public string extendText;
    }
}
