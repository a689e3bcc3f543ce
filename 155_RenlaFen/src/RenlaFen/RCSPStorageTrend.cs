/*
 * Holds the SQL used to measure storage in content databases, plus a shared logger, a connection
 * cache and a lazily created singleton. The script strings form a sequence: session options, then
 * dropping and recreating a schema-bound view, then a unique clustered index on it. After that,
 * size queries can read the view through `NOEXPAND`.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.Collections.Generic;

namespace RenlaFen
{
    public sealed partial class RCSPStorageTrend : IDisposable
    {
        #region Members
        /// <summary>
        /// Level codes that separate farm-wide from per-web measurement.
        /// </summary>
        private const Int32 LEVEL_FARM = 0;
        private const Int32 LEVEL_WEB = 1;
        private static EvtaBex mLog = null;

        #region Connection pool
        /// <summary>
        /// Static, so every instance shares one set of open connections, keyed by string.
        /// </summary>
        private static readonly Dictionary<string, SqlConnection> ConnectionPool = new Dictionary<string, SqlConnection>();
        #endregion
        #endregion

        #region Auto-completed
        private static RCSPStorageTrend sInstance;

        /// <summary>
        /// A RCSPStorageTrend instance.
        /// </summary>
        public static RCSPStorageTrend Default
        {
            get
            {
                // There is no locking, so two threads arriving together can each create an
                // instance.
                if (sInstance == null)
                {
                    sInstance = new RCSPStorageTrend();
                }

                return sInstance;
            }
        }
        #endregion

        #region Sql script
        /// <summary>
        /// SQL Server requires these session settings when it creates an index on a view. They must
        /// be in effect before the index statement runs.
        /// </summary>
        private static readonly string SQL_TURN_INDEX_ON = @"
        SET Arithabort ON
        SET Concat_Null_Yields_Null ON
        SET Ansi_Nulls ON
        SET Quoted_Identifier ON
        SET Ansi_Warnings ON
        SET Ansi_Padding ON
        SET Numeric_Roundabort OFF";

        /// <summary>
        /// Checks `sysobjects` for a view with this name, so a rerun drops the old view before it
        /// is recreated instead of failing.
        /// </summary>
        private static readonly string SQL_DROP_ALLDOCS_VIEW_IF_EXISTS = @"
    IF EXISTS
        (
            SELECT * FROM sysobjects
            WHERE type = 'V'
            AND name = 'SYNC_ALLDOCS_VIEW'
        )
            DROP VIEW SYNC_ALLDOCS_VIEW";

        /// <summary>
        /// Uses `SCHEMABINDING` so the view can carry an index. It joins documents, items and
        /// current-version user data, and `COALESCE` turns NULL numeric values into bigint 0.
        /// </summary>
        private static readonly string SQL_CREATE_ALLDOCS_VIEW = @"
        CREATE View SYNC_ALLDOCS_VIEW
        WITH SCHEMABINDING
        AS
        SELECT  I.[WebId],--WEB SCOPED
        L.[tp_ID],
        L.[tp_ParentWebId],
        D.[Id],--WEB SCOPED
            COALESCE((CONVERT(bigint, D.[MetaInfo])),0) AS [MetaInfoInt],
        COALESCE((CONVERT(bigint, L.[tp_Size])),0) AS [tp_Size],
        COALESCE((CONVERT(bigint, D.[Size])),0) AS [Size],
        COALESCE((CONVERT(bigint, D.[SetupPathHref] )),0) AS [SetupPathHrefInt],
            COALESCE((CONVERT(bigint, D.[LTCheckoutDate] )),0) AS [LTCheckoutDateInt],
        D.[Setup Path],
        D.[SetupPath]  --WEB SCOPED
        FROM   [dbo].[Docs]  D WITH (NOLOCK),
            [dbo].[Items] I WITH (NOLOCK),
            [dbo].[UserData] L WITH (NOLOCK)
        WHERE I.Id = D.Id
        AND I.DirName = D.DirName
        AND I.LeafName = D.LeafName
        AND D.[WebId] = I.[WebId]
        AND L.[tp_IsCurrentVersion] = 1
        AND L.[tp_ID] = I.[tp_ID]";

        /// <summary>
        /// The index needs the schema-bound view to exist first. Each (WebId, tp_ParentWebId,
        /// tp_ID) triple must be unique, or creating the index fails.
        /// </summary>
        private static readonly string SQL_CREATE_ALLDOCS_CLUSTER_INDEX = @"
        CREATE UNIQUE CLUSTERED INDEX IDX_ALLDOCS ON SYNC_ALLDOCS_VIEW (WebId,tp_ParentWebId,tp_ID) ON [PRIMARY]";

        private static readonly string SQL_DROP_ALLUSERDATA_VIEW_IF_EXISTS = @"
    IF EXISTS
        (
            SELECT * FROM sysobjects
            WHERE type = 'V'
            AND name = 'SYNC_ALLUSERDATA_VIEW'
        )
        DROP VIEW SYNC_ALLUSERDATA_VIEW";

        /// <summary>
        /// Keeps only current-version rows, so older versions are left out of the indexed sizes.
        /// </summary>
        private static readonly string SQL_CREATE_ALLUSERDATA_VIEW = @"
        CREATE View SYNC_ALLUSERDATA_VIEW
        WITH SCHEMABINDING
        AS
        SELECT [tp_Size], [SetupPathHrefInt],[SetupPath], [SetupPathHref]
            FROM   [dbo].[UserData] t WITH (NOLOCK)
        WHERE t.tp_IsCurrentVersion = 1";

        private static readonly string SQL_CREATE_ALLUSERDATA_CLUSTER_INDEX = @"
        CREATE UNIQUE CLUSTERED INDEX IDX_ALLUserData ON SYNC_ALLUSERDATA_VIEW ([tp_Size], [SetupPathHrefInt],[SetupPath], [SetupPathHref]) ON [PRIMARY]";

        /// <summary>
        /// `ISNULL` makes a web with no documents return 0 rather than NULL.
        /// </summary>
        private static readonly string SQL_GET_WEB_TOTAL_SIZE = @"
        SELECT ISNULL(SUM(Size), 0) AS Size
        FROM dbo.AllDocs WITH (NOLOCK)
        WHERE WebId = @WebId";

        /// <summary>
        /// Needs all three parameters. It returns one row per list in the web that matches both the
        /// base type and the template.
        /// </summary>
        private static readonly string SQL_GET_LIST_INFO = @"
        SELECT         l.tp_ID As ListID
        FROM    [dbo].[AllLists] L WITH (NOLOCK)
        WHERE   L.[WebId]= @SrcWebId
        AND L.tp_BaseType = @SrcBaseType
        AND L.tp_BaseTemplate = @SrcBaseTemplate";

        /// <summary>
        /// `NOEXPAND` makes the query read the view's clustered index instead of the underlying
        /// tables.
        /// </summary>
        private static readonly string SQL_GET_LIST_TOTAL_SIZE = @"
        SELECT ISNULL(SUM(Size), 0) AS Size
        FROM dbo.SYNC_ALLDOCS_VIEW WITH (NOEXPAND)
        WHERE tp_ParentWebId = @WebId";
        #endregion
    }
}
