/*
 * Declares an exception type that keeps an error message and two levels of inner exception.
 */
namespace DiscoverTool
{
    public class APException : System.Exception
    {
        protected System.Exception m_innerInnerException;
        protected System.Exception m_innerException;
        protected string m_ErrorMessage;
    }
}
