namespace Ralmeno.Common
{
    /// <summary>
    /// The error a backup's reader raises on content it cannot read.
    /// </summary>
    public class BackupException : System.Exception
    {
        /// <summary>
        /// An error with the given message.
        /// </summary>
        public BackupException(string message)
            : base(message)
        {
        }
    }
}
