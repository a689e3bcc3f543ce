/*
 * Part of a disposable class that keeps a string-keyed parameter dictionary, a row count, a static
 * EvtaBex instance and a static read-only farm id string.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    public partial class ItemConflictMHMethod : IDisposable
    {
        /// <summary>
        /// Values are typed object, so one map can carry parameters of mixed types.
        /// </summary>
        private Dictionary<string, object> param = new Dictionary<string, object>();
        private static EvtaBex mLog = ((EvtaBex)EvtaBex.GetLogger(typeof(ItemConflictMHMethod)));
        private int mItemInItemMHDataTableCount;
        private static readonly string thisFarmId;
    }
}
