using System;

namespace PelriTix
{
    /// <summary>
    /// The failure of a product step (as DllRegister throws it): its message, and the exception
    /// that caused it, if any.
    /// </summary>
    public class APException : Exception
    {
        protected Exception m_innerException;
        protected string m_ErrorMessage;

        public APException(string message)
            : base(message)
        {
            m_ErrorMessage = message;
        }

        public APException(Exception innerException, string message)
            : base(message, innerException)
        {
            m_innerException = innerException;
            m_ErrorMessage = message;
        }
    }
}
