using Microsoft.SharePoint;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// AveList exception that should not get caught
    /// </summary>
    public class AveListExistException : SPException
    {
        /// <summary>
        /// Carries only a message; as an SPException, it is also caught by catch (SPException)
        /// blocks.
        /// </summary>
        public AveListExistException(string message)
            : base(message)
        {
        }

    }
}
