/*
 * Exception that can wrap another exception in mException and fold that exception's message and
 * stack trace into its own.
 */
using System;
using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    public class RootWebToNotUserInfomationListException : Exception
    {
        private Exception mException;

        public override string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string str;
                if ((this.mException != null) && (this.mException.Message != null))
                {
                    // Concatenated with no separator: an inner message "A." and a base message "B"
                    // give "A.B".
                    str = this.mException.Message + base.Message;
                }
                else
                {
                    str = base.Message;
                }
                return str;
            }
        }

        public override string StackTrace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.mException == null)
                {
                    return base.StackTrace;
                }
                // Base trace first, then a newline, then the inner trace. A null trace
                // concatenates as empty, so the result may end in the newline.
                return (base.StackTrace + "\n" + this.mException.StackTrace);
            }
        }
    }
}
