/*
 * Keeps SQL sentences in a non-generic Hashtable, so keys and values are untyped objects.
 */
namespace Ralmeno.Replicator2010
{
    public class SqlSentenceBatchExecuter
    {
        private static Ralmeno.Common.EvtaBex mLog;
        UrlAndGuidRelations mUrlAndGuidRelations;
        System.Collections.Hashtable mSqlSentenceHashList;
    }
}
