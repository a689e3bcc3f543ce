/*
 * Declares the single-string callback that mapping helpers raise for info messages.
 */
namespace Ralmeno.AgentSP2007.WrapperHelperClass
{
    public delegate void LogInfo(string info);
}
