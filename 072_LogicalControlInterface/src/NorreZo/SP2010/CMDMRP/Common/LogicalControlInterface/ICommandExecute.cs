/*
 * Executes a command against a CommandContext, reporting success as a bool.
 */
using NorreZo.SP2010.CMDMRP.Common.CommonConfigData;
namespace NorreZo.SP2010.CMDMRP.Common.LogicalControlInterface
{
    public interface ICommandExecute
    {
        bool Run(CommandContext context);
    }
}
