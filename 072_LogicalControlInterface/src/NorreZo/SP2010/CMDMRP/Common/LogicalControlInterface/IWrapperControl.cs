namespace NorreZo.SP2010.CMDMRP.Common.LogicalControlInterface
{
    /// <summary>
    /// Contract for the wrapper's main process, which takes no input and returns nothing.
    /// </summary>
    public interface IWrapperControl
    {
        /// <summary>
        /// Core method for the Logical. Please do not call this method.
        /// </summary>
        void MainProcess();
    }
}
