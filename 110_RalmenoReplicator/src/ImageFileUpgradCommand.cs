/*
 * Command handler holding a plan ID list, per-key string lists for old primary and secondary
 * database files, and an MSSQLDBHelper.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public partial class ImageFileUpgradCommand : BaseCommandHandler, ICommandHandler
    {
        private List<string> mPlanIDList;
        private Dictionary<string, List<string>> mOldPrimaryDBFile;
        private Dictionary<string, List<string>> mOldSecondaryDBFile;
        private MSSQLDBHelper mSQLDBInterface;
    }
}
