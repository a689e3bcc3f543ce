// Stand-in for Microsoft.SharePoint.SPException: what the object model throws for its own failures.
using System;

namespace Microsoft.SharePoint
{
    public class SPException : Exception
    {
        public SPException() { }
        public SPException(string message) : base(message) { }
        public SPException(string message, Exception inner) : base(message, inner) { }

        public int ErrorCode
        {
            get { return HResult; }
        }
    }
}
