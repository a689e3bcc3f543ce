using System;

namespace Ralmeno.Common
{
    /// <summary>
    /// Hands out the program's loggers.
    /// </summary>
    public static class EvtaBexFactory
    {
        public static EvtaBex GetLogger()
        {
            return EvtaBex.DefaultLogger;
        }

        public static EvtaBex GetLogger(Type type)
        {
            return EvtaBex.GetInstance(type);
        }
    }
}
