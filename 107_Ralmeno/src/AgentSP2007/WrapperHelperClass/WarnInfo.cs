/*
 * Declares the warning callback, which carries message text and an exception.
 */
using System;

namespace Ralmeno.AgentSP2007.WrapperHelperClass
{
    public delegate void WarnInfo(string info, Exception e);
}
