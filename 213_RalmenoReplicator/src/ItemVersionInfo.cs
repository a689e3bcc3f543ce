/*
 * Defines ItemPropertyType, whose values 0, 1, 2 and 4 match the AveItemFlags bits, and a
 * serializable record of UI version, modified time and level.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public enum ItemPropertyType
    {
        Normal=0,
        Hidden=1,
        System=2,
        UserDefinedSystem=4
    }

    [Serializable]
    public class ItemVersionInfo
    {
        public int UIVersion;
        public DateTime Modified;
        public byte Level;
    }
}
