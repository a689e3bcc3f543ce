/*
 * Exception type whose Message and StackTrace are read from a private inner exception rather than
 * from the base class.
 */
using System;

using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    public class AveSPWarningException : System.Exception
    {
        private System.Exception mException;

        public override string Message
        {
            get
            {
                return mException.Message;
            }
        }

        public override string StackTrace
        {
            get
            {
                return mException.StackTrace;
            }
        }
    }
}
