/*
 * Command handler holding both an SQLiteDBHelper and an MSSQLDBHelper, a plan ID list, old primary
 * and secondary database file entries, and a stored CommandContext.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public partial class SQLiteDBUpgradeCommand : BaseCommandHandler, ICommandHandler
    {
        private List<string> mPlanIDList;
        /// <summary>
        /// Unlike the image and job history handlers, each key maps to a single string, not a list.
        /// </summary>
        private Dictionary<string, string> mOldPrimaryDBFile;
        private Dictionary<string, string> mOldSecondaryDBFile;
        private SQLiteDBHelper mSqliteDBInterface;
        private MSSQLDBHelper mSQLDBInterface;
        private CommandContext mContext;
    }
}
