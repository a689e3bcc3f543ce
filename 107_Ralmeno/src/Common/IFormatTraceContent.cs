/*
 * Declares FormatSummary, which takes a list of TraceContent records.
 */
using System.Collections.Generic;

namespace Ralmeno.Common
{
    public interface IFormatTraceContent
    {
        void FormatSummary(List<TraceContent> trace);
    }
}
