/*
 * Command handler that keeps one MSSQLDBHelper instance in a private field.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public partial class ModifyDBStructure : BaseCommandHandler, ICommandHandler
    {
        private MSSQLDBHelper mSQLDBInterface;
    }
}
