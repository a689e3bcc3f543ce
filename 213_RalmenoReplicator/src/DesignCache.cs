/*
 * Holds the parameterized SQL text for the DesignCache table. A row is identified by objectid,
 * objecttype and localfarmid. Delete, single-row query and update all filter on that triple, and a
 * second query drops objectid to return every row of one type on the local farm.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
	public class DesignCache
	{
        private string mInsertCommand =
        @"
INSERT INTO DesignCache (
[objectid],
[objecttype],
[hash],
[localfarmid],
[targetfarmid],
[localmapurl],
[targetmapurl],
[extension]
) VALUES (
@objectid,
@objecttype,
@hash,
@localfarmid,
@targetfarmid,
@localmapurl,
@targetmapurl,
@extension
)
";

        /// <summary>
        /// Rewrites only hash, targetfarmid and targetmapurl, so localmapurl and extension keep
        /// their inserted values.
        /// </summary>
        private string mUpdateCommand =
             @"
UPDATE DesignCache SET 
[hash] = @hash,
targetfarmid = @targetfarmid,
[targetmapurl] = @targetmapurl
WHERE objectid = @objectid and objecttype = @objecttype and [localfarmid]=@localfarmid
";

        private string mDeleteCommand =
             @"
DELETE FROM DesignCache WHERE objectid = @objectid and objecttype = @objecttype and [localfarmid]=@localfarmid
";

        private string mQueryCommand =
             @"
SELECT * FROM DesignCache WHERE objectid = @objectid and objecttype = @objecttype and [localfarmid]=@localfarmid
";
        /// <summary>
        /// Matches on objecttype and localfarmid only, so it can return many rows, or none.
        /// </summary>
        private string mQueryCommandType =
            @"
SELECT * FROM DesignCache WHERE objecttype = @objecttype and [localfarmid]=@localfarmid
";
        private EvtaBex mLog = EvtaBex.GetLogger(typeof(DesignCache));
	}
}
