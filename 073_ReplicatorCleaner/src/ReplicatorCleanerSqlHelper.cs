/*
 * Holds the SQL text and per-instance connection state for a helper that reads the ItemMHData,
 * Views and AllUserData tables. The two static dictionaries are created once in the static
 * constructor and are shared by every instance, as is the static mInstance field. The connection
 * string, connection, command, reader and timeout belong to each instance. The class implements
 * IDisposable and is declared partial, so its other members sit in further parts of the same
 * class.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using System.Data.SqlClient;

namespace Replicator.Cleaner
{
    internal partial class ReplicatorCleanerSqlHelper : IDisposable
    {
        /// <summary>
        /// Returns ItemMHData rows from three UNIONed selects, and UNION drops duplicate rows. The
        /// first select returns rows whose ViewName matches no Views row for the same site and
        /// list. ViewName is a substring starting just after the last '/' of ItemUrl, with length
        /// zero when there is no '/' or the URL ends with one, and it is compared case-sensitively
        /// and accent-insensitively. The second select returns 'Lists/%' rows whose list has any
        /// Views row. The third returns 'Lists/%' rows whose URL segment after the '/' found from
        /// position 5 (ItemID if NULL) is no current row with tp_DeleteTransactionId 0x00. Such a
        /// row must also be no current row with a different value, or have an older tp_Ts. Only
        /// this third select puts ItemID in ItemType.
        /// </summary>
        private static readonly string QueryTableName = "select mh.SiteId,mh.ListId,0 as ItemType,mh.ItemId,mh.ItemUrl,mh.Attr,mh.LinkType from (select *,SUBSTRING(ItemUrl, len(ItemUrl) - CHARINDEX('/', REVERSE(ItemUrl)) + 2, case when CHARINDEX('/',REVERSE(ItemUrl)) < 2 then 0 else CHARINDEX('/',REVERSE(ItemUrl)) - 2 end) as ViewName from ItemMHData) as MH left join Views as V on MH.ListId = V.ListId and MH.SiteId = V.SiteId and MH.ViewName = V.DocViewName collate chinese_prc_cs_ai where V.Id is null " +
                                                        "union " +
                                                        "select mh.SiteId,mh.ListId,0 as ItemType,mh.ItemId,mh.ItemUrl,mh.Attr,mh.LinkType from (select * from ItemMHData where ItemUrl like 'Lists/%') as MH left join Views as V on MH.ListId = V.ListId and MH.SiteId = V.SiteId where V.Id is not null " +
                                                        "union " +
                                                        "select mh.SiteId,mh.ListId,mh.ItemID,mh.ItemId,mh.ItemUrl,mh.Attr,mh.LinkType from ( " +
                                                        "select * from ItemMHData where ItemUrl like 'Lists/%'" +
                                                        ") as mh    " +
                                                        "left join AllUserData as A on mh.SiteId =A.tp_SiteId and mh.ListId =A.tp_ListId and mh.ItemID = A.tp_ID                                                     " +
                                                        "where IsNull(SUBSTRING(ItemUrl, CHARINDEX('/',ItemUrl,5)+1, CHARINDEX('/',ItemUrl,CHARINDEX('/',ItemUrl,5)+1)-CHARINDEX('/',ItemUrl,5)-1),mh.ItemID) not in  " +
                                                        "(select tp_ID from AllUserData where tp_SiteId = mh.SiteId and tp_ListId = mh.ListId and tp_IsCurrent = 1 and tp_RowOrdinal = 0  and  tp_DeleteTransactionId = 0x00)   " +
                                                        "and   " +
                                                        "( IsNull(SUBSTRING(ItemUrl, CHARINDEX('/',ItemUrl,5)+1, CHARINDEX('/',ItemUrl,CHARINDEX('/',ItemUrl,5)+1)-CHARINDEX('/',ItemUrl,5)-1),mh.ItemID) not in   " +
                                                        "(select tp_ID from AllUserData where tp_SiteId = mh.SiteId and tp_ListId = mh.ListId and tp_IsCurrent = 1 and tp_RowOrdinal = 0  and  tp_DeleteTransactionId <> 0x00)  " +
                                                        "or   " +
                                                        "A.tp_Ts <  (select top 1 tp_ts from AllUserData where tp_SiteId = mh.SiteId and tp_ListId = mh.ListId and tp_IsCurrent = 1 and tp_RowOrdinal = 0 and  tp_ID=  IsNull(SUBSTRING(mh.ItemUrl, CHARINDEX('/',mh.ItemUrl,5)+1, CHARINDEX('/',mh.ItemUrl,CHARINDEX('/',mh.ItemUrl,5)+1)-CHARINDEX('/',mh.ItemUrl,5)-1),mh.ItemID)) " +
                                                        ")";

        /// <summary>
        /// Fetches one AllUserData row by Id and builds Url by joining tp_DirName and tp_LeafName
        /// with '/'. with(nolock) reads without shared locks, so uncommitted rows can be returned.
        /// </summary>
        private static readonly string QueryProceduresName = "SELECT TOP 1  tp_SiteId as SiteId ,tp_ListId as ListId ,tp_ID as ItemId ,tp_DirName + '/' +  tp_LeafName as Url FROM AllUserData with(nolock) WHERE  Id = @docId";

        /// <summary>
        /// Static and created in the static constructor, so its contents are shared by every
        /// instance.
        /// </summary>
        private static Dictionary<string, string> tables;

        private static Dictionary<string, string> procedures;

        private string mConnectionString;
        private SqlConnection mConn;
        private SqlCommand mCmd;

        private SqlDataReader mReader;

        private int mTimeOut;

        private static ReplicatorCleanerSqlHelper mInstance;

        private static readonly string MHREPORT;

        private static readonly string MHLock;

        private static readonly string MHUnLock;

        public System.Data.SqlClient.SqlCommand Command
        {
            // Hands out the mCmd reference itself, so changes callers make to it affect this
            // helper's command.
            get { return this.mCmd; }
        }

        static ReplicatorCleanerSqlHelper()
        {
            tables = new Dictionary<string, string>();
            procedures = new Dictionary<string, string>();
        }
    }
}
