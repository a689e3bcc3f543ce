/*
 * Exception built from a message string. The message is stored in a private inner exception, and
 * Message and StackTrace are both read from that inner exception instead of from the base class.
 */
using System;

using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]    
    public class AveSPErrorException : System.Exception
    {
        private System.Exception mException;

        public AveSPErrorException(string message)
        {
            mException = new System.Exception(message);
        }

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
