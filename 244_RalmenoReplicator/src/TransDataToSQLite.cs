/*
 * Report data policy holding an MSSQLDBHelper, a two-way design flag, a small job order starting
 * at 0, and two report item dictionaries, one keyed by string and one by Guid.
 */
using System;
using Ralmeno.Common;
using System.Collections.Generic;

namespace Ralmeno.Replicator
{
    public class TransDataToSQLite : IReportDealDataPolicy
    {
        private static EvtaBex mLog = EvtaBex.getLogger(typeof(TransDataToSQLite));
        private MSSQLDBHelper sqlLiteDBHelper;
        private bool mIs2WayDesign = false;
        private int msmalljobOrder = 0;
        private Dictionary<string, Guid> mAllReportItemIndex = null;

        private Dictionary<Guid, GlobalReportItem> mAllReportItemDictionary;
    }
}
