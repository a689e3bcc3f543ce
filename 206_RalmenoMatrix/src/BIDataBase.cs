/*
 * Holds date filters: per-instance ArrayLists of week entries and excluded dates, plus a from/to
 * range.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using Ralmeno.Matrix;
using Ralmeno.Common;


namespace Ralmeno.Matrix
{
    public class BIDataBase
    {
        public static EvtaBex mLog = SP2010NewAuditorBrowserMain.mLog;
        public ArrayList Week = new ArrayList();
        public ArrayList ExcludeDates = new ArrayList();
        /// <summary>
        /// Static, so every instance shares one range.
        /// </summary>
        public static DateTime from;
        public static DateTime to;
    }
}
