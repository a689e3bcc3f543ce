using System;

namespace Ralmeno.Common
{
    ///<summary>
    /// An error of the agent's own code, its message formatted from a format string and its arguments.
    ///</summary>
    public class AveException : Exception
    {
        public AveException(string format, params object[] args)
            : base(args == null || args.Length == 0 ? format : string.Format(format, args))
        {
        }
    }
}
