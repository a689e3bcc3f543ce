/*
 * Defines long bit constants None, Hidden, System and UserDefinedSystem, each a distinct bit, and
 * a private flag field starting at None.
 */
using System;

namespace Ralmeno.Replicator
{
    [Serializable]
    public class AveItemFlags
    {
        public const long None = 0x0000;

        public const long Hidden = 0x0001;

        public const long System = 0x0002;

        public const long UserDefinedSystem = 0x0004; 

        private long mFlag=None;
    }
}
