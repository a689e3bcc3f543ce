namespace Ralmeno.Common
{
    /// <summary>
    /// The error the product's classes raise on a state they cannot go on from.
    /// </summary>
    public class AveException : System.Exception
    {
        /// <summary>
        /// An error whose message is the format filled with the arguments.
        /// </summary>
        public AveException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }
    }
}
