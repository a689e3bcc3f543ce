using System;

namespace Ralmeno.Common
{
    /// <summary>
    /// Hands out the agent's loggers (EvtaBex).
    /// </summary>
    public static class EvtaBexFactory
    {
        public static EvtaBex GetLogger()
        {
            return EvtaBex.Instance;
        }

        public static EvtaBex GetLogger(Type type)
        {
            return EvtaBex.GetInstance(type);
        }
    }
}
