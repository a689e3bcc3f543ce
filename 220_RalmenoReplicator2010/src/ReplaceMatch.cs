/*
 * Serializable pair of a source text part and its destination replacement.
 */
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class ReplaceMatch
    {
        public string SourcePart;

        public string DestPart;
    }
}
