/*
 * Holds a lazily created singleton, a shared logger, and SQL text that lists sites, webs, lists
 * and list items with matching counts. Each listing query has a count query with the same joins
 * and filters, so a caller can size its work before fetching. Item listing is paged by filling
 * placeholders in a format string, and its count is split into the same two branches.
 */
using System;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace RenlaFen
{
    public sealed class RCSPSynchronizer
    {
        #region Members
        /// <summary>
        /// Public and static, so any code can assign or replace the logger used here.
        /// </summary>
        public static EvtaBex mLog = null;
        #endregion

        #region Auto-completed
        private static RCSPSynchronizer sInstance;

        /// <summary>
        /// A RCSPSynchronizer instance.
        /// </summary>
        public static RCSPSynchronizer Default
        {
            get
            {
                // Without locking, concurrent first calls may construct separate instances.
                if (sInstance == null)
                {
                    sInstance = new RCSPSynchronizer();
                }

                return sInstance;
            }
        }
        #endregion

        #region Sql script
        private static readonly string SQL_GET_SITES_ID = @"
        SELECT s.Id, s.DatabaseId
            FROM Sites s
            inner join Sites webids WITH (NOEXPAND)
            on s.Id = webids.SiteId
        WHERE (@IS_ADMIN_WEB_NULL=1
        OR webids.SiteId IN
        (SELECT SiteId FROM dbo.FN_FILTER_AUTHORIZED_SCOPE_GET_ALLOW_SITE_ID(@IS_ADMIN_WEB_NULL,@ADMIN_WEB))
        OR webids.WebApplicationId IN
        (SELECT WebApplicationId FROM dbo.FN_FILTER_AUTHORIZED_SCOPE_GET_ALLOW_WEBAPP_ID (@IS_ADMIN_WEB_NULL,@ADMIN_WEB)))
        AND s.Id >
        (SELECT Max(s.Id) AS ID
            FROM Sites s
            INNER JOIN Sites webids
            ON s.Id = webids.SiteId)-30000000";

        /// <summary>
        /// Uses the same joins and filters as the site ID query, so the count matches the rows it
        /// returns for the same parameters.
        /// </summary>
        private static readonly string SQL_GET_SITES_COUNT = @"
        SELECT Count(*)
            FROM Sites s
            inner join Sites webids WITH (NOEXPAND)
            on s.Id = webids.SiteId
        WHERE (@IS_ADMIN_WEB_NULL=1
        OR webids.SiteId IN
        (SELECT SiteId FROM dbo.FN_FILTER_AUTHORIZED_SCOPE_GET_ALLOW_SITE_ID(@IS_ADMIN_WEB_NULL,@ADMIN_WEB))
        OR webids.WebApplicationId IN
        (SELECT WebApplicationId FROM dbo.FN_FILTER_AUTHORIZED_SCOPE_GET_ALLOW_WEBAPP_ID (@IS_ADMIN_WEB_NULL,@ADMIN_WEB)))
        AND s.Id >
        (SELECT Max(s.Id) AS ID
            FROM Sites s
            INNER JOIN Sites webids
            ON s.Id = webids.SiteId)-30000000";

        /// <summary>
        /// Has no filter, so it counts every joined web row.
        /// </summary>
        private static readonly string SQL_GET_WEB_COUNT = @"
        SELECT Count(*)
            FROM Webs w
            INNER JOIN Webs webids WITH (NOEXPAND)
            ON w.WebId = webids.WebId";

        private static readonly string SQL_GET_WEB_INFO = @"
        SELECT w.WebId
            FROM Webs w
            INNER JOIN Webs webids WITH (NOEXPAND)
            ON w.WebId = webids.WebId";

        /// <summary>
        /// Excludes base type 3. The `ACT.tp_ID IS NULL` condition limits which content-type rows
        /// can join in and add to the count.
        /// </summary>
        private static readonly string SQL_GET_LIST_COUNT = @"
        SELECT            COUNT(*)
        FROM dbo.Lists L
        LEFT JOIN dbo.AllContentTypes ACT WITH (NOLOCK)
        ON L.tp_ID = ACT.ListId
        AND ACT.ScopeId = L.tp_RootFolder
        AND ACT.tp_ID IS NULL
        LEFT OUTER JOIN dbo.AllUserData WITH (NOLOCK)
        ON dbo.AllUserData.tp_ID = L.LastModified_ID
        AND L.tp_id = dbo.AllUserData.tp_ListID
        INNER JOIN dbo.Sites S WITH (NOLOCK)
        ON S.Id = L.tp_SiteId
        INNER JOIN dbo.Webs W WITH (NOLOCK)
        ON W.WebId = L.tp_WebId
        WHERE L.tp_BaseType  !=3";

        /// <summary>
        /// Uses the same joins as the list count query and returns each list's base type.
        /// </summary>
        private static readonly string SQL_GET_LIST_INFO = @"
        SELECT        L.tp_BaseType AS ListtpBaseType
        FROM dbo.Lists L
        LEFT JOIN dbo.AllContentTypes ACT WITH (NOLOCK)
        ON L.tp_ID = ACT.ListId
        AND ACT.ScopeId = L.tp_RootFolder

        LEFT OUTER JOIN dbo.AllUserData WITH (NOLOCK)
        ON dbo.AllUserData.tp_ID = L.LastModified_ID
        AND L.tp_id = dbo.AllUserData.tp_ListID
        INNER JOIN dbo.Sites S WITH (NOLOCK)
        ON S.Id = L.tp_SiteId
        INNER JOIN dbo.Webs W WITH (NOLOCK)
        ON W.WebId = L.tp_WebId
        WHERE L.tp_BaseType  !=3";

        /// <summary>
        /// Format template: `{0}` is the page size, `{1}` and `{2}` cap each branch with `TOP WITH
        /// TIES`, and `{3}`/`{4}` bound the row number. For example, `{3}`=100 and `{4}`=200 yield
        /// rows 101 to 200 in ItemId order. The two branches cover rows with `DoclibRowId` set and
        /// rows without it, whose `SetupPath` has no `/0` or `/1`.
        /// </summary>
        private static readonly string SQL_GET_ITEM_INFO_PAGING = @"
        SELECT TOP ({0})
            ItemId
        FROM
        (SELECT ROW_NUMBER() OVER (Order By ItemId) num, ItemId FROM
        (
            SELECT ItemId FROM (SELECT     TOP ({1}) WITH TIES
            SUBALIASNAME.tp_ID AS ItemId
            FROM dbo.UserData
            INNER JOIN dbo.AllDocs(NOLOCK) SUBALIASNAME ON SUBALIASNAME.Id = UserData.tp_DocID
            WHERE UserData.tp_ListId = CONVERT(uniqueidentifier, @ListId) AND UserData.tp_IsCurrentVersion = 1 AND  0 < SUBALIASNAME.[Level]  AND SUBALIASNAME.Type = 0 AND SUBALIASNAME.DoclibRowId IS NOT NULL
            ORDER BY UserData.tp_ID) a
            UNION ALL
            SELECT ItemId FROM (SELECT TOP ({2}) WITH TIES
            T0.tp_ID AS ItemId
            FROM dbo.UserData (NOLOCK)
                INNER JOIN dbo.AllDocs(NOLOCK) T0 ON UserData.tp_DocID = T0.Id
            WHERE UserData.tp_ListId = CONVERT(uniqueidentifier, @ListId)
            AND UserData.tp_IsCurrentVersion = 1
            AND T0.DoclibRowId IS NULL
            AND T0.[Level] is not null
            AND t0.SetupPathId IS NULL
            AND T0.SetupPathVersion IS NULL
            AND ( T0.SetupPath IS NULL OR ( ( CHARINDEX(N'/0',T0.SetupPath) = 0)  AND (CHARINDEX(N'/1',T0.SetupPath) = 0)))
            ORDER BY UserData.tp_ID) b
        )tmp)tmp
        WHERE num > {3} AND num <= {4}";

        /// <summary>
        /// Returns two rows, one for each paging branch, joined by `UNION ALL`. The caller must add
        /// them to get the total item count.
        /// </summary>
        private static readonly string SQL_GET_ITEMS_COUNT = @"
        SELECT  Count(*) FROM  dbo.AllDocs(NOLOCK) t0 INNER JOIN dbo.UserData(NOLOCK) t1 ON t1.tp_DocID = t0.Id
        WHERE t1.tp_ListId = @ListId AND t1.tp_IsCurrentVersion = 1 AND  0 < t0.[Level]  AND t0.Type = 0 AND t0.DoclibRowId IS NOT NULL
        UNION ALL
        SELECT Count(*) FROM  dbo.AllDocs(NOLOCK) t0 INNER JOIN dbo.UserData(NOLOCK) t1 ON t1.tp_DocID = t0.Id
        WHERE t1.tp_ListId = @ListId AND t1.tp_IsCurrentVersion = 1
        AND t0.DoclibRowId IS NULL
        AND t0.[Level] is not null
        AND t0.SetupPathId IS NULL
        AND t0.SetupPathVersion IS NULL
        AND ( t0.SetupPath IS NULL OR ( ( CHARINDEX(N'/0',t0.SetupPath) = 0)  AND (CHARINDEX(N'/1',t0.SetupPath) = 0)))";
        #endregion
    }
}
