/*
 * Pairs a SQL query string with its DbParameter array.
 */
using System.Data.Common;

namespace Ralmeno.Replicator
{
    public class AveSQLQueryObj
    {
        public string mQuery;
        public DbParameter[] mParam;
    }
}
