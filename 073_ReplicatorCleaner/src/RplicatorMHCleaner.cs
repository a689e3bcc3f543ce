/*
 * Declares Record, which pairs a read-only item URL with a settable flag, and the fields and SQL
 * statements of a cleaner. Those statements test AllUserData for a site, list and item id, delete
 * ItemMHData rows by URL and insert a summary row into MHREPORT.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Data.SqlClient;


namespace Replicator.Cleaner
{
    internal class Record
    {
        private string itemUrl;
        private bool flag;
        public bool Flag { get { return this.flag; } set { this.flag = value; } }
        public string ItemUrl { get{ return this.itemUrl ;} }
    }
    
    internal class RplicatorMHCleaner
    {
        private const string INSERT = "INSERT INTO MHREPORT (FARMID , STARTTIME , FINISHTIME , NUM) VALUES(@FARMID , @STARTTIME , @FINISHTIME , @NUM)";

        /// <summary>
        /// Removes every ItemMHData row whose ItemUrl equals the parameter, not only the first one.
        /// </summary>
        private const string DELETE = "DELETE FROM ItemMHData WHERE ItemUrl = @ItemUrl";

        /// <summary>
        /// Selects 0 when AllUserData has a tp_RowOrdinal 0 row for that site, list and id whose
        /// tp_DeleteTransactionId equals 0x. It also selects 0 when such a row has a value other
        /// than 0x, and 1 only when neither kind exists. Each RETURN ends the batch at the first
        /// match.
        /// </summary>
        private const string QUERY = " \r\nIF EXISTS(SELECT tp_IsCurrent FROM AllUserData with(nolock) WHERE tp_SiteId = @SiteId AND tp_ListId = @ListId AND tp_Id = @Id AND  tp_RowOrdinal = 0 AND  tp_DeleteTransactionId = 0x) \r\n\tBEGIN\r\n       SELECT 0\r\n       RETURN\r\n\tEND\r\nIF EXISTS(SELECT tp_IsCurrent FROM AllUserData with(nolock) WHERE tp_SiteId = @SiteId  AND tp_ListId = @ListId AND tp_Id = @Id AND  tp_RowOrdinal = 0 AND tp_DeleteTransactionId <> 0x)\r\n\tBEGIN\r\n\t\tSELECT 0\r\n\t\tRETURN\r\n\tEND\r\n\r\nBEGIN\r\n\tSELECT 1\r\n\tRETURN\r\nEND";

        private static Ralmeno.Common.EvtaBex mLog;
        public static readonly Guid FARMID;

        public static readonly DateTime UTCNOW;

        public static readonly int MHFLAG;

        private string mNorreZoCacheConnectionString;

        private static RplicatorMHCleaner mInstance ;

        private ReplicatorCleanerSqlHelper mSqlHelper;

        private SPSite site;

        #region Dictionary> AllItems

        /// <summary>
        /// Nested lookup with three Guid key levels followed by an int key, ending in a Record.
        /// </summary>
        Dictionary<Guid, Dictionary<Guid, Dictionary<Guid, Dictionary<int, Record> > > > AllItems;

        #endregion

    }
}
