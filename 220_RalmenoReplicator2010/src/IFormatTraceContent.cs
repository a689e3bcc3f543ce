/*
 * Contract for types that build a summary from a list of TraceContent entries.
 */
using System.Collections.Generic;

namespace Ralmeno.Replicator2010
{
    public interface IFormatTraceContent
    {
        void FormatSummary(List<TraceContent> trace);
    }
}
