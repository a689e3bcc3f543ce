/*
 * Defines an exception type whose Message override returns the base Exception message unchanged.
 */
using System;

namespace Ralmeno.AgentSP2010
{
    class ComArchBrowerException2010 : Exception 
    {
        #region Overrides of Exception

        public override string Message
        {
            get
            {
                return base.Message;
            }
        }

        #endregion

        private string message;
    }
}
