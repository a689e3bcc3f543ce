/*
 * Serializable rule value kind: text, number, bool or date, with -1 meaning none.
 */
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public enum RuleType
    {
        None = -1,
        TextType = 1,
        NumberType = 2,
        BoolType = 3,
        DateType = 4
    }
}
