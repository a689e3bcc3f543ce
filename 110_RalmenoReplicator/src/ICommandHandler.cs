/*
 * Contract for every command handler: run a command from its context and return a bool.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public interface ICommandHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Excute(CommandContext context);
    }
}
