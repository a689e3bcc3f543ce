/*
 * Command handler with the same fields as ImageFileUpgradCommand: a plan ID list, per-key string
 * lists for old primary and secondary database files, and an MSSQLDBHelper.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public partial class SmallJobHistoryUpgradCommand : BaseCommandHandler, ICommandHandler
    {
        private List<string> mPlanIDList;
        private Dictionary<string, List<string>> mOldPrimaryDBFile;
        private Dictionary<string, List<string>> mOldSecondaryDBFile;
        private MSSQLDBHelper mSQLDBInterface;
    }
}
