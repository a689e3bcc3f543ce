/*
 * Command handler keeping a private MSSQLDBHelper field.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public partial class ModifySQLData : BaseCommandHandler, ICommandHandler
    {
        private MSSQLDBHelper mSQLDBInterface;
    }
}
