
using Microsoft.SharePoint;

using System.Collections;

using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// implements the Sql excute batch mode
    /// </summary>
    public class SqlSentenceBatchExecuter
    {
        private static EvtaBex mLog;

        private UrlAndGuidRelations mUrlAndGuidRelations;

        // store all the sqlsentence handles information

        private Hashtable mSqlSentenceHashList;
    }
}
