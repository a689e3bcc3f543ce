/*
 * Runs a wrapper manager without input, reporting success as a bool.
 */
namespace NorreZo.SP2010.CMDMRP.Common.LogicalControlInterface
{
    public interface IAveSPWrapperManager
    {
        bool Run();
    }
}
