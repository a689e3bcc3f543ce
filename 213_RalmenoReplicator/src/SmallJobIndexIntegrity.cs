/*
 * Keeps primary and secondary lists of SmallJobIndex entries, plus lists for entries found on both
 * sides and entries missing from one side. An output list is exposed through a getter-only
 * property.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class SmallJobIndexIntegrity
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(SmallJobIndexIntegrity));

        private MSSQLDBHelper mSQLiteDBHelper;

        private List<SmallJobIndex> mSecSmallJobIndexList;
        private List<SmallJobIndex> mPriSmallJobIndexList;
        private List<SmallJobIndex> mBothGotList;
        private List<SmallJobIndex> mPrimaryMissingList; // exists in secondary but not primary.
        private List<SmallJobIndex> mSecondaryMissingList; // exists in primary but not secondary.

        private List<SmallJobIndex> mOutputList;
        public List<SmallJobIndex> OutputList
        {
            // Returns the same list instance, not a copy, so callers can change its contents.
            get { return mOutputList; }
        }
    }
}
